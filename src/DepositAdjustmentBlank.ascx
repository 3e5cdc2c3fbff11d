<%@ Control Language="C#" Inherits="Welririx.Billing.DepositAdjustmentBlank" %>
