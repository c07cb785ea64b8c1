// Stand-in for DevExpress ASPxScheduler (commercial, served by no registry here): lists the appointments of the week from Start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.XtraScheduler;

namespace DevExpress.XtraScheduler
{
    public class Appointment
    {
        public DateTime Start, End;
        public string Subject;
    }
}

namespace DevExpress.Web.ASPxScheduler
{
    public class ASPxScheduler : DataBoundControl
    {
        List<Appointment> appointments = new List<Appointment>();

        public string AppointmentDataSourceID
        {
            get { return DataSourceID; }
            set { DataSourceID = value; }
        }

        public DateTime Start
        {
            get { return (DateTime)ViewState["Start"]; }
            set { ViewState["Start"] = value; }
        }

        protected override void PerformDataBinding(IEnumerable data)
        {
            appointments.Clear();
            foreach (object row in data)
            {
                // The field names StartTime, EndTime and Subject are fixed in this stub, whereas
                // DevExpress ASPxScheduler reads fields through configurable appointment mappings.
                appointments.Add(new Appointment {
                    Start = Convert.ToDateTime(DataBinder.Eval(row, "StartTime")),
                    End = Convert.ToDateTime(DataBinder.Eval(row, "EndTime")),
                    Subject = Convert.ToString(DataBinder.Eval(row, "Subject")) });
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            appointments.Sort((x, y) => x.Start.CompareTo(y.Start));
            foreach (Appointment a in appointments)
            {
                if (a.Start < Start.AddDays(7) && a.End > Start)
                    writer.Write("{0:yyyy-MM-dd HH:mm}-{1:HH:mm} {2}<br />", a.Start, a.End, HttpUtility.HtmlEncode(a.Subject));
            }
        }
    }
}
