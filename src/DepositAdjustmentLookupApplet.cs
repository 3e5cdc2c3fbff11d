namespace Welririx.Billing
{
	using System;
	using System.Data;

	using Welririx.Core;
	using Welririx.Core.Data;
	using Welririx.Core.Data.Paging;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Query;
	using Welririx.UI.Web.Text;
	using Welririx.UI.Web.Events;
	using Welririx.UI.Web.Controls;
	using Welririx.Search;

	/// <summary>
	/// This class is used to provide search criteria and display search results of Deposit adjustments.
	/// </summary>
	public class DepositAdjustmentLookupApplet : SearchApplet
	{
		/// <summary>
		/// Constant variable for Utility Billing License.
		/// </summary>
		private const string UtilityBillingLicense = "Utility Billing";

		/// <summary>
		/// Constant for the popup applet used to select an account number.
		/// </summary>
		private const string m_ACCOUNTNUMBER_SEARCHApplet = "Welririx.Billing.AccountNumberPopupApplet";
		
		/// <summary>
		/// Constant for the popup applet used to select an adjustment type.
		/// </summary>
		private const string m_ADJUSTMENTTYPE_SEARCHApplet = "Welririx.Billing.LineItemSearchApplet";

		/// <summary>
		/// Constant for Billing Product Family 
		/// </summary>
		private const string m_BILLINGProductFamily = "Billing";

		/// <summary>
		/// Built from the base page path plus the control file name, so a path of "/Billing" gives
		/// "/Billing/DepositAdjustmentLookup.ascx".
		/// </summary>
		protected override string PageUrl 
		{
			get { return base.PagePath + "/" + m_ADJUSTMENTLOOKUPPage; } 
		}
		#region Intilialization Methods
		/// <summary>
		/// InitView
		/// </summary>
		/// <returns></returns>
		public override Result InitView()
		{
			Result res = Result.Success;
			// The numeric permission checked before the view is set up; it is not a named constant
			// elsewhere in this class.
			const long m_MANUALBILLS = 35664;
			// Without this permission the base view is never initialised, yet the method still
			// returns success, so callers cannot tell access was denied from the result alone.
			if (CurrentUser.HasAccess(m_MANUALBILLS))
			{
				res += base.InitView(false, PageUrl);
			}

			return res;		
		}

		/// <summary>
		/// InitialLoad
		/// </summary>
		/// <returns></returns>
		protected override Result InitialLoad()
		{
			Result res = Result.Success;
			res += base.InitialLoad();

			if (res.IsSuccess)
			{
				res += SetNavBarButtonsOnLoad();
			}

			if (res.IsSuccess)
			{
				//If license purchased then we show the billing cycle column else we hide it.
				bool bUBLicensePurchased = CurrentUser.HasPurchasedServerLicense(UtilityBillingLicense);
				// The billing cycle search box follows the licence in the same way as the grid
				// column below, so both appear together or not at all.
				res += SetControlAttribute("ebBillingCycle", "Visible", bUBLicensePurchased);

				if (res.IsSuccess)
				{
					if (bUBLicensePurchased)
					{
						// The column is added in code rather than markup so that it exists only
						// when the licence is held.
						Welririx.UI.Web.Controls.GridColumn gcBILLINGCYCLECODE = new Welririx.UI.Web.Controls.GridColumn("gcBillingCycle", "Billing Cycle");
						gcBILLINGCYCLECODE.DataType = Welririx.UI.Web.Controls.DataType.DataTypeString;
						gcBILLINGCYCLECODE.Format = Welririx.UI.Web.Controls.EditBox.TextFormats.CharUpper;
						gcBILLINGCYCLECODE.ToolTip = "Billing Cycle";
						// Binds through the adjustment's account to the billing cycle code; rows
						// with no account or cycle show an empty cell.
						gcBILLINGCYCLECODE.Bind = "DepositAdjustment.Account.BillingCycle.Code";
						gcBILLINGCYCLECODE.Moniker = "Welririx.Billing.DepositAdjustment";

						// Find the grid from the webpage and add bill cycle column in it.
						Grid gdAdjustmentResults = this.FindControl("gdAdjustmentResults") as Grid;

						// If the grid is missing, the column is skipped silently and the load
						// still counts as successful.
						if (null != gdAdjustmentResults)
						{
							gdAdjustmentResults.Columns.Add(gcBILLINGCYCLECODE);
						}						
					}
				}
			}

			return res;
		}

		#endregion Intilialization Methods

		#region LoadGridData Method
		/// <summary>
		/// LoadGridData
		/// </summary>
		/// <param name="p_dtAdjustments"></param>
		/// <param name="p_gsAdjustment"></param>
		/// <returns></returns>
		protected override Result LoadGridData(DataTablePager p_dtAdjustments,
											   GridState p_gsAdjustment)
		{
			Result resRes = Result.Success;

			// Convert the key values of the DataTablePager to display nulls for hidden key columns.
			resRes += ConvertKeysToNull(ref p_dtAdjustments);
			// The grid is loaded only after the account numbers have been blanked, so hidden keys
			// never reach the display.
			if (resRes.IsSuccess)
			{
				resRes += base.LoadGridData(p_dtAdjustments, p_gsAdjustment);
			}

			return resRes;
		}
		#endregion LoadGridData Method

		#region PerformSearch Method

		/// <summary>
		/// Performs search and sets data into grid.
		/// </summary>
		/// <param name="p_dbWhere"></param>
		/// <param name="p_bSubstitute"></param>
		/// <returns></returns>
		protected override Result PerformSearch(DBOperativeCollection p_dbWhere, bool p_bSubstitute)
		{
			Result resRes = Result.Success;

			// Reset the DBOperative, so that it won't have any DadSearchAgent oriented clause. 
			p_dbWhere = new DBOperativeCollection();

			// The incoming criteria are discarded above, so the status filter is the only
			// condition added here before the base search runs.
			if (resRes.IsSuccess)
			{
				// String check for Status.
				object objStatus = GetControlValueContaining(m_ADJUSTMENTSTATUSDropDownBox);

				if (null != objStatus)
				{
					string strStatus = Converter.CastToString(objStatus);
					// A blank or whitespace status adds no filter, so every status is returned.
					if (0 < strStatus.Trim().Length)
					{
						p_dbWhere.Add(new IDOperativeByCommonID(m_BILLINGProductFamily,
							"DepositAdjustment.Status", ComparisonOperator.Equals, strStatus)); 
					}
				}
				else
				{
					// A missing status control stops the search; a null value is treated as a
					// missing control, not as an empty filter.
					resRes += new Result(this, ResultCodesApplet.CONTROLNotFound, ResultSeverity.Error, "Unable to find control in PerformSearch().");
				}
			}
		
			if (resRes.IsSuccess)
			{
				resRes += base.PerformSearch(p_dbWhere, p_bSubstitute);
			}

			return resRes;
		}
		#endregion PerformSearch Method
		#region Handle PopUp Methods

		/// <summary>
		/// This callback function is used to handle AjustmentType popup clicks.
		/// </summary>
		public Result OnClickAdjustmentTypePopup()
		{
			Result resRes = Result.Success;

			object objAdjustmentType = GetControlValueContaining(m_ADJUSTMENTTYPEEditBox);

			if ( null != objAdjustmentType)
			{
				// Passes the adjustment category, the current text as the starting filter, and a
				// flag as the third argument, in the order the popup expects.
				resRes += CallChildApplet(m_ADJUSTMENTTYPE_SEARCHApplet, new EventDelegate(OnCloseAdjustmentTypePopup),new object[3]{LineItemSetupTypeIndicator.CATEGORY_TYPE_ADJUSTMENT,objAdjustmentType, true});
			}			
			else
			{
				resRes += new Result(this, ResultCodesApplet.CONTROLNotFound, ResultSeverity.Error, "Unable to find control in OnClickAdjustmentTypePopup().");
			}

			return resRes;
		}

		/// <summary>
		/// This callback function is used to handle for AjustmentType popup.
		/// </summary>
		/// <param name="p_objAdjustmentType"></param>
		/// <returns></returns>
		public  Result OnCloseAdjustmentTypePopup(params object[] p_objAdjustmentType)
		{
			Result resRes = Result.Success;

			GridState gsAdjustmentType = null;

			// Only a grid state in the first slot is accepted; anything else, including a
			// cancelled popup, leaves the box unchanged with success.
			if ((null != p_objAdjustmentType) && (0 < p_objAdjustmentType.Length)
				&& (p_objAdjustmentType[0] is GridState))
			{
				gsAdjustmentType = p_objAdjustmentType[0] as GridState;

				// Only the first selected row is used, even when several are selected.
				if (0< gsAdjustmentType.SelectedRows.Count)
				{
					resRes += SetControlValueContaining(m_ADJUSTMENTTYPEEditBox, Converter.CastToString(gsAdjustmentType.SelectedRows[0].Cells["LineItemSetup.Code"].Value));
					resRes += Page.AddCommand(new CmdSetFocus(m_ADJUSTMENTTYPEEditBox));
				}

			}
			return resRes;
		}

		/// <summary>
		/// This callback function is used to handle Account Number popup clicks.
		/// </summary>
		public Result OnClickAccountPopup()
		{
			Result resRes = Result.Success;

			object objAccountNumber = GetControlValueContaining(m_ACCOUNTEditBox);

			if ( null != objAccountNumber)
			{
				// The current account text is passed so the popup can open already filtered by it.
				resRes += CallChildApplet(m_ACCOUNTNUMBER_SEARCHApplet, new EventDelegate(OnCloseAccountPopup),new object[1]{Converter.CastToString(objAccountNumber)});
			}			
			else
			{
				resRes += new Result(this, ResultCodesApplet.CONTROLNotFound, ResultSeverity.Error, "Unable to find control in OnClickAccountPopup().");
			}

			return resRes;
		}

		/// <summary>
		/// This callback function is used to handle Account Number popup.
		/// </summary>
		/// <param name="p_objAccount"></param>
		/// <returns></returns>
		public  Result OnCloseAccountPopup(params object[] p_objAccount)
		{
			Result resRes = Result.Success;

			GridState gsAccount = null;

			if ((null != p_objAccount) && (0 < p_objAccount.Length)
				&& (p_objAccount[0] is GridState))
			{
				gsAccount = p_objAccount[0] as GridState;

				if (0< gsAccount.SelectedRows.Count)
				{
					// Focus is moved back to the box after filling it so the user can continue
					// typing or search.
					resRes += SetControlValueContaining(m_ACCOUNTEditBox, gsAccount.SelectedRows[0].Cells["Account.Number"].Value);
					resRes += Page.AddCommand(new CmdSetFocus(m_ACCOUNTEditBox));
				}

			}
			return resRes;
		}

		#endregion Handle PopUp

		#region Manipulate NavBar Method
		/// <summary>
		/// This method enables disables buttons in the NavBar.
		/// </summary>
		/// <returns></returns>
		private Result SetNavBarButtonsOnLoad()
		{
			Result resRes = Result.Success;
			NavigationBar nbNavigationBar = this.FindControl(m_DEFAULTNavigationBar) as NavigationBar;

			if (null != nbNavigationBar)
			{
				// Every child of the bar is cast to Button, so a child of any other type would
				// throw here.
				foreach (Button btnChildButton in nbNavigationBar.Controls)
				{
					// Hide unnecessary buttons, calling resRes.AddCommand is not required since
					// cmdHideControl will be added to the page by default when a button's value for 
					// visible = "false" 
					if (btnChildButton.ID.EndsWith("SearchSelectButton") || btnChildButton.ID.EndsWith("SearchPrintButton"))
					{
						btnChildButton.Visible = false;
					}

					// The cast to string guards this check against a null ID, unlike the check
					// above it.
					if (Converter.CastToString(btnChildButton.ID).EndsWith("SearchSearchButton"))
					{
						// The search button validates the page controls before the search is run.
						btnChildButton.ValidatesPageControls = true;
					}
				}
			}
			else
			{
				resRes += new Result(this, ResultCodesApplet.CONTROLNotFound, ResultSeverity.Error, "Navigation Bar not found in SetNavBarButtonsOnLoad().");
			}
			return resRes;
		}
		#endregion Manipulate NavBar Method

		#region DataTable Converter Method

		/// <summary>
		/// This method clears the account number of rows whose account key is 1.
		/// </summary>
		/// <param name="p_dtAdjustments"></param>
		/// <returns></returns>
		private Result ConvertKeysToNull(ref DataTablePager p_dtAdjustments)
		{
			Result resRes = Result.Success;

			// The empty check is not strictly needed, as the loop would simply not run on zero
			// rows.
			if (p_dtAdjustments.Rows.Count > 0)
			{
				foreach(DataRow drCurrent in p_dtAdjustments.Rows)
				{
					// Rows whose account key is 1 have their account number cleared, so that key
					// shows as a blank cell rather than a number.
					if (1 == Converter.CastToInt(drCurrent["ACCOUNTKEY"]))
					{
						drCurrent["ACCOUNTNUMBER"] = System.DBNull.Value;
					}
				}
			}

			return resRes;
		}
		#endregion DataTable Converter Methods

		#region Constants
		/// <summary>
		/// Constant for the page of this lookup applet.
		/// </summary>
		private const string m_ADJUSTMENTLOOKUPPage = "DepositAdjustmentLookup.ascx";

		/// <summary>
		/// Constant for the default navigation bar.
		/// </summary>
		private const string m_DEFAULTNavigationBar = "SearchDefaultNavBar";

		/// <summary>
		/// Constant for the control that allows users to input a Account.
		/// </summary>
		private const string m_ACCOUNTEditBox = "ebAccount";

		/// <summary>
		/// Constant for the control that allows users to input a Reason.
		/// </summary>
		private const string m_REASONEditBox = "ebReason";

		/// <summary>
		/// Constant for the control that allows users to input AdjustmentType.
		/// </summary>
		private const string m_ADJUSTMENTTYPEEditBox = "ebAdjustmentType";

		/// <summary>
		/// Constant for the control allows users to see all the various statuses a DepositAdjustment can have.
		/// </summary>
		private const string m_ADJUSTMENTSTATUSDropDownBox = "ddAdjustmentStatus";

		/// <summary>
		/// Constant for the key of the Account Number.
		/// </summary>
		private const string m_ACCOUNTAdjustment = "ACCOUNT";

		#endregion

		#region Codes/Severities Constants
		
		/// <summary>
		/// ResultCodesApplet
		/// </summary>
		public struct ResultCodesApplet
		{
			/// <summary>
			/// CONTROLNotFound
			/// </summary>
			public const long CONTROLNotFound = 0;			
	}
		#endregion

	}
}
