namespace Welririx.Billing.Tests
{
	using System.Linq;
	using Welririx.UI.Web;
	using Xunit;

	/// <summary>
	/// The deposit adjustment lookup screen, through the portal.
	/// </summary>
	public class LookupTests
	{
		private const string m_LOOKUPApplet = "Welririx.Billing.DepositAdjustmentLookupApplet";

		/// <summary>
		/// Starts the lookup and opens its view.
		/// </summary>
		private static string OpenLookup(Portal p_portal)
		{
			string strLookup = p_portal.Start(m_LOOKUPApplet);
			// With no arguments, Raise matches a zero-parameter InitView.
			Assert.Equal("Success", p_portal.Raise(strLookup, "", "InitView"));
			return strLookup;
		}

		[Fact]
		public void OpeningTheLookupHidesSelectPrintAndTheUnlicensedBillingCycle()
		{
			string[] strScreen = Portals.Full.Screen(OpenLookup(Portals.Full));

			// A button shows as a line holding only its ID, so the whole line matches.
			Assert.Contains("SearchSearchButton", strScreen);
			Assert.DoesNotContain("SearchSelectButton", strScreen);
			Assert.DoesNotContain("SearchPrintButton", strScreen);
			// A control whose value is an empty string still shows as "ID: ".
			Assert.Contains("ebAccount: ", strScreen);
			Assert.Contains("ddAdjustmentStatus: ", strScreen);
			Assert.DoesNotContain(strScreen, p_strLine => p_strLine.StartsWith("ebBillingCycle") || p_strLine.Contains("Billing Cycle"));
		}

		[Fact]
		public void SearchingAStatusListsItsAdjustmentsWithAccountKeyOneBlanked()
		{
			string strLookup = OpenLookup(Portals.Full);
			Portals.Full.SetValue(strLookup, "ddAdjustmentStatus", "Approved");

			Assert.Equal("Success", Portals.Full.Raise(strLookup, "SearchSearchButton", "Search"));
			// The last cell is the blanked account, and Rows trims the row's trailing space, so
			// the row ends in "|".
			Assert.Equal(new[] { "101 | 2026-03-02 | Approved | 125.50 | Move-out refund |", "102 | 2026-03-10 | Approved | -40.00 | Billing error | 10045" }, Portals.Full.Rows(strLookup, "gdAdjustmentResults"));
		}

		[Fact]
		public void ABlankStatusListsEveryAdjustmentAndAFilledBoxNarrowsThem()
		{
			string strLookup = OpenLookup(Portals.Full);
			Portals.Full.Raise(strLookup, "SearchSearchButton", "Search");
			// The first three characters of each row are the adjustment number.
			Assert.Equal(new[] { "101", "102", "103", "104" }, Portals.Full.Rows(strLookup, "gdAdjustmentResults").Select(p_strRow => p_strRow.Substring(0, 3)));

			Portals.Full.SetValue(strLookup, "ebAccount", "10310");
			Portals.Full.Raise(strLookup, "SearchSearchButton", "Search");
			Assert.Equal(new[] { "103" }, Portals.Full.Rows(strLookup, "gdAdjustmentResults").Select(p_strRow => p_strRow.Substring(0, 3)));
		}

		[Fact]
		public void TheAccountPopupFillsTheAccountBoxAndACancelLeavesIt()
		{
			string strLookup = OpenLookup(Portals.Full);
			Portals.Full.SetValue(strLookup, "ebAccount", "100");
			Portals.Full.Raise(strLookup, "ebAccount", "OnClickAccountPopup");
			Assert.Contains("child: Welririx.Billing.AccountNumberPopupApplet 100", Portals.Full.Screen(strLookup));

			// CloseChild clears the child and its handler first. It then passes the handler one
			// selected row whose "Account.Number" cell holds the value.
			Assert.Equal("Success", Portals.Full.CloseChild(strLookup, "Account.Number", "10045"));
			string[] strScreen = Portals.Full.Screen(strLookup);
			Assert.Contains("ebAccount: 10045", strScreen);
			Assert.Contains("command: CmdSetFocus ebAccount", strScreen);

			Portals.Full.Raise(strLookup, "ebAccount", "OnClickAccountPopup");
			// A null value calls the handler with no grid state, which cancels the popup. The box
			// keeps its earlier value and the child line goes away.
			Assert.Equal("Success", Portals.Full.CloseChild(strLookup, "Account.Number", null));
			strScreen = Portals.Full.Screen(strLookup);
			Assert.Contains("ebAccount: 10045", strScreen);
			Assert.DoesNotContain(strScreen, p_strLine => p_strLine.StartsWith("child:"));
		}

		[Fact]
		public void TheAdjustmentTypePopupFillsTheAdjustmentTypeBox()
		{
			string strLookup = OpenLookup(Portals.Full);
			Portals.Full.SetValue(strLookup, "ebAdjustmentType", "DEP");
			Portals.Full.Raise(strLookup, "ebAdjustmentType", "OnClickAdjustmentTypePopup");
			Assert.Contains("child: Welririx.Billing.LineItemSearchApplet ADJUSTMENT DEP True", Portals.Full.Screen(strLookup));

			Portals.Full.CloseChild(strLookup, "LineItemSetup.Code", "DEPCR");
			Assert.Contains("ebAdjustmentType: DEPCR", Portals.Full.Screen(strLookup));
		}

		[Fact]
		public void AUserWithoutLookupAccessGetsNoView()
		{
			Portal portal = Portals.Open(Portals.InfoAccess);
			// A user without the lookup access gets an empty screen, with no window, controls,
			// messages, commands, child or closed flag.
			Assert.Empty(portal.Screen(OpenLookup(portal)));
		}
	}
}
