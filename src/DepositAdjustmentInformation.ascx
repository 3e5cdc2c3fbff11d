<%@ Control Language="C#" Inherits="Welririx.Billing.DepositAdjustmentInformation" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx" %>
<wx:GroupArea ID="gaAdjustmentInfo" runat="server" />
