/*
 * Helpers for pages: database values become display strings, the page title comes from app
 * settings, and a user's store number is read from the MA database through a parameterized query.
 */
using System;
using System.Configuration;
using System.Data.Common;

namespace mainlib
{
    public class mainfunc
    {
        public string ISDBNULLT(object value)
        {
            // Null and DBNull both map to an empty string.
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        public string SetPageTitleName()
        {
            return ConfigurationManager.AppSettings["PageTitleName"];
        }

        public string GetUserNO_STORE(string userId)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["MA"];
            using (DbConnection conn = DbProviderFactories.GetFactory(setting.ProviderName).CreateConnection())
            {
                conn.ConnectionString = setting.ConnectionString;
                conn.Open();
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT NO_STORE FROM TB_USER WHERE USER_ID = @USER_ID";
                DbParameter param = cmd.CreateParameter();
                param.ParameterName = "@USER_ID";
                param.Value = userId;
                cmd.Parameters.Add(param);
                // No matching row (null) and a null NO_STORE (DBNull) both come back as an empty
                // string.
                return ISDBNULLT(cmd.ExecuteScalar());
            }
        }
    }
}
