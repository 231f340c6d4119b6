// Stand-in for the sign-in of the larger program, which is not rebuilt here: it puts the signed-in user into the session.
// The user id is the request's LoginUserId value when one is given, else the appSetting LoginUserId;
// the user's group, admin flag and status come from the Users table.
using System;
using System.Configuration;
using System.Data;
using System.Web;
using FT.GenericBL;

public class LoginModule : IHttpModule
{
    public void Init(HttpApplication objApp)
    {
        objApp.PostAcquireRequestState += delegate(object sender, EventArgs e)
        {
            HttpContext objContext = ((HttpApplication)sender).Context;
            string csUserId = objContext.Request["LoginUserId"] ?? ConfigurationManager.AppSettings["LoginUserId"];
            if (objContext.Session == null || (objContext.Session["LoggedinUser"] != null && objContext.Request["LoginUserId"] == null))
            {
                return;
            }
            UserInfo objUserInfo = new UserInfo { IPOWEBConString = ConfigurationManager.ConnectionStrings["IPOWEBConString"].ConnectionString };
            DataTable dt = GenericResponse.GetData(objUserInfo.IPOWEBConString,
                "SELECT sUserId, nGroupId, nIsAdmin, nStatus FROM Users WHERE sUserId = @p0", csUserId).ResponseDataset.Tables[0];
            if (dt.Rows.Count > 0)
            {
                objContext.Session["LoggedinUser"] = new LoggedinUser { UserId = Convert.ToString(dt.Rows[0]["sUserId"]),
                    GroupId = Convert.ToString(dt.Rows[0]["nGroupId"]), IsAdmin = Convert.ToInt32(dt.Rows[0]["nIsAdmin"]) == 1,
                    Status = Convert.ToInt32(dt.Rows[0]["nStatus"]), UserInfo = objUserInfo };
            }
        };
    }

    public void Dispose()
    {
    }
}
