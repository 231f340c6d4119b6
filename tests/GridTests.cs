/*
 * Checks the grid's paging and its header sorting, which switches between ascending and descending
 * on repeated clicks of the same column.
 */
using Xunit;

public class GridTests
{
    [Fact]
    public void Page_two_shows_the_next_rows_of_the_same_filters()
    {
        var page = new ReportPage("ADMIN");
        page.Submit(10);
        Assert.Equal(10, page.Rows.Length);
        // Page$2 is the argument a pager link posts. With 12 matching rows and 10 per page, page
        // two holds the last two.
        page.Post("__EVENTTARGET", "grdRejectionReport", "__EVENTARGUMENT", "Page$2");
        Assert.Equal(new[] { "1014", "1015" }, page.Rows);
    }

    [Fact]
    public void A_header_click_sorts_ascending_and_the_next_click_descending()
    {
        var page = new ReportPage("ADMIN");
        page.Submit(10);
        page.Post("__EVENTTARGET", "grdRejectionReport", "__EVENTARGUMENT", "Sort$sClientId");
        // Cell 5 of a row holds the client id.
        string[] clients = page.Rows.Select(r => page.Cells(r)[5]).ToArray();
        Assert.Equal(clients.Order(StringComparer.Ordinal), clients);
        Assert.Equal("C001", clients[0]);
        Assert.Contains("Client Id</a><img src=\"images/bup.gif\" alt=\"Ascending Order\" />", page.Html);
        // A second click on the same header reverses the order and swaps the arrow image.
        page.Post("__EVENTTARGET", "grdRejectionReport", "__EVENTARGUMENT", "Sort$sClientId");
        clients = page.Rows.Select(r => page.Cells(r)[5]).ToArray();
        Assert.Equal(clients.OrderDescending(StringComparer.Ordinal), clients);
        Assert.Equal("WALK1", clients[0]);
        Assert.Contains("Client Id</a><img src=\"images/bdown.gif\" alt=\"Descending Order\" />", page.Html);
    }
}
