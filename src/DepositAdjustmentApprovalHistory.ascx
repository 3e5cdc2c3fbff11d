<%@ Control Language="C#" Inherits="Welririx.Billing.DepositAdjustmentApprovalHistory" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx" %>
<wx:Grid ID="grdApprovalHistory" runat="server">
	<wx:GridColumn ID="gcStatus" runat="server" Caption="Status" />
	<wx:GridColumn ID="gcDepositAdjustmentApprovalKey" runat="server" Caption="Approval #" />
	<wx:GridColumn ID="gcStatusBy" runat="server" Caption="By" />
	<wx:GridColumn ID="gcStatusDate" runat="server" Caption="Date" />
	<wx:GridColumn ID="gcComments" runat="server" Caption="Comments" />
	<wx:GridColumn ID="gcApprovalLevel" runat="server" Caption="Approval level" />
</wx:Grid>
