<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserControls_ClientIdUC" %>
<asp:DropDownList ID="ddlGroupId" runat="server" />
<asp:TextBox ID="txtClientId" runat="server" MaxLength="20" />
