/*
 * Checks the report page's filter controls through real postbacks: the IPO list and walk-in box
 * react to the offer type, the client id box reacts to the client choice, and the sub-broker boxes
 * react to the walk-in and sub-broker choices.
 */
using Xunit;

public class ControlsTests
{
    [Fact]
    public void Changing_the_offer_type_lists_its_IPOs_and_rebinds_and_OFS_disables_walk_in()
    {
        var page = new ReportPage("ADMIN");
        Assert.Contains("<option value=\"3\">OFS</option>", page.Html);
        // Setting __EVENTTARGET to ddlOfferType posts the form the way the list's auto-postback
        // does. Offer type 3 (OFS) should list only OMEGA, disable the walk-in box and rebind to
        // row 1011.
        page.Post("txtStartDate$txtDate", ReportPage.Date(10), "ddlOfferType", "3", "__EVENTTARGET", "ddlOfferType");
        Assert.Matches("<select name=\"ddlIPOCode\"[^>]*>\\s*<option selected=\"selected\" value=\"-1\">ALL</option>\\s*<option value=\"OMEGA\">OMEGA</option>\\s*</select>", page.Html);
        Assert.Contains("name=\"chkManual\" disabled=\"disabled\"", page.Html);
        Assert.Equal(new[] { "1011" }, page.Rows);
        // Moving back to IPO (1) must enable the walk-in box again and relist the IPO codes.
        page.Post("ddlOfferType", "1", "__EVENTTARGET", "ddlOfferType");
        Assert.Contains("<option value=\"GAMMA\">GAMMA</option>", page.Html);
        Assert.DoesNotContain("name=\"chkManual\" disabled", page.Html);
    }

    [Fact]
    public void Choosing_all_or_specific_client_disables_or_enables_the_client_id()
    {
        var page = new ReportPage("ADMIN");
        Assert.Contains("name=\"ClientIdSearchUC$txtClientId\" disabled=\"disabled\"", page.Html);
        Assert.Contains("<option selected=\"selected\" value=\"1\">Retail</option>", page.Html);
        // rblClient 1 picks a specific client, which enables the id box; 0 picks all clients,
        // which disables it again.
        page.Post("rblClient", "1");
        Assert.DoesNotContain("name=\"ClientIdSearchUC$txtClientId\" disabled", page.Html);
        page.Post("rblClient", "0");
        Assert.Contains("name=\"ClientIdSearchUC$txtClientId\" disabled=\"disabled\"", page.Html);
    }

    [Fact]
    public void Submit_disables_the_sub_broker_name_for_walk_in_and_shows_the_sub_broker_boxes_for_sub_broker()
    {
        var page = new ReportPage("ADMIN");
        page.Submit(10, "chkManual", "on");
        Assert.Contains("name=\"txtSubBroker\" disabled=\"disabled\"", page.Html);
        // The null value drops chkManual from the post, which unchecks it, and sub-broker type 2
        // is chosen in the same submit.
        page.Submit(10, "chkManual", null, "ddlSubBroker", "2");
        Assert.Contains("name=\"txtSubBroker\" id=\"txtSubBroker\" style=\"display:block;\"", page.Html);
        Assert.Contains("<span id=\"lblSubBrokerCode\" style=\"display:block;\">", page.Html);
    }
}
