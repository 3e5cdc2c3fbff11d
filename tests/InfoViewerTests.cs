namespace Welririx.Billing.Tests
{
	using System.Linq;
	using Welririx.UI.Web;
	using Xunit;

	/// <summary>
	/// The deposit adjustment info viewer, through the portal.
	/// </summary>
	public class InfoViewerTests
	{
		/// <summary>
		/// Applet.Create takes this full name, and the handle adds "#" and a running count, so two
		/// starts get two handles.
		/// </summary>
		private const string m_VIEWERApplet = "Welririx.Billing.DepositAdjustmentInfoviewerApplet";

		/// <summary>
		/// Starts an info viewer and opens an adjustment in it; returns the viewer and the result.
		/// </summary>
		private static string OpenViewer(Portal p_portal, int p_iKey, out string p_strResult)
		{
			string strViewer = p_portal.Start(m_VIEWERApplet);
			// The empty source ID means no control raised the event. Raise picks the first public
			// InitView that takes one parameter and converts the key with Convert.ChangeType. The
			// result is "Success", the joined messages, or "exception: " and the text of the
			// exception.
			p_strResult = p_portal.Raise(strViewer, "", "InitView", p_iKey);
			return strViewer;
		}

		/// <summary>
		/// Opens an adjustment that loads.
		/// </summary>
		private static string OpenViewer(int p_iKey)
		{
			string strResult;
			// Portals.Full is built on first use, for a user who holds both the lookup access and
			// the info access.
			string strViewer = OpenViewer(Portals.Full, p_iKey, out strResult);
			Assert.Equal("Success", strResult);
			return strViewer;
		}

		/// <summary>
		/// The status, key, by, comments and level of each approval history row; the date, which
		/// shows in the process's culture, left out.
		/// </summary>
		private static string[] History(string p_strViewer)
		{
			// Rows takes the lines indented under the "grdApprovalHistory:" caption line and trims
			// them. Dropping cell index 3 removes the date, so a six-cell row gives five cells.
			return Portals.Full.Rows(p_strViewer, "grdApprovalHistory").Select(p_strRow => p_strRow.Split(new[] { " | " }, System.StringSplitOptions.None))
				.Select(p_strCells => string.Join(" | ", p_strCells.Where((p_strCell, p_iIndex) => p_iIndex != 3))).ToArray();
		}

		[Fact]
		public void OpeningAnAdjustmentShowsItsSummaryAndItsHistoryNewestFirst()
		{
			string strViewer = OpenViewer(102);
			string[] strScreen = Portals.Full.Screen(strViewer);

			// Show writes the window line before any control line, so the window line has to come
			// first here.
			Assert.Equal("window: /Billing/DepositAdjustmentInfoviewer.aspx 650x550", strScreen[0]);
			Assert.Contains("gaAdjustmentInfo: ADJUSTMENT #102", strScreen);
			Assert.Contains(strScreen, p_strLine => p_strLine.StartsWith("lblAdjustmentDetail: ") && p_strLine.EndsWith(" Credit Adjustment type: DEPCR - Deposit credit"));
			Assert.Contains("lblPriority: Priority: NORMAL", strScreen);
			Assert.Contains(strScreen, p_strLine => p_strLine.StartsWith("lblAdjustedBy: Adjusted by Sam Ortiz on "));
			Assert.Contains("lblReason: Reason: BILLERR - Billing error", strScreen);
			Assert.Contains("lblComment: Comments: Duplicate deposit", strScreen);
			Assert.Contains(strScreen, p_strLine => p_strLine.StartsWith("lblApprovedBy: Approved by Kim Lowe on "));
			// Rows come in grid order, so the descending keys 5, 4, 3 show the newest entry first.
			Assert.Equal(new[] { "Approved | 5 | Kim Lowe | Approved | L2", "Pre-approved | 4 | Lee Park | Checked | L1", "Submitted | 3 | Sam Ortiz | Duplicate deposit | L1" }, History(strViewer));
		}

		[Fact]
		public void TheSummaryLeavesOutTheTypeForAccountKeyOneAndWhatIsMissingAndShowsAPendingLevel()
		{
			string[] strScreen = Portals.Full.Screen(OpenViewer(101));
			// The trailing space after "Debit" stands for the adjustment type part, which is empty
			// here.
			Assert.Contains(strScreen, p_strLine => p_strLine.StartsWith("lblAdjustmentDetail: ") && p_strLine.EndsWith(" Debit "));

			strScreen = Portals.Full.Screen(OpenViewer(104));
			// Show lists only visible controls that have an ID, so a hidden label gives no line at
			// all.
			Assert.DoesNotContain(strScreen, p_strLine => p_strLine.StartsWith("lblPriority") || p_strLine.StartsWith("lblComment") || p_strLine.StartsWith("lblApprovedBy"));
			Assert.Contains("lblPendingApprovalBy: Pending approval by Finance director", strScreen);
		}

		[Fact]
		public void AUserWithoutInfoAccessGetsTheMessageAndTheViewerClosesAndAnUnknownKeyFails()
		{
			string strResult;
			// Each Open builds a new ASP.NET host and data load, leaving Portals.Full unchanged.
			Portal portal = Portals.Open(Portals.LookupAccess);
			// Without a view, the screen holds just the message line and the closed flag.
			Assert.Equal(new[] { "message: You do not have access to deposit adjustment information.", "closed" }, portal.Screen(OpenViewer(portal, 102, out strResult)));

			OpenViewer(Portals.Full, 999, out strResult);
			// Contains is used because the failure text is prefixed with the severity, the code
			// and the source type name.
			Assert.Contains("No deposit adjustment 999", strResult);
		}

		[Fact]
		public void NextAndPreviousShowThatAdjustmentAndItsOwnHistory()
		{
			string strViewer = OpenViewer(102);

			// This handler takes two arguments, so Raise matches it by a parameter count of two.
			Assert.Equal("Success", Portals.Full.Raise(strViewer, "", "InfoNextButtonClicked", 104, false));
			Assert.Contains("gaAdjustmentInfo: ADJUSTMENT #104", Portals.Full.Screen(strViewer));
			Assert.Empty(History(strViewer));

			Assert.Equal("Success", Portals.Full.Raise(strViewer, "", "InfoPreviousButtonClicked", 101, false));
			Assert.Contains("gaAdjustmentInfo: ADJUSTMENT #101", Portals.Full.Screen(strViewer));
			Assert.Equal(new[] { "Approved | 2 | Lee Park | Meter read confirmed | L1", "Submitted | 1 | Dana Reyes | Please approve | L1" }, History(strViewer));
		}

		[Fact]
		public void TheApprovalHistoryTabShowsTheRejecterOfAPreApprovedRecord()
		{
			string strViewer = OpenViewer(103);

			// The source ID goes into VContext.SourceID before the handler is called.
			Assert.Equal("Success", Portals.Full.Raise(strViewer, "tsAdjustment", "OnClickApprovalHistoryTab"));
			Assert.Equal(new[] { "Rejected | 8 | Kim Lowe | Not supported | L2", "Pre-approved | 7 | Lee Park | Missing meter read | L1", "Submitted | 6 | Sam Ortiz | Rate change | L1" }, History(strViewer));
		}

		[Fact]
		public void TheTransactionsTabListsTheAdjustmentsDepositTransactions()
		{
			string strViewer = OpenViewer(102);

			Assert.Equal("Success", Portals.Full.Raise(strViewer, "tsAdjustment", "OnClickAdjustmentTransactionsTab"));
			Assert.Equal(new[] { "5001 | 2026-03-12 | -25.00", "5002 | 2026-03-13 | -15.00" }, Portals.Full.Rows(strViewer, "grdTransactions"));
		}

		[Fact]
		public void ATransactionNumberOpensTheTransactionViewer()
		{
			string strViewer = OpenViewer(102);

			// The result is not checked; the child line of Show proves that a child was opened.
			Portals.Full.Raise(strViewer, "grdTransactions", "OnClickDepositTransactionNumber", "1234");
			Assert.Contains("child: Welririx.Billing.TransactionInfoViewerApplet D_1234", Portals.Full.Screen(strViewer));
		}
	}
}
