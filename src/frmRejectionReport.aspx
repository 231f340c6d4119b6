<%@ Page Language="C#" AutoEventWireup="true" Inherits="IPO_frmRejectionReport" EnableEventValidation="false" %>
<%@ Register Src="~/UserControls/ClientIdUC.ascx" TagName="ClientIdUC" TagPrefix="uc" %>
<%@ Register Src="~/UserControls/DateTimePickerUC.ascx" TagName="DateTimePickerUC" TagPrefix="uc" %>
<%@ Register Assembly="IPORejectionReport" Namespace="FTWebControl" TagPrefix="ft" %>
<!DOCTYPE html>
<html>
<head><title>Rejection Report</title></head>
<body>
<form id="frmRejectionReport" runat="server">
<script type="text/javascript">
    function WalkinClientChanged() {
        document.getElementById('<%= txtSubBroker.ClientID %>').disabled = document.getElementById('<%= chkManual.ClientID %>').checked;
    }
    function ClientSelectionChanged(csValue) {
        var arrControls = document.getElementById('spnClientId').querySelectorAll('input, select');
        for (var iCnt = 0; iCnt < arrControls.length; iCnt++) arrControls[iCnt].disabled = (csValue == '0');
    }
    function SubBrokerChanged(csValue) {
        var arrIds = ['<%= lblSubBroker.ClientID %>', '<%= txtSubBroker.ClientID %>', '<%= lblSubBrokerCode.ClientID %>', '<%= txtSubBrokerCode.ClientID %>'];
        for (var iCnt = 0; iCnt < arrIds.length; iCnt++) document.getElementById(arrIds[iCnt]).style.display = (csValue == '2') ? 'block' : 'none';
    }
</script>
<asp:ScriptManager ID="scManRejReport" runat="server" />
<asp:UpdatePanel ID="upPanelRejReport" runat="server">
<Triggers><asp:PostBackTrigger ControlID="imgExcel" /></Triggers>
<ContentTemplate>
<div id="divErrorMessage" style="display:none; color:red"></div>
<asp:ValidationSummary ID="vsTransaction" runat="server" />
<asp:CustomValidator ID="cvIPOTransaction" runat="server" Display="None" OnServerValidate="cvIPOTransaction_ServerValidate" />
<table>
<tr><td><ft:FTWebLiteral ID="lblOfferType" runat="server" Text="Offer Type" /></td>
<td><asp:DropDownList ID="ddlOfferType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlOfferType_SelectedIndexChanged">
<asp:ListItem Value="1" Text="IPO" /><asp:ListItem Value="2" Text="FPO" /></asp:DropDownList></td>
<td><ft:FTWebLiteral ID="FTWebLiteral1" runat="server" Text="IPO Code" /></td><td><asp:DropDownList ID="ddlIPOCode" runat="server" /></td>
<td><ft:FTWebLiteral ID="FTWebLiteral2" runat="server" Text="Exchange" /></td><td><asp:DropDownList ID="ddlExch" runat="server" /></td></tr>
<% if (FT.GenericBL.GenericConfigManager.IsAdminUser) { %>
<tr><td><ft:FTWebLiteral ID="FTWebLiteral3" runat="server" Text="Client" /></td>
<td><asp:RadioButtonList ID="rblClient" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rblClient_SelectionChanged">
<asp:ListItem Value="0" Text="All Clients" Selected="True" /><asp:ListItem Value="1" Text="Specific Client" /></asp:RadioButtonList></td>
<td><asp:CheckBox ID="chkManual" runat="server" Text="Walk-in" /></td>
<td colspan="3"><span id="spnClientId"><uc:ClientIdUC ID="ClientIdSearchUC" runat="server" /></span></td></tr>
<% } %>
<tr><td><ft:FTWebLiteral ID="FTWebLiteral4" runat="server" Text="From Date" /></td><td><uc:DateTimePickerUC ID="txtStartDate" runat="server" /></td>
<td><ft:FTWebLiteral ID="FTWebLiteral5" runat="server" Text="To Date" /></td><td><uc:DateTimePickerUC ID="txtEndDate" runat="server" /></td>
<td><ft:FTWebLabel ID="lblBroker" runat="server" Text="Broker" /></td>
<td><asp:DropDownList ID="ddlSubBroker" runat="server" onchange="SubBrokerChanged(this.value);">
<asp:ListItem Value="0" Text="ALL" /><asp:ListItem Value="1" Text="Broker" /><asp:ListItem Value="2" Text="Sub Broker" /></asp:DropDownList></td></tr>
<tr><td><ft:FTWebLabel ID="lblSubBroker" runat="server" Text="Sub Broker Name" style="display:none" /></td>
<td><asp:TextBox ID="txtSubBroker" runat="server" style="display:none" /></td>
<td><ft:FTWebLabel ID="lblSubBrokerCode" runat="server" Text="Sub Broker Code" style="display:none" /></td>
<td><asp:TextBox ID="txtSubBrokerCode" runat="server" style="display:none" /></td>
<td colspan="2"><ft:FTWebButton ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" /></td></tr>
</table>
<div id="divExport" runat="server" style="display:none" EnableViewState="false">
<asp:ImageButton ID="imgExcel" runat="server" AlternateText="Export to Excel" OnClick="imgExcel_Click" />
<asp:ImageButton ID="imgPrint" runat="server" AlternateText="Print" OnClientClick="window.print(); return false;" />
</div>
<asp:GridView ID="grdRejectionReport" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" AllowSorting="true"
 DataKeyNames="sIPOCode,nApplicationNo,nOfferType" EmptyDataText="No records found" OnRowDataBound="grdRejectionReport_RowDataBound"
 OnRowCommand="grdRejectionReport_RowCommand" OnRowCreated="grdRejectionReport_RowCreated" OnRowEditing="grdRejectionReport_RowEditing"
 OnPageIndexChanging="grdRejectionReport_PageIndexChanging" OnSorting="grdRejectionReport_Sorting">
<Columns>
<asp:TemplateField HeaderText="Modify"><ItemTemplate><asp:LinkButton ID="lnkModify" runat="server" CommandName="Modify" Text="Modify" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="nApplicationNo" HeaderText="Application No" />
<asp:TemplateField HeaderText="Application No" SortExpression="nApplicationNo"><ItemTemplate><asp:LinkButton ID="lnkView" runat="server" CommandName="View" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="nExchangeID" HeaderText="Exchange" />
<asp:BoundField DataField="sIPOCode" HeaderText="IPO Code" SortExpression="sIPOCode" />
<asp:BoundField DataField="sClientId" HeaderText="Client Id" SortExpression="sClientId" />
<asp:BoundField DataField="nOfferType" HeaderText="Offer Type" />
<asp:BoundField DataField="sCategory" HeaderText="Category" />
<asp:BoundField DataField="nQuantity" HeaderText="Quantity" SortExpression="nQuantity" />
<asp:BoundField DataField="nAmount" HeaderText="Amount" />
<asp:BoundField DataField="nBidPrice" HeaderText="Bid Price" />
<asp:BoundField DataField="nCutOffPrice" HeaderText="Cut-off Price" />
<asp:BoundField DataField="nPaymentMode" HeaderText="Payment Mode" />
<asp:BoundField DataField="dtApplicationDate" HeaderText="Application Date" SortExpression="dtApplicationDate" />
<asp:BoundField DataField="sStatus" HeaderText="Status" SortExpression="sStatus" />
<asp:BoundField DataField="sReason" HeaderText="Reason" />
<asp:BoundField DataField="sPANNo" HeaderText="PAN" />
<asp:BoundField DataField="nRevisions" HeaderText="Revisions" />
<asp:BoundField DataField="nGroupId" HeaderText="Group" />
<asp:BoundField DataField="sClientName" HeaderText="Client Name" />
<asp:BoundField DataField="nClientStatus" HeaderText="Client Status" />
<asp:BoundField DataField="sSubBroker" HeaderText="Sub Broker" />
<asp:BoundField DataField="sSubBrokerCode" HeaderText="Sub Broker Code" />
<asp:BoundField DataField="sManual" HeaderText="Walk-in" />
<asp:BoundField DataField="sEnteredBy" HeaderText="Entered By" />
<asp:BoundField DataField="dtEntryTime" HeaderText="Entry Time" />
<asp:BoundField DataField="sIPAddress" HeaderText="IP Address" />
<asp:BoundField DataField="sSentToExch" HeaderText="Sent To Exchange" />
<asp:BoundField DataField="sModifyInEI" HeaderText="Modify In EI" />
<asp:BoundField DataField="EndDate" HeaderText="End Date" />
<asp:BoundField DataField="dtConfigureTime" HeaderText="Configure Time" />
<asp:BoundField DataField="sAddSubtract" HeaderText="Add Subtract" />
<asp:BoundField DataField="sPaymentBank" HeaderText="Payment Bank" />
<asp:BoundField DataField="sPaymentBranch" HeaderText="Payment Branch" />
<asp:BoundField DataField="sPaymentAccountNo" HeaderText="Payment Account No" />
<asp:BoundField DataField="sChequeNo" HeaderText="Cheque No" />
</Columns>
</asp:GridView>
</ContentTemplate>
</asp:UpdatePanel>
</form>
</body>
</html>
