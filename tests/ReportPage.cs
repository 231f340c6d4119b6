/*
 * Drives the running site over HTTP as a browser would. It opens the report as a chosen user,
 * rebuilds the form fields from the last HTML, applies changes and posts them back. It then reads
 * rows, cells and Modify links from the response with regular expressions. Each test builds its
 * own instance, and parallel runs are turned off so tests that share the one site do not run
 * together.
 */
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The Rejection Report page of the started site, opened as one user and posted back with its own fields.
/// </summary>
sealed class ReportPage
{
    /// <summary>
    /// Walks four folders up from the test binaries to the site's App_Data log.
    /// </summary>
    public static string LogFile => Path.Combine(AppContext.BaseDirectory, "../../../../src/App_Data/ErrorLog.txt");
    /// <summary>
    /// Redirects are not followed so tests can read the Location header. The cookie container keeps
    /// the session cookie, so the session-held user and state last across posts.
    /// </summary>
    readonly HttpClient client = new(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() });
    readonly string url;
    public string Html;
    public HttpResponseMessage Response;

    public ReportPage(string user)
    {
        // The LoginUserId query value stays on every request, so LoginModule loads this user again
        // each time even when the session already holds another user.
        url = "http://127.0.0.1:8080/frmRejectionReport.aspx?LoginUserId=" + user;
        Html = client.GetStringAsync(url).Result;
    }

    public static string Date(int daysAgo) => DateTime.Now.AddDays(-daysAgo).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

    /// <summary>Posts the form as the browser would, with the given fields changed (null removes one)</summary>
    public string Post(params string[] changes)
    {
        var fields = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, "<input [^>]*>"))
        {
            string type = Attr(m.Value, "type"), name = Attr(m.Value, "name");
            // Radio buttons and check boxes are sent only when checked. Without a value attribute,
            // a text box sends "" and a checked box sends "on".
            if (name != null && (type == "hidden" || type == "text" || (type is "radio" or "checkbox" && m.Value.Contains("checked"))))
                fields[name] = WebUtility.HtmlDecode(Attr(m.Value, "value") ?? (type == "text" ? "" : "on"));
        }
        // Each select sends its selected option's value, or "" when no option is marked selected,
        // because a failed match gives an empty group.
        foreach (Match m in Regex.Matches(Html, "<select name=\"([^\"]+)\".*?</select>", RegexOptions.Singleline))
            fields[m.Groups[1].Value] = Regex.Match(m.Value, "selected=\"selected\" value=\"([^\"]*)\"").Groups[1].Value;
        // Changes come in name and value pairs; an odd count throws on the missing value.
        for (int i = 0; i < changes.Length; i += 2)
            fields[changes[i]] = changes[i + 1];
        // Null values are left out, which is how a change unchecks a box or removes a field.
        var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(fields.Where(f => f.Value != null)) };
        // The header makes the server answer with a partial-postback delta instead of a full page.
        if (fields.ContainsKey("__ASYNCPOST"))
            request.Headers.Add("X-MicrosoftAjax", "Delta=true");
        Response = client.SendAsync(request).Result;
        // Html is replaced so the next Post uses the fresh view state and field values. After an
        // async post, it holds the delta text instead.
        return Html = Response.Content.ReadAsStringAsync().Result;
    }

    /// <summary>Submits the report from daysAgo days before today to today</summary>
    public string Submit(int daysAgo, params string[] changes) =>
        Post(new[] { "txtStartDate$txtDate", Date(daysAgo), "txtEndDate$txtDate", Date(0), "btnSubmit", "Submit" }.Concat(changes).ToArray());

    static string Attr(string tag, string name) { var m = Regex.Match(tag, " " + name + "=\"([^\"]*)\""); return m.Success ? m.Groups[1].Value : null; }

    /// <summary>Application numbers of the grid's rows, in their order</summary>
    public string[] Rows => Regex.Matches(Html, "lnkView[^>]*>(\\d+)</a>").Select(m => m.Groups[1].Value).ToArray();

    /// <summary>The grid row of the application</summary>
    public string Row(string applicationNo) => Html.Split("<tr").Single(r => r.Contains(">" + applicationNo + "</a>"));

    public string[] Cells(string applicationNo) => Regex.Matches(Row(applicationNo), "<td[^>]*>(.*?)</td>").Select(m => m.Groups[1].Value).ToArray();

    /// <summary>
    /// An enabled LinkButton renders with an href and a disabled one without, so the href tells
    /// them apart.
    /// </summary>
    public bool ModifyEnabled(string applicationNo) => Regex.IsMatch(Row(applicationNo), "lnkModify[^>]*href");
}
