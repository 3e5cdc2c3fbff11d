/*
 * Drives the two deposit adjustment applets through a fixed script and prints each step. It opens
 * a portal over src with the example data file, then starts the lookup applet, followed by the
 * info viewer. For each, it sets control values and raises events in order, and Step prints each
 * result with the screen that follows it. Command-line arguments can replace the search status and
 * the three adjustment keys.
 */
namespace Welririx.Billing.Example
{
	using System;
	using System.IO;
	using Welririx.UI.Web;

	/// <summary>
	/// The host's part: opens the portal over src/ and runs the deposit adjustment jobs.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Runs every job, printing the screen after each step. Arguments: the status to search
		/// (default Approved), the adjustment to open (102), the next one (104) and the previous one (103).
		/// </summary>
		public static void Main(string[] p_strArgs)
		{
			string strStatus = p_strArgs.Length > 0 ? p_strArgs[0] : "Approved";
			int[] iKeys = { 102, 104, 103 };
			// Only the keys that are given get overwritten, and anything past the fourth argument
			// is ignored. For example, "Rejected 200" gives keys {200, 104, 103}; a key that is
			// not a number makes int.Parse throw.
			for (int iArg = 1; iArg < p_strArgs.Length && iArg <= iKeys.Length; iArg++)
			{
				iKeys[iArg - 1] = int.Parse(p_strArgs[iArg]);
			}
			// The root is two folders above the base directory, and both the src path and the data
			// file path are built from it.
			string strRoot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..");
			Portal portal = Portal.Open(Path.Combine(strRoot, "src"), Path.Combine(strRoot, "example", "deposit-adjustments.xml"), 35664, 35622);

			string strLookup = portal.Start("Welririx.Billing.DepositAdjustmentLookupApplet");
			Step(portal, strLookup, "open the lookup", portal.Raise(strLookup, "", "InitView"));
			portal.SetValue(strLookup, "ddAdjustmentStatus", strStatus);
			Step(portal, strLookup, "search status '" + strStatus + "'", portal.Raise(strLookup, "SearchSearchButton", "Search"));
			portal.SetValue(strLookup, "ebAccount", "100");
			Step(portal, strLookup, "account popup with '100' typed", portal.Raise(strLookup, "ebAccount", "OnClickAccountPopup"));
			// CloseChild answers the account popup opened in the step before, so the two must stay
			// in this order.
			Step(portal, strLookup, "pick account 10045", portal.CloseChild(strLookup, "Account.Number", "10045"));
			Step(portal, strLookup, "adjustment type popup", portal.Raise(strLookup, "ebAdjustmentType", "OnClickAdjustmentTypePopup"));
			Step(portal, strLookup, "pick type DEPCR", portal.CloseChild(strLookup, "LineItemSetup.Code", "DEPCR"));
			Step(portal, strLookup, "search again", portal.Raise(strLookup, "SearchSearchButton", "Search"));

			string strViewer = portal.Start("Welririx.Billing.DepositAdjustmentInfoviewerApplet");
			// The viewer starts on the first key; next and previous then pass their keys directly,
			// with false as the window-closed flag.
			Step(portal, strViewer, "open adjustment " + iKeys[0], portal.Raise(strViewer, "", "InitView", iKeys[0]));
			Step(portal, strViewer, "transactions tab", portal.Raise(strViewer, "tsAdjustment", "OnClickAdjustmentTransactionsTab"));
			Step(portal, strViewer, "open transaction 5001", portal.Raise(strViewer, "grdTransactions", "OnClickDepositTransactionNumber", "5001"));
			Step(portal, strViewer, "next adjustment " + iKeys[1], portal.Raise(strViewer, "", "InfoNextButtonClicked", iKeys[1], false));
			Step(portal, strViewer, "previous adjustment " + iKeys[2], portal.Raise(strViewer, "", "InfoPreviousButtonClicked", iKeys[2], false));
			Step(portal, strViewer, "approval history tab", portal.Raise(strViewer, "tsAdjustment", "OnClickApprovalHistoryTab"));
		}

		/// <summary>
		/// Prints a step's result and the screen after it.
		/// </summary>
		private static void Step(Portal p_portal, string p_strApplet, string p_strStep, string p_strResult)
		{
			// Each step prints a header line with its result, the applet's screen and a blank
			// line.
			Console.WriteLine("== " + p_strStep + ": " + p_strResult);
			Console.WriteLine(p_portal.Show(p_strApplet));
			Console.WriteLine();
		}
	}
}
