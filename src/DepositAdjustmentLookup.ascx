<%@ Control Language="C#" Inherits="Welririx.Billing.DepositAdjustmentLookup" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx" %>
<wx:SearchGridLayout ID="sglContainer" runat="server">
	<wx:GroupArea ID="gaLookup" runat="server" Title="Deposit Adjustment Lookup">
		<wx:EditBox ID="ebAccount" runat="server" Bind="DepositAdjustment.Account.Number" />
		<wx:EditBox ID="ebReason" runat="server" Bind="DepositAdjustment.Reason.Code" />
		<wx:EditBox ID="ebAdjustmentType" runat="server" Bind="DepositAdjustment.AdjustmentType.Code" />
		<wx:EditBox ID="ebAdjustmentDate" runat="server" Bind="DepositAdjustment.AdjustmentDate" />
		<wx:EditBox ID="ebBillingCycle" runat="server" Bind="DepositAdjustment.Account.BillingCycle.Code" />
		<wx:DropDownBox ID="ddAdjustmentStatus" runat="server">
			<asp:ListItem Value="" />
			<asp:ListItem>Submitted</asp:ListItem>
			<asp:ListItem>PreApproved</asp:ListItem>
			<asp:ListItem>Approved</asp:ListItem>
			<asp:ListItem>Rejected</asp:ListItem>
		</wx:DropDownBox>
	</wx:GroupArea>
	<wx:GroupArea ID="gaAdjustmentResults" runat="server" Title="Deposit Adjustments">
		<wx:Grid ID="gdAdjustmentResults" runat="server" Moniker="Welririx.Billing.DepositAdjustment">
			<wx:GridColumn ID="gcAdjustmentKey" runat="server" Caption="Adjustment #" Bind="DepositAdjustment.DepositAdjustmentKey" />
			<wx:GridColumn ID="gcAdjustedDate" runat="server" Caption="Date" Bind="DepositAdjustment.AdjustmentDate" />
			<wx:GridColumn ID="gcAdjustmentStatus" runat="server" Caption="Status" Bind="DepositAdjustment.Status" />
			<wx:GridColumn ID="gcAmount" runat="server" Caption="Amount" Bind="DepositAdjustment.Amount" />
			<wx:GridColumn ID="gcReason" runat="server" Caption="Reason" Bind="DepositAdjustment.Reason.Description" />
			<wx:GridColumn ID="gcAccount" runat="server" Caption="Account" Bind="DepositAdjustment.Account.Number" />
		</wx:Grid>
	</wx:GroupArea>
</wx:SearchGridLayout>
