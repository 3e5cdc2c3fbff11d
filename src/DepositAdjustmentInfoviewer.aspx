<%@ Page Language="C#" Inherits="Welririx.Billing.DepositAdjustmentInfoviewer" %>
<%@ Register TagPrefix="uc" TagName="Blank" Src="DepositAdjustmentBlank.ascx" %>
<%@ Register TagPrefix="uc" TagName="ApprovalHistory" Src="DepositAdjustmentApprovalHistory.ascx" %>
<html>
<body>
	<form id="frmAdjustmentInfoviewer" runat="server">
		<asp:PlaceHolder ID="uccAdjustmentInformation" runat="server"><uc:Blank runat="server" /></asp:PlaceHolder>
		<asp:Panel ID="tsAdjustment" runat="server">
			<asp:Panel ID="tPageApprovalHistory" runat="server"><uc:ApprovalHistory runat="server" /></asp:Panel>
			<asp:Panel ID="tPageAdjustmentTransactions" runat="server" />
		</asp:Panel>
	</form>
</body>
</html>
