<%@ Control Language="C#" Inherits="Welririx.Billing.DepositAdjustmentTransactions" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx" %>
<wx:Grid ID="grdTransactions" runat="server" Moniker="Welririx.Billing.DepositTransaction" Bind="DepositTransaction.DepositAdjustmentKey">
	<wx:GridColumn ID="gcTransactionNumber" runat="server" Caption="Transaction #" Bind="DepositTransaction.DepositTransactionNumber" />
	<wx:GridColumn ID="gcTransactionDate" runat="server" Caption="Date" Bind="DepositTransaction.TransactionDate" />
	<wx:GridColumn ID="gcTransactionAmount" runat="server" Caption="Amount" Bind="DepositTransaction.Amount" />
</wx:Grid>
