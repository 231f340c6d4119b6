using System;
using System.Configuration;
using System.Data;
using System.Threading;
using System.Web;
using Mono.Data.Sqlite;

namespace FT.GenericBL
{
    /// <summary>
    /// Response of the business layer: the data set and whether the call succeeded
    /// </summary>
    public class GenericResponse
    {
        public DataSet ResponseDataset { get; set; }
        public bool ResponseStatus { get; set; }

        /// <summary>
        /// Runs the query on the database with the values as parameters @p0, @p1, ...
        /// </summary>
        internal static GenericResponse GetData(string csConString, string csQuery, params object[] oValues)
        {
            GenericResponse gaRes = new GenericResponse();
            using (SqliteConnection sqlCon = new SqliteConnection(csConString))
            using (SqliteCommand sqlCmd = new SqliteCommand(csQuery, sqlCon))
            {
                for (int iCnt = 0; iCnt < oValues.Length; iCnt++)
                {
                    sqlCmd.Parameters.AddWithValue("@p" + iCnt, oValues[iCnt]);
                }
                gaRes.ResponseDataset = new DataSet();
                new SqliteDataAdapter(sqlCmd).Fill(gaRes.ResponseDataset);
            }
            gaRes.ResponseStatus = true;
            return gaRes;
        }
    }

    /// <summary>
    /// Connection details of the signed-in user
    /// </summary>
    public class UserInfo
    {
        public string IPOWEBConString { get; set; }
    }

    /// <summary>
    /// The signed-in user, put into the session at sign-in
    /// </summary>
    public class LoggedinUser
    {
        public string UserId { get; set; }
        public string GroupId { get; set; }
        public bool IsAdmin { get; set; }
        public int Status { get; set; }
        public UserInfo UserInfo { get; set; }
    }

    /// <summary>
    /// Reads the signed-in user from the session
    /// </summary>
    public static class SessionManager
    {
        public static LoggedinUser GetLoggedinUser
        {
            get { return (LoggedinUser)HttpContext.Current.Session["LoggedinUser"]; }
        }
    }

    /// <summary>
    /// Settings of the application (web.config appSettings) and of the signed-in user
    /// </summary>
    public static class GenericConfigManager
    {
        public static bool IsAdminUser
        {
            get { return SessionManager.GetLoggedinUser.IsAdmin; }
        }

        public static string EXCEPTION_STACKTRACE_STATUS
        {
            get { return ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"]; }
        }
    }

    /// <summary>
    /// Messages of the application by their code (table Messages)
    /// </summary>
    public static class MsgManager
    {
        public static string GetMsgCodeValue(string csMsgCode)
        {
            DataTable dt = GenericResponse.GetData(SessionManager.GetLoggedinUser.UserInfo.IPOWEBConString,
                "SELECT sMsgValue FROM Messages WHERE sMsgCode = @p0", csMsgCode).ResponseDataset.Tables[0];
            return dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0][0]) : csMsgCode;
        }
    }

    /// <summary>
    /// Access rights of the signed-in user to the pages (table UserACL)
    /// </summary>
    public static class ACLManager
    {
        public static bool IsACLAllowed(int nPageId)
        {
            return GenericResponse.GetData(SessionManager.GetLoggedinUser.UserInfo.IPOWEBConString,
                "SELECT 1 FROM UserACL WHERE sUserId = @p0 AND nPageId = @p1",
                SessionManager.GetLoggedinUser.UserId, nPageId).ResponseDataset.Tables[0].Rows.Count > 0;
        }
    }

    /// <summary>
    /// Names shown to the user in the current culture (table Resources)
    /// </summary>
    public static class ResourceManager
    {
        /// <summary>
        /// Returns the name set for the current culture, else the text itself
        /// </summary>
        public static string GetCultureSpecificNames(string csText)
        {
            DataTable dt = GenericResponse.GetData(SessionManager.GetLoggedinUser.UserInfo.IPOWEBConString,
                "SELECT sValue FROM Resources WHERE sCulture = @p0 AND sName = @p1",
                Thread.CurrentThread.CurrentUICulture.Name, csText).ResponseDataset.Tables[0];
            return dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0][0]) : csText;
        }
    }
}
