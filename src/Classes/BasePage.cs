using System;
using System.Web;
using System.Web.UI;
using FT.GenericBL;
using FT.IPOBL;

/// <summary>
/// Base of the pages of the application
/// </summary>
public class BasePage : Page
{
    /// <summary>
    /// Folder of the images
    /// </summary>
    public static string IMAGESFolder = "~/images/";

    /// <summary>
    /// Whether the signed-in user is inactive
    /// </summary>
    public bool IsInactiveUser
    {
        get { return SessionManager.GetLoggedinUser.Status == (int)eValidDateStatus.InActive; }
    }

    /// <summary>
    /// Shows the message (html) in the page's message box, after a full or a partial postback
    /// </summary>
    public void ShowCustomizedErrorMessage(string csMessage, Page objPage, Type objType)
    {
        string csScript = "var divMsg = document.getElementById('divErrorMessage'); divMsg.innerHTML = '"
            + HttpUtility.JavaScriptStringEncode(csMessage) + "'; divMsg.style.display = 'block';";
        ScriptManager.RegisterStartupScript(objPage, objType, "CustomizedErrorMessage", csScript, true);
    }
}
