/*
 * Checks that wrong dates or client ids show their message in the page's message box and leave the
 * grid empty, after both a full and a partial postback.
 */
using Xunit;

public class ValidationTests
{
    [Fact]
    public void A_from_date_after_the_to_date_is_told_after_the_partial_postback_and_shows_no_rows()
    {
        var page = new ReportPage("ADMIN");
        // The from date (1 day ago) is later than the to date (3 days ago). It is sent as an async
        // postback, so the message comes through a startup script block in the delta.
        page.Post("txtStartDate$txtDate", ReportPage.Date(1), "txtEndDate$txtDate", ReportPage.Date(3), "btnSubmit", "Submit",
            "scManRejReport", "upPanelRejReport|btnSubmit", "__ASYNCPOST", "true");
        Assert.Contains("|scriptStartupBlock|", page.Html);
        Assert.Contains("From date cannot be greater than To date", page.Html);
        Assert.Empty(page.Rows);
    }

    [Theory]
    [InlineData("From date should be less than or equal to current date", -1, -1)]
    [InlineData("To date should be less than or equal to current date", 3, -1)]
    [InlineData("Please enter ClientId", 10, 0, "rblClient", "1")]
    [InlineData("Invalid Client Id for the selected group", 10, 0, "rblClient", "1", "ClientIdSearchUC$txtClientId", "C003")]
    public void Each_wrong_input_shows_its_message_and_no_rows(string message, int fromDaysAgo, int toDaysAgo, params string[] changes)
    {
        var page = new ReportPage("ADMIN");
        page.Submit(fromDaysAgo, new[] { "txtEndDate$txtDate", ReportPage.Date(toDaysAgo) }.Concat(changes).ToArray());
        Assert.Contains(message, page.Html);
        Assert.Empty(page.Rows);
    }
}
