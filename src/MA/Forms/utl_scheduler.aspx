<%@ Page Language="C#" AutoEventWireup="true" Inherits="UTL_Scheduler" %>
<%@ Register Assembly="DevExpress.Web.ASPxScheduler" Namespace="DevExpress.Web.ASPxScheduler" TagPrefix="dx" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"></head>
<body>
<form id="form1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
      <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
      <dx:ASPxScheduler ID="ASPxScheduler1" runat="server" AppointmentDataSourceID="SqlDataSource1" />
    </ContentTemplate>
  </asp:UpdatePanel>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" EnableViewState="false"
    ConnectionString="<%$ ConnectionStrings:MA %>" ProviderName="<%$ ConnectionStrings:MA.ProviderName %>"
    SelectCommand="SELECT START_TIME AS StartTime, END_TIME AS EndTime, SUBJECT AS Subject FROM TB_SCHEDULE WHERE STORE_NO = @STORE_NO" />
</form>
</body>
</html>
