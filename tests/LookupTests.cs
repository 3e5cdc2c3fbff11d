namespace Welririx.Billing.Tests
{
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
			Assert.Equal("Success", p_portal.Raise(strLookup, "", "InitView"));
			return strLookup;
		}

		[Fact]
		public void OpeningTheLookupHidesSelectPrintAndTheUnlicensedBillingCycle()
		{
			string[] strScreen = Portals.Full.Screen(OpenLookup(Portals.Full));

			Assert.Contains("SearchSearchButton", strScreen);
			Assert.DoesNotContain("SearchSelectButton", strScreen);
			Assert.DoesNotContain("SearchPrintButton", strScreen);
			Assert.Contains("ebAccount: ", strScreen);
			Assert.Contains("ddAdjustmentStatus: ", strScreen);
			Assert.DoesNotContain(strScreen, p_strLine => p_strLine.StartsWith("ebBillingCycle") || p_strLine.Contains("Billing Cycle"));
		}

		[Fact]
		public void AUserWithoutLookupAccessGetsNoView()
		{
			Portal portal = Portals.Open(Portals.InfoAccess);
			Assert.Empty(portal.Screen(OpenLookup(portal)));
		}
	}
}
