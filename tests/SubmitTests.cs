/*
 * Checks that a submit lists the right rejected applications for each filter alone, and that
 * cells, headers and hidden columns are formatted by the row values and by whether the user is an
 * admin.
 */
using Xunit;

public class SubmitTests
{
    [Fact]
    public void Submit_shows_the_rejections_of_the_dates_each_row_formatted()
    {
        var page = new ReportPage("ADMIN");
        page.Submit(7);
        // A seven-day range leaves out the older rows, such as 1010 to 1012, 1014 and 1015.
        Assert.Equal("1001 1002 1003 1004 1005 1006 1007 1008 1009 1013", string.Join(" ", page.Rows));
        string[] cells = page.Cells("1001");
        // The indexes pick exchange, offer type, amount, price, discount, payment mode, status and
        // client status.
        Assert.Equal(new[] { "NSE", "IPO", "15000.00", "150.00", "0.00", "Payment Gateway", "Rejected", "Active" },
            new[] { cells[3], cells[6], cells[9], cells[10], cells[11], cells[12], cells[14], cells[20] });
        Assert.Contains("<div id=\"divExport\" style=\"display:block;\">", page.Html);
    }

    [Theory]
    [InlineData("ADMIN", 1, "1001 1007")]
    [InlineData("ADMIN", 10, "1008 1009", "ddlIPOCode", "GAMMA")]
    [InlineData("ADMIN", 10, "1002 1009 1013", "ddlExch", "2")]
    [InlineData("ADMIN", 10, "1010", "ddlOfferType", "2")]
    [InlineData("ADMIN", 10, "1003 1009 1014", "rblClient", "1", "ClientIdSearchUC$ddlGroupId", "2", "ClientIdSearchUC$txtClientId", "C003")]
    [InlineData("ADMIN", 10, "1005", "chkManual", "on")]
    [InlineData("ADMIN", 10, "1013", "ddlSubBroker", "2", "txtSubBroker", "mehta")]
    [InlineData("ADMIN", 10, "1002", "ddlSubBroker", "2", "txtSubBrokerCode", "SB01")]
    [InlineData("ADMIN", 5, "1001 1003 1004 1005 1006 1007 1008 1009", "ddlSubBroker", "1")]
    [InlineData("C001", 10, "1001 1002 1006 1007 1008 1013 1015")]
    [InlineData("C003", 10, "1003 1009 1014", "ddlIPOCode", "-1")]
    public void Each_filter_keeps_only_its_rows(string user, int daysAgo, string rows, params string[] changes)
    {
        var page = new ReportPage(user);
        page.Submit(daysAgo, changes);
        // Sorting makes the check independent of grid order. Ordinal order of four-digit numbers
        // equals numeric order.
        Assert.Equal(rows, string.Join(" ", page.Rows.OrderBy(r => r)));
    }

    [Fact]
    public void Rows_headers_and_columns_are_formatted_by_their_values_and_the_user()
    {
        var page = new ReportPage("ADMIN");
        page.Submit(10);
        // Row 1005 has no exchange name to show, so the cell is empty.
        Assert.Equal("", page.Cells("1005")[3]);
        Assert.Equal(new[] { "MSE", "Inactive" }, new[] { page.Cells("1004")[3], page.Cells("1004")[20] });
        Assert.Equal(new[] { "Cheque", "Revision Rejected" }, new[] { page.Cells("1002")[12], page.Cells("1002")[14] });
        Assert.Equal(new[] { "ASBA", "Cancellation Rejected" }, new[] { page.Cells("1003")[12], page.Cells("1003")[14] });
        Assert.Equal("Post Issues Rejection", page.Cells("1008")[14]);
        Assert.Contains("<th scope=\"col\">Amount (Rs.)</th>", page.Html);
        Assert.Contains("Sort$nQuantity&#39;)\">Bid Quantity</a>", page.Html);
        Assert.Contains(">Payment Bank</th>", page.Html);
        Assert.DoesNotContain(">Payment Branch</th>", page.Html);
        Assert.Contains("<td>Ravi Kumar</td>", page.Row("1001"));

        var client = new ReportPage("C001");
        client.Submit(10);
        // For a client the client name column is still rendered, but hidden.
        Assert.Contains("<td style=\"display:none;\">Ravi Kumar</td>", client.Row("1001"));
        // A range of today only holds no rows, and the export area is then hidden.
        client.Submit(0);
        Assert.Empty(client.Rows);
        Assert.Contains("<div id=\"divExport\" style=\"display:none\">", client.Html);
    }
}
