/*
 * A web user control whose page load handler does nothing, so it adds no behavior of its own.
 */
namespace Welririx.Billing
{
	using System;
	using System.Web.UI;

	using Welririx.Core;
 
	public class DepositAdjustmentTransactions : System.Web.UI.UserControl
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
