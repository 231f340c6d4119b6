using System;
using System.IO;
using System.Web.Hosting;

namespace FT
{
    /// <summary>
    /// Writes the exceptions of the pages to the error log file (App_Data/ErrorLog.txt)
    /// </summary>
    public static class ErrorLog
    {
        /// <summary>
        /// Appends the exception with the page and method names; the stack trace only when csStackTraceStatus is ON
        /// </summary>
        public static void WriteLog(string csPageName, string csMethodName, string csStackTraceStatus, Exception ex)
        {
            string csText = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + " | " + csPageName + " | " + csMethodName + " | " + ex.Message + Environment.NewLine;
            if (csStackTraceStatus == "ON")
            {
                csText = csText + ex.StackTrace + Environment.NewLine;
            }
            File.AppendAllText(HostingEnvironment.MapPath("~/App_Data/ErrorLog.txt"), csText);
        }
    }
}
