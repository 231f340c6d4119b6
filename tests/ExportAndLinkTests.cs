/*
 * Checks the Excel export, the View and Modify links that redirect to the bid page, the row-by-row
 * Modify rules, and the effect of the page ACL.
 */
using Xunit;

public class ExportAndLinkTests
{
    [Fact]
    public void Excel_is_an_attachment_of_every_filtered_row_without_links_and_hidden_columns()
    {
        var page = new ReportPage("ADMIN");
        page.Submit(10);
        // Posting the image button's x and y coordinates is how a browser reports a click on it.
        page.Post("imgExcel.x", "4", "imgExcel.y", "4");
        Assert.Equal("attachment; filename=RejectionReport_" + DateTime.Now.ToString("ddMMMyyyy") + ".xls",
            string.Join("", page.Response.Content.Headers.GetValues("content-disposition")));
        // Thirteen <tr> tags means one header plus 12 rows. That is more than the grid's 10 rows
        // per page, so the export is not paged.
        Assert.Equal(13, page.Html.Split("<tr>").Length - 1);
        Assert.Contains("<td>C003</td>", page.Html);
        Assert.DoesNotContain("lnkModify", page.Html);
        Assert.DoesNotContain("Sent To Exchange", page.Html);
        var client = new ReportPage("C001");
        client.Submit(10);
        client.Post("imgExcel.x", "4", "imgExcel.y", "4");
        Assert.Contains(">Revisions</th>", client.Html);
        Assert.DoesNotContain("Sub Broker Code", client.Html);
    }

    [Fact]
    public void View_and_Modify_redirect_to_the_bid_page_with_the_rows_application()
    {
        var page = new ReportPage("ADMIN");
        page.Submit(10);
        // ctl02 is the first data row, because the header row takes ctl01 in ASP.NET naming. The
        // redirect is read from the Location header since the client does not follow it.
        page.Post("__EVENTTARGET", "grdRejectionReport$ctl02$lnkView");
        Assert.Equal("/frmBidTransactionNew.aspx?IPOCode=ALPHA&ApplicationNo=1001&BidMode=1&Revision=&OfferType=1", page.Response.Headers.Location.OriginalString);
        page = new ReportPage("ADMIN");
        page.Submit(10, "ddlOfferType", "2");
        // An async postback gets a delta response, so the redirect appears as a pageRedirect entry
        // in the body instead of in a header.
        page.Post("__EVENTTARGET", "grdRejectionReport$ctl02$lnkModify", "scManRejReport", "upPanelRejReport|grdRejectionReport$ctl02$lnkModify", "__ASYNCPOST", "true");
        Assert.Contains("|pageRedirect||/frmBidTransactionNew.aspx?IPOCode=DELTA&ApplicationNo=1010&BidMode=2&Revision=&OfferType=2|", page.Html);
    }

    /// <summary>
    /// Each case gives the user, the rows whose Modify link is enabled, the rows where it is
    /// disabled, and extra field changes for the submit.
    /// </summary>
    [Theory]
    [InlineData("ADMIN", "1001 1005 1007 1008", "1002 1003 1004 1006 1009")]
    [InlineData("ADMIN", "", "1010", "ddlOfferType", "2")]
    [InlineData("C001", "1001", "1007 1008")]
    [InlineData("C002", "", "1004")]
    public void Modify_is_enabled_row_by_row_as_the_rules_say(string user, string enabled, string disabled, params string[] changes)
    {
        var page = new ReportPage(user);
        page.Submit(10, changes);
        Assert.All(enabled.Split(' ', StringSplitOptions.RemoveEmptyEntries), r => Assert.True(page.ModifyEnabled(r), r));
        Assert.All(disabled.Split(' '), r => Assert.False(page.ModifyEnabled(r), r));
    }

    [Fact]
    public void Without_the_pages_ACL_the_admin_has_no_Modify_column()
    {
        // ADMIN2 still sees all 10 rows of the first page, but there is no Modify column at all.
        var page = new ReportPage("ADMIN2");
        page.Submit(10);
        Assert.Equal(10, page.Rows.Length);
        Assert.DoesNotContain("lnkModify", page.Html);
    }
}
