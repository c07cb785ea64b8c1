/*
 * Shows a DevExpress scheduler whose appointments come from a SQL data source filtered by the
 * requesting user's store. On every request, first load or postback, the page looks up the store
 * for the Id query value, sets it as the STORE_NO select parameter, runs the select and binds the
 * scheduler. An empty store result is replaced by "9999". Only the first load also sets the page
 * title and the scheduler's start date from the Date query value.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using mainlib;
using DevExpress.XtraScheduler;
using DevExpress.Web.ASPxScheduler;
  
public class UTL_Scheduler : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected ScriptManager ScriptManager1;
    protected Button Button1;
    protected ASPxScheduler ASPxScheduler1;
    protected UpdatePanel UpdatePanel1;
    protected SqlDataSource SqlDataSource1;
    protected HtmlForm form1;

    private int CONST_SUCCEED = 0;
    private int CONST_FAILURE = 1;
    private string CONST_L1 = "1";
    private string CONST_L2 = "2";
    private string CONST_L3 = "3";
    private string CONST_STORE_HQ = "HQ";
    private string CONST_STORE_ST = "ST";

    public T FindControl<T>(string id) where T : Control
    {
        return FindControl<T>(this.Page, id);
    }

    /// <summary>
    /// Depth-first search for the first control of type T whose ID matches, ignoring case; returns
    /// null when none matches. A control of type T with a different ID is skipped without searching
    /// its children, so a match nested inside it is not found.
    /// </summary>
    public static T FindControl<T>(Control startingControl, string id) where T : Control
    {
        T found = default(T);
        int controlCount = startingControl.Controls.Count;
        if (controlCount > 0)
        {
            for (int i = 0; i < controlCount; i++)
            {
                Control descendant = startingControl.Controls[i];
                if (descendant is T)
                {
                    found = descendant as T;
                    if (string.Compare(id, found.ID, true) == 0)
                    {
                        break; // EXIT FOR
                    }

                    found = null;                            
                }
                else
                {
                    found = FindControl<T>(descendant, id);
                    if (found != null)
                    {
                        break; // EXIT FOR
                    }
                }
            }
        }

        return found;
    }

    public void showAlert(String mesg)
    {
        // The message is JavaScript-encoded so quotes in it cannot end the single-quoted literal.
        // The fixed "ALERT" key means only one alert is registered per request.
        ScriptManager.RegisterStartupScript(this, GetType(), "ALERT", "alert('" + HttpUtility.JavaScriptStringEncode(mesg) + "');", true);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        mainfunc main = new mainfunc();
        
        string RecID = main.ISDBNULLT(Request.QueryString["Sel"]);
        string sDate = main.ISDBNULLT(Request.QueryString["Date"]);
        string UserID = main.ISDBNULLT(Request.QueryString["Id"]);

        if (!Page.IsPostBack)            
        {
            this.Page.Title = main.SetPageTitleName();
            // Date must parse as a date, otherwise this conversion throws.
            ASPxScheduler1.Start = Convert.ToDateTime(sDate);

            string User_Store = main.GetUserNO_STORE(UserID);
            if (User_Store.Length == 0)
            {
                // Clearing first keeps repeated loads from adding a second STORE_NO parameter.
                SqlDataSource1.SelectParameters.Clear();
                SqlDataSource1.SelectParameters.Add("STORE_NO", "9999");
                SqlDataSource1.Select(DataSourceSelectArguments.Empty);
                ASPxScheduler1.DataBind();
            }
            else
            {
                SqlDataSource1.SelectParameters.Clear();
                SqlDataSource1.SelectParameters.Add("STORE_NO", User_Store);
                SqlDataSource1.Select(DataSourceSelectArguments.Empty);
                ASPxScheduler1.DataBind();
            }
        }
        else
        {
            // Postbacks rebind the same way, so the scheduler always shows the user's store data
            // after callbacks.
            string User_Store = main.GetUserNO_STORE(UserID);
            if(User_Store.Length == 0)
            {
                SqlDataSource1.SelectParameters.Clear();
                SqlDataSource1.SelectParameters.Add("STORE_NO", "9999");
                SqlDataSource1.Select(DataSourceSelectArguments.Empty);
                ASPxScheduler1.DataBind();
            }else
            {
                SqlDataSource1.SelectParameters.Clear();
                SqlDataSource1.SelectParameters.Add("STORE_NO", User_Store);
                SqlDataSource1.Select(DataSourceSelectArguments.Empty);
                ASPxScheduler1.DataBind();
            }
        }
    }//--Page_Load

    protected void Button1_Click(object sender, EventArgs e)
    {        
        // Registered as a startup script, so the window closes once the postback response runs in
        // the browser.
        ScriptManager.RegisterStartupScript(this.Page, typeof(Page), "CloseWindow", "window.close();", true);               
    }//--Button1_Click
}//--class
