namespace Welririx.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Welririx.Common;
    using Welririx.Common.Interface;
    using Welririx.Core;
    using Welririx.Core.Business;
    using Welririx.UI.Web;
    using Welririx.UI.Web.Controls;
    using System.Data;

    /// <summary>
    /// A visual applet encapsulating a Deposit Adjustment Info Viewer Page (see DepositAdjustmentInfoviewer.aspx)
    /// </summary>
    /// <example>
    /// EXAMPLE_ENTITY_START
    /// Sample file: DepositAdjustmentInfoviewer.aspx
    /// EXAMPLE_ENTITY_END
    ///
    /// EXAMPLE_ENTITY_START
    /// Sample file: DepositAdjustmentInfoviewer.aspx.DepositAdjustmentInfoviewerApplet.cs
    /// EXAMPLE_ENTITY_END
    /// </example>
    public class DepositAdjustmentInfoviewerApplet : InfoViewerApplet
    {
        #region private data

        /// <summary>
        /// This access ID is checked against the current user's group in InitView before the viewer
        /// opens.
        /// </summary>
        private const int accId_DepositAdjustmentInfoviewer = 35622;
        
        private const string m_ADJUSTMENT = "DepositAdjustment";
        private const string m_ADJUSTMENTMoniker = "Welririx.Billing.DepositAdjustment";
        private const string m_PAGE = "DepositAdjustmentInfoviewer.aspx";

        /// <summary>
        /// These user control paths are appended directly to PagePath, so they keep their leading
        /// slash.
        /// </summary>
        private const string m_ADJUSTMENTBLANKPage = "/DepositAdjustmentBlank.ascx";
        private const string m_ADJUSTMENTINFORMATIONPage = "/DepositAdjustmentInformation.ascx";

        private const string ADJUSTMENT_TRANSACTIONS_TAB_PAGE = "/DepositAdjustmentTransactions.ascx";
        private const string ADJUSTMENT_APPROVAL_HISTORY_TAB_PAGE = "/DepositAdjustmentApprovalHistory.ascx";

        private const string m_ADJUSTMENTGRIDGroupArea = "gaAdjustmentGrid";
        private const string m_ADJUSTMENTINFOGroupArea = "gaAdjustmentInfo";

        ////  GROUPAREA IDs

        private const string m_APPROVALHISTORYGrid = "grdApprovalHistory";

        //// USERCONTROLCONTAINER

        ////tab display names
        private const string APPROVAL_HISTORY_TAB = "tPageApprovalHistory";
        /// <summary>
        /// This is the transactions tab ID, filled by OnClickAdjustmentTransactionsTab.
        /// </summary>
        private const string ADJUSTMENT_TRANSACTIONS_TAB = "tPageAdjustmentTransactions";

        private const string m_ADJUSTMENTINFORMATIONUserControlContainer = "uccAdjustmentInformation";

        /// <summary>
        /// The window size in pixels passed to OpenWindow, 650 wide by 550 high.
        /// </summary>
        private const int HEIGHT = 550;
        private const int WIDTH = 650;

        private const string m_ADJUSTMENTIcon = @"Billing\Adjust Account\32x32_AccountAdjustment.gif";

        #endregion

        /// <summary>
        /// PageUrl in the Welririx portal for this component
        /// </summary>
        protected override string PageUrl
        {
            // PagePath is combined with the page name, so a PagePath of "/Billing" gives
            // "/Billing/DepositAdjustmentInfoviewer.aspx".
            get { return PagePath + "/" + m_PAGE; }
        }

        #region constructor/destructor

        #endregion

        #region overridden from Welririx.UI.Web.WebComponent
        /// <summary>
        /// Set the default values for component parameters.
        /// </summary>
        /// <returns>Result object containing the success or failure state of this operation and any diagnostic messages and exceptions encountered</returns>
        protected override Result SetDefaultValues()
        {
            Result Result = Result.Success;

            Result += base.SetDefaultValues();

            // The adjustment component is created once per applet and stored under m_ADJUSTMENT.
            // Every later lookup by that ID depends on this registration, and each of them reports
            // a critical NULLComponent result if creation returned null.
            IDepositAdjustment adjustment = this.NewComponent(m_ADJUSTMENTMoniker) as IDepositAdjustment;

        if (adjustment != null)
        {
            this.CompList.Add(adjustment, m_ADJUSTMENT);
        }
        
            return Result;
        }

        /// <summary>
        /// Clean up all private variables on the Server side which are not stored in ViewState.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
        }
        #endregion

        #region public methods

        /// <summary>
        /// Retrieve data from database and populate all child components with this data.
        /// </summary>
        /// <param name="p_iAdjustmentKey">Adjustment Key</param>
        /// <returns>Result object containing the success or failure state of this operation and any diagnostic messages and exceptions encountered</returns>
        public Result InitView(int p_iAdjustmentKey)
        {
            Result Result = Result.Success;
            
                // Check access to this info viewer under the current user group
                if (CurrentUser.HasAccess(accId_DepositAdjustmentInfoviewer) == true)
                {
                    IDepositAdjustment adjustment = CompList.GetByID(m_ADJUSTMENT) as IDepositAdjustment;
                    if (adjustment != null)
                    {
                        // Only the key is set here. The data is read later by LoadByKey in
                        // InitialLoad, once the window opens.
                        adjustment.DepositAdjustmentKey = p_iAdjustmentKey;
                    }
                    else
                    {
                        Result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "NULL Deposit Adjustment object in COMPLIST in InitView().");
                    }

                    if (Result.IsSuccess)
                    {
                        // This registers the key with the base info viewer so the next and
                        // previous buttons can step from it. It must run after the key is set and
                        // before the window opens.
                        Result += InitInfoViewer(p_iAdjustmentKey, m_ADJUSTMENT); // To handle next/previous routine
                    }

                    if (Result.IsSuccess)
                    {
                        // The window is opened only when every step before it succeeded, so a
                        // missing component never opens an empty viewer.
                        Result += OpenWindow(PageUrl, WIDTH, HEIGHT);
                    }
                }
                else
                {
                    Result += DisplayMessage("NoAccessToInfo", "");
                    Result += CloseApplet(true);
                }
            
            return Result;
        }


        #endregion

        #region protected methods

        /// <summary>
        /// This gets called when an applet instance is loaded for the first time.
        /// Override it and add your initial load code here, just as you would
        /// in Page_Load for an aspx.
        /// An applet does not get an UnInitialLoad, so perform any uninitial
        /// cleanup in the event handler or method that follows the Uninitial
        /// Load in your applet code.
        /// </summary>
        /// <returns>Result object containing the success or failure state of this operation and any diagnostic messages and exceptions encountered</returns>
        protected override Result InitialLoad()
        {
            Result result = Result.Success;

            result += base.InitialLoad();
            // load the Deposit Adjustment by its key
            IDepositAdjustment adjustment = this.CompList.GetByID(m_ADJUSTMENT) as IDepositAdjustment;
            
            if (adjustment != null)
            {
                // The load must succeed before rendering, since every caption reads fields of the
                // loaded adjustment.
                result += adjustment.LoadByKey();
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "NULL Deposit Adjustment object in COMPLIST in InitialLoad().");
            }

            if (result.IsSuccess == true)
            {
                result += RenderAdjustmentInfoViewerPage();
            }

            return result;
        }

        /// <summary>
        /// Logic to render Adjustment Info Viewer Screen when a user presses the 'Next adjustment' button.
        /// </summary>
        /// <param name="p_objAdjustmentKey">Adjustment key integer object as the next adjustment key</param>
        /// <param name="p_bWindowClosed">Boolean value as state of AdjustmentInfoviewer window</param>
        /// <returns>Result object containing the success or failure state of this operation and any diagnostic messages and exceptions encountered</returns>
        public override Result InfoNextButtonClicked(object p_objAdjustmentKey, bool p_bWindowClosed)
        {
            Result Result = Result.Success;

            if (p_objAdjustmentKey != null)
            {
                // The base class moves the viewer to the given key before the page is re-rendered
                // from CompList. Rendering first would show the previous adjustment.
                Result += base.InfoNextButtonClicked(p_objAdjustmentKey, p_bWindowClosed);

                int iAdjustmentKey = Converter.CastToInt(p_objAdjustmentKey);

                // The page is rendered only when the key converts to a real int. A key that
                // converts to NullDefault.IntDefault leaves the page as it was, still with a
                // successful result unless the base call failed.
                if (Result.IsSuccess == true && iAdjustmentKey != NullDefault.IntDefault)
                {
                    Result += RenderAdjustmentInfoViewerPage();
                }
            }
            else
            {
                Result += new Result(this, ResultCodesApplet.NULLObject, ResultSeverity.Critical, "NULL p_objAdjustmentKey in InfoNextButtonClicked().");
            }
            return Result;
        }

        /// <summary>
        /// Logic to render Adjustment Info Viewer Screen when a user presses the 'Previous adjustment' button.
        /// </summary>
        /// <param name="p_objAdjustmentKey">Adjustment key integer object as the previous adjustment key</param>
        /// <param name="p_bWindowClosed">Boolean value as state of AdjustmentInfoviewer window</param>
        /// <returns>Result object containing the success or failure state of this operation and any diagnostic messages and exceptions encountered</returns>
        public override Result InfoPreviousButtonClicked(object p_objAdjustmentKey, bool p_bWindowClosed)
        {
            Result Result = Result.Success;

            if (p_objAdjustmentKey != null)
            {
                // The same order as for the next button applies: the base call moves to the key,
                // and only then is the page rendered.
                Result += base.InfoPreviousButtonClicked(p_objAdjustmentKey, p_bWindowClosed);

                int iAdjustmentKey = Converter.CastToInt(p_objAdjustmentKey);

                // A key that converts to NullDefault.IntDefault skips rendering and leaves the
                // current page shown.
                if (Result.IsSuccess == true && iAdjustmentKey != NullDefault.IntDefault)
                {
                    Result += RenderAdjustmentInfoViewerPage();
                }
            }
            else
            {
                Result += new Result(this, ResultCodesApplet.NULLObject, ResultSeverity.Critical, "NULL p_objAdjustmentKey in InfoPreviousButtonClicked().");
            }
            return Result;
        }

        /// <summary>
        /// Calls the Adjustment Approval Histroy tab and then 
        /// displays a grid with approvals sorted by approval date descending order.
        /// </summary>
        /// <returns>Result object containing the success or failure of the operation and any diagnostic messages and exceptions encountered.</returns> 
        public Result OnClickApprovalHistoryTab()
        {
            Result result = Result.Success;
            // The tab must be filled before the grid is looked up, because FindControl and the
            // grid state are searched among the controls that FillTab loads.
            result += FillTab(VContext.SourceID, APPROVAL_HISTORY_TAB, PagePath + ADJUSTMENT_APPROVAL_HISTORY_TAB_PAGE);
            
            if (result.IsSuccess)
            {
                IDepositAdjustment adjustment = this.CompList.GetByID(m_ADJUSTMENT) as IDepositAdjustment;

                if (adjustment != null)
                {
                    result += ShowApprovalHistoryDetails(adjustment);
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "NULL Adjustment object in COMPLIST in OnClickApprovalHistoryTab().");
                }
            }

            return result;           
        }

        /// <summary>
        /// Calls the Adjustment Transactions tab and then 
        /// displays a grid with tranasactions created for this adjustment.
        /// </summary>
        /// <returns>Result object containing the success or failure of the operation and any diagnostic messages and exceptions encountered.</returns> 
        public Result OnClickAdjustmentTransactionsTab()
        {
            // This tab only loads its control; no data is bound here.
            return FillTab(VContext.SourceID, ADJUSTMENT_TRANSACTIONS_TAB, PagePath + ADJUSTMENT_TRANSACTIONS_TAB_PAGE);
        }

        /// <summary>
        /// Loads and shows TransactionInfoViewer applet.
        /// </summary>
        /// <param name="objParams">array object holding a parameter expected for TransactionInfoViewer applet </param>
        /// <returns>Result object containing the success or failure of the operation and any diagnostic messages and exceptions encountered.</returns>
        public Result OnClickDepositTransactionNumber(params object[] objParams)
        {
            Result result = Result.Success;

            // The first parameter must be a string; any other type throws InvalidCastException,
            // and an empty array throws IndexOutOfRangeException. The key is passed on with a "D_"
            // prefix, so "1234" becomes "D_1234".
            string transactionKey = "D_" + (string)objParams[0];
            // The result of CallChildApplet is merged into result, so a failure to open it is reported.
            result += this.CallChildApplet("Welririx.Billing.TransactionInfoViewerApplet", null, new object[] { transactionKey });

            return result;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Creates datatable containing approvals made for this Adjustment
        /// </summary>
        /// <param name="p_dtAdjustmentApproval">passed DataTable by refrence</param>
        /// <returns>Result object containing the success or failure of the operation and any diagnostic messages and exceptions encountered.</returns>
        private Result CreateApprovalHistoryDataTable(DataTable p_dtAdjustmentApproval)
        {
            Result Result = Result.Success;

            // The columns are added in the same order that GetApprovalHistoryData passes values to
            // Rows.Add. Reordering columns here without changing those calls would put values in
            // the wrong columns or fail on type conversion, for example a name in the DateTime
            // column.
            p_dtAdjustmentApproval.Columns.Add(new DataColumn("gcStatus", typeof(string)));
            p_dtAdjustmentApproval.Columns.Add(new DataColumn("gcDepositAdjustmentApprovalKey", typeof(int)));
            p_dtAdjustmentApproval.Columns.Add(new DataColumn("gcStatusBy", typeof(string)));
            p_dtAdjustmentApproval.Columns.Add(new DataColumn("gcStatusDate", typeof(DateTime)));
            p_dtAdjustmentApproval.Columns.Add(new DataColumn("gcComments", typeof(string)));
            p_dtAdjustmentApproval.Columns.Add(new DataColumn("gcApprovalLevel", typeof(string)));

            return Result;
        }

        /// <summary>
        /// Add approval information pertaining to this adjustment to 
        /// the DataTable and shows the Grid.
        /// </summary>
        /// <param name="p_objAdjustment">Adjustment object for which approval data is shown</param>
        /// <returns>Result object containing the success or failure of the operation and any diagnostic messages and exceptions encountered.</returns>
        private Result ShowApprovalHistoryDetails(IDepositAdjustment p_objAdjustment)
        {
            Result Result = Result.Success;

            // With no approvals the empty table is bound too, so the grid does not keep the rows
            // of an adjustment shown before.
            DataTable dtApprovals = new DataTable();
            Result += CreateApprovalHistoryDataTable(dtApprovals);

            if (Result.IsSuccess == true)
            {
                // For each approval call another function which adds a row 
                // to the data table depending upon approval status.
                foreach (IDepositAdjustmentApproval objApproval in p_objAdjustment.DepositAdustmentApprovals)
                {
                    Result += GetApprovalHistoryData(objApproval, dtApprovals);
                }
            }

            if (Result.IsSuccess == true)
            {
                // Only the DefaultView is sorted, newest first. The table rows stay in the
                // order the approvals were returned, so the grid must bind to the view for the
                // order to show.
                dtApprovals.DefaultView.Sort = "gcStatusDate Desc";

                Grid grdApproval = (Grid)FindControl(m_APPROVALHISTORYGrid);
                GridState grdApprovalState = (GridState)GetControlValueContaining(m_APPROVALHISTORYGrid);
                // On a request where the grid control is built, the data goes straight to it.
                // Otherwise the stored grid state is cleared and refilled, so rows from an
                // earlier adjustment do not pile up. When neither is found, the data is
                // dropped and Result stays successful.
                if ((grdApprovalState != null) || (grdApproval != null))
                {
                    if (null != grdApproval)
                    {
                        grdApproval.AddData(dtApprovals, false);
                    }
                    else if (grdApprovalState != null)
                    {
                        grdApprovalState.ClearData();
                        grdApprovalState.AddData(dtApprovals, false);
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Add a data to the passed datatable depending upon the approval status.
        /// </summary>
        /// <param name="approval">Deposit Adjustment Approval object</param>
        /// <param name="approvalDataTable">DataTable of Approval History</param>
        /// <returns>Result object containing the success or failure of the operation and any diagnostic messages and exceptions encountered.</returns>
        private Result GetApprovalHistoryData(IDepositAdjustmentApproval approval, DataTable approvalDataTable)
        {
            Result Result = Result.Success;

            // Statuses other than these four add no row. An adjustment whose approvals are all in
            // other states gets an empty table bound to the grid.
            switch (approval.Status)
            {
                case ApprovalStatus.Approved:
                    approvalDataTable.Rows.Add(LoadLocalString("ApprovalStatusApproved"), approval.DepositAdjustmentApprovalKey, approval.ApprovedBy.Name, approval.ApprovalDateTime, approval.ApprovalComments.Text, approval.ApprovalLevel.ApprovalLevelName);
                    break;
                case ApprovalStatus.PreApproved:
                    // A pre-approved record may carry either an approver or a rejecter. When
                    // ApprovedBy has no name, the row takes the rejection name, time and comments,
                    // but the status column still reads pre-approved.
                    if (!string.IsNullOrWhiteSpace(approval.ApprovedBy.Name))
                    {
                        approvalDataTable.Rows.Add(LoadLocalString("ApprovalStatusPreApproved"), approval.DepositAdjustmentApprovalKey, approval.ApprovedBy.Name, approval.ApprovalDateTime, approval.ApprovalComments.Text, approval.ApprovalLevel.ApprovalLevelName);                        
                    }
                    else
                    {
                        approvalDataTable.Rows.Add(LoadLocalString("ApprovalStatusPreApproved"), approval.DepositAdjustmentApprovalKey, approval.RejectedBy.Name, approval.RejectionDateTime, approval.RejectionComments.Text, approval.ApprovalLevel.ApprovalLevelName);
                    }
                    break;
                case ApprovalStatus.Rejected:
                    approvalDataTable.Rows.Add(LoadLocalString("ApprovalStatusRejected"), approval.DepositAdjustmentApprovalKey, approval.RejectedBy.Name, approval.RejectionDateTime, approval.RejectionComments.Text, approval.ApprovalLevel.ApprovalLevelName);
                    break;
                case ApprovalStatus.Submitted:
                    approvalDataTable.Rows.Add(LoadLocalString("ApprovalStatusSubmitted"), approval.DepositAdjustmentApprovalKey, approval.SubmittedBy.Name, approval.SubmissionDateTime, approval.SubmissionComments.Text, approval.ApprovalLevel.ApprovalLevelName);
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Renders the Adjustment Info Viewer Screen with info for the Adjustment.
        /// </summary>
        /// <returns>Result object containing the success or failure state of this operation and any diagnostic messages and exceptions encountered</returns>
        private Result RenderAdjustmentInfoViewerPage()
        {
            Result Result = Result.Success;

            IDepositAdjustment adjustment = this.CompList.GetByID(m_ADJUSTMENT) as IDepositAdjustment;

            if (adjustment != null)
            {
                // Switch to Adjustment Info view
                Result += this.SwapView(m_ADJUSTMENTINFORMATIONUserControlContainer, PagePath + m_ADJUSTMENTINFORMATIONPage);

                // Lay out the dynamic controls for Adjustment data
                if (Result.IsSuccess == true)
                {
                    Result += RenderAdjustmentDynamicControls(adjustment);
                }
                //// This will also load the Approval History tab data in the applet form the 1st tab, the reason why this is done is, for the tab to be populated, the user has to trigger the On load event of the tab. which does not happen automatically , thi sis by design.so in order to ensure the approval history is populated on the first visit to the info viewere, for the adjustment, populate the info text upon loading the adjustment info.
                if (Result.IsSuccess)
                {
                    // The approval history grid is filled here as well as in
                    // OnClickApprovalHistoryTab, because the tab's own load handler does not run
                    // until the user opens it. Without this call, the grid would stay empty the
                    // first time an adjustment is shown, and after next or previous it would still
                    // show the last adjustment's history.
                    Result += ShowApprovalHistoryDetails(adjustment);
                }
            }
            else
            {
                Result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "NULL Deposit Adjustment object in COMPLIST in RenderAdjustmentInfoviewerPage().");
            }

            return Result;
        }

        /// <summary>
        /// Renders the Adjustment Info Viewer Screen dynamic controls with info for the Adjustment
        /// </summary>
        /// <param name="p_objAdjustment">Adjustment object to populate adjustment info</param>
        /// <returns>Result object containing the success or failure state of this operation and any diagnostic messages and exceptions encountered</returns>
        private Result RenderAdjustmentDynamicControls(IDepositAdjustment p_objAdjustment)
        {
            Result Result = Result.Success;

            GroupArea ga = FindControl(m_ADJUSTMENTINFOGroupArea) as GroupArea;

            if (ga != null)
            {
                ga.IconUrl = m_ADJUSTMENTIcon;
                // The title shows the key converted to an int, for example "ADJUSTMENT #57".
                ga.Title = "ADJUSTMENT #" + Converter.CastToInt(p_objAdjustment.DepositAdjustmentKey);
                // The group area's controls are cleared so that a re-render after next or previous
                // does not add a second set of labels with the same IDs.
                ga.Controls.Clear();

                DynamicGUI DynamicGui = new DynamicGUI(ga);

                if (DynamicGui != null)
                {
                    DynamicGui.SetToDefaultParent();
                    Result += RenderAdjustmentsummaryInfo(DynamicGui, p_objAdjustment);
                }
                else
                {
                    Result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, "DynamicGUI object is NULL in RenderAdjustmentDynamicControls().");
                }
            }
            else
            {
                Result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Critical, "Parent GroupArea cannot be found in RenderAdjustmentDynamicControls().");
            }

            return Result;
        }

        /// <summary>
        /// Adjustment summary info upon loading the Adjustment Info Viewer Screen with info for the Adjustment.
        /// </summary>
        /// <param name="p_objDynamicGui">DynamicGUI object</param>
        /// <param name="p_objAdjustment">Adjustment object to populate adjustment info</param>
        /// <returns>Result object containing the success or failure state of this operation and any diagnostic messages and exceptions encountered</returns>
        private Result RenderAdjustmentsummaryInfo(DynamicGUI p_objDynamicGui, IDepositAdjustment p_objAdjustment)
        {
            Result Result = Result.Success;

            StringBuilder sbText = new StringBuilder();

            const string SpaceIndicator = " ";

            // The amount is formatted as currency in the current thread's culture. With en-US,
            // -12.5 becomes "($12.50)" or "-$12.50" depending on the runtime, followed by the
            // debit or credit word.
            sbText.Append(p_objAdjustment.Amount.ToString("C"));
            sbText.Append(SpaceIndicator);
            sbText.Append(this.GetAmountType(p_objAdjustment.Amount));
            sbText.Append(SpaceIndicator);

            // The adjustment type caption is added only when the account key is above 1. With a
            // key of 0 or 1 the summary line ends after the amount and the debit or credit word.
            if(p_objAdjustment.Account.AccountKey > 1)
            {
                string sAdjustmentType = ServerApplication.Strings.LoadLocalString("ADJUSTMENTDynamicCaption", this, new string[]{Converter.CastToString(p_objAdjustment.AdjustmentTypeSetup.Code), Converter.CastToString(p_objAdjustment.AdjustmentTypeSetup.Description)});
                sbText.Append(sAdjustmentType);
            }

            p_objDynamicGui.SetToDefaultParent();
            // Each block adds a template, then makes it the parent so the label lands inside it.
            // SetToDefaultParent must come before each new template, or the template would nest
            // inside the previous one.
            Result += p_objDynamicGui.AddTextTemplate("ttAdjustmentAmount", "{0}", 500, true, "BulletImage.gif");
            if (Result.IsSuccess == true)
            {
                p_objDynamicGui.SetParent("ttAdjustmentAmount");
                Result += p_objDynamicGui.AddLabel("lblAdjustmentDetail", sbText.ToString());
            }

            // Priority
            if (Result.IsSuccess == true && !StringExtensions.IsNullOrWhitespace(p_objAdjustment.Priority.Code))
            {
                p_objDynamicGui.SetToDefaultParent();
                Result += p_objDynamicGui.AddTextTemplate("ttPriority", "{0}", 500, true, "BulletImage.gif");
                if (Result.IsSuccess == true)
                {
                    p_objDynamicGui.SetParent("ttPriority");
                    Result += p_objDynamicGui.AddLabel("lblPriority", ServerApplication.Strings.LoadLocalString("PRIORITYDynamicCaption", this, new string[] { Converter.CastToString(p_objAdjustment.Priority.Code) }));
                }
            }

            if (Result.IsSuccess == true)
            {
                p_objDynamicGui.SetToDefaultParent();
                Result += p_objDynamicGui.AddTextTemplate("ttAdjustedBy", "{0}", 500, true, "BulletImage.gif");
                if (Result.IsSuccess == true)
                {
                    p_objDynamicGui.SetParent("ttAdjustedBy");
                    Result += p_objDynamicGui.AddLabel("lblAdjustedBy", ServerApplication.Strings.LoadLocalString("ADJUSTEDBYDynamicCaption", this, new string[] { Converter.CastToString(p_objAdjustment.AdjustedBy.Name), Converter.CastToString(p_objAdjustment.AdjustmentDateTime) }));
                }
            }

            // Reason
            if (Result.IsSuccess == true && !StringExtensions.IsNullOrWhitespace(p_objAdjustment.Reason.Code))
            {
                p_objDynamicGui.SetToDefaultParent();
                Result += p_objDynamicGui.AddTextTemplate("ttReason", "{0}", 400, true, "BulletImage.gif");
                if (Result.IsSuccess == true)
                {
                    p_objDynamicGui.SetParent("ttReason");
                    Result += p_objDynamicGui.AddLabel("lblReason", ServerApplication.Strings.LoadLocalString("REASONDynamicCaption", this, new string[] { Converter.CastToString(p_objAdjustment.Reason.Code), Converter.CastToString(p_objAdjustment.Reason.Description) }));
                }
            }           

            // Comments
            if (Result.IsSuccess == true && !StringExtensions.IsNullOrWhitespace(p_objAdjustment.Comments.Text))
            {
                p_objDynamicGui.SetToDefaultParent();
                Result += p_objDynamicGui.AddTextTemplate("ttComment", "{0}", 400, true, "BulletImage.gif");
                if (Result.IsSuccess == true)
                {
                    p_objDynamicGui.SetParent("ttComment");
                    // The comment label passes extra arguments that the other labels do not, so
                    // comment text may be rendered differently from the other captions.
                    Result += p_objDynamicGui.AddLabel("lblComment", ServerApplication.Strings.LoadLocalString("COMMENTSDynamicCaption", this, new string[] { Converter.CastToString(p_objAdjustment.Comments.Text) }), "", true);
                }
            }

            // Approved by
            if (Result.IsSuccess)
            {
                // Submitted and pre-approved adjustments that need advanced approval show the
                // approval level they are waiting on. Every other status, and those two without
                // advanced approval, show the status together with who set it and when.
                if (p_objAdjustment.Status == ApprovalStatus.Submitted || p_objAdjustment.Status == ApprovalStatus.PreApproved)
                {
                    if (p_objAdjustment.IsAdvancedApprovalRequired)
                    {
                        p_objDynamicGui.SetToDefaultParent();
                        Result += p_objDynamicGui.AddTextTemplate("ttPendingApprovalBy", "{0}", 500, true, "BulletImage.gif");
                        // The level's description is preferred, and its name is used when the
                        // description is null or whitespace.
                        string approvalLevelDescription = StringExtensions.IsNullOrWhitespace(p_objAdjustment.ApprovalLevel.Description) ? p_objAdjustment.ApprovalLevel.ApprovalLevelName : p_objAdjustment.ApprovalLevel.Description;
                        // SetParent comes before the success check here, unlike the other blocks.
                        // This differs only when AddTextTemplate fails, and then the label is
                        // skipped anyway.
                        p_objDynamicGui.SetParent("ttPendingApprovalBy");
                        
                        if (Result.IsSuccess == true)
                        {
                            Result += p_objDynamicGui.AddLabel("lblPendingApprovalBy", base.LoadLocalString("PendingApprovalByDynamicCaption", new string[] { approvalLevelDescription }));
                        }
                    }
                    else
                    {
                        p_objDynamicGui.SetToDefaultParent();
                        Result += p_objDynamicGui.AddTextTemplate("ttApprovedBy", "{0}", 500, true, "BulletImage.gif");
                        if (Result.IsSuccess == true)
                        {
                            p_objDynamicGui.SetParent("ttApprovedBy");
                            Result += p_objDynamicGui.AddLabel("lblApprovedBy", ServerApplication.Strings.LoadLocalString("APPROVEDBYDynamicCaption", this, new string[] { Converter.CastToString(p_objAdjustment.Status), Converter.CastToString(p_objAdjustment.StatusBy.Name), Converter.CastToString(p_objAdjustment.StatusDateTime) }));
                        }
                    }
                }
                else
                {
                    p_objDynamicGui.SetToDefaultParent();
                    Result += p_objDynamicGui.AddTextTemplate("ttApprovedBy", "{0}", 500, true, "BulletImage.gif");
                    if (Result.IsSuccess == true)
                    {
                        p_objDynamicGui.SetParent("ttApprovedBy");
                        Result += p_objDynamicGui.AddLabel("lblApprovedBy", ServerApplication.Strings.LoadLocalString("APPROVEDBYDynamicCaption", this, new string[] { Converter.CastToString(p_objAdjustment.Status), Converter.CastToString(p_objAdjustment.StatusBy.Name), Converter.CastToString(p_objAdjustment.StatusDateTime) }));
                    }                    
                }
            }
            
            return Result;
        }

        /// <summary>
        /// Get the localized string to show debit/credit for the amount
        /// </summary>
        /// <param name="p_Amount">amount for which we want to find out debit or credit</param>
        /// <returns>Localized debit/credit string</returns>
        private string GetAmountType(decimal p_Amount)
        {
            // Zero counts as a debit, so only amounts below zero get the credit caption. For
            // example, 0.00 and 12.50 show the debit text, and -12.50 shows the credit text.
            return ServerApplication.Strings.LoadLocalString(p_Amount >= 0 ? "DEBITAmountType" : "CREDITAmountType", this);
        }
        
        /// <summary>
        /// Display message to user
        /// </summary>
        /// <param name="sMsgID">message ID</param>
        /// <param name="sExtra">aditional text</param>
        /// <returns>Result object containing the success or failure state of this operation and any diagnostic messages and exceptions encountered</returns>
        private Result DisplayMessage(string sMsgID, string sExtra)
        {
            Result Result = Result.Success;
            string sMessageToDisplay = null;

            if (ServerApplication.Strings != null)
            {
                // The message is shown only when the string loads and is not empty. When
                // ServerApplication.Strings is null, nothing is shown and the result stays
                // successful.
                Result = ServerApplication.Strings.LoadLocalString(ref sMessageToDisplay, this, sMsgID);
            }

            if (Result.IsSuccess == true && sMessageToDisplay != null && sMessageToDisplay.Length > 0)
            {
                if (sExtra != null && sExtra.Length > 0)
                {
                    // sExtra fills the {0} placeholder of the loaded message. With an empty
                    // sExtra, the message is shown unformatted.
                    sMessageToDisplay = String.Format(sMessageToDisplay, sExtra);
                }

                OpenMessageBox(sMessageToDisplay);
            }

            return Result;
        }
        #endregion

        #region constants

        /// <summary>
        /// Struct for grouping the result codes for this component
        /// </summary>
        public struct ResultCodesApplet
        {
            /////////////////////////////
            //// Member variable type codes
            /////////////////////////////

            /// <summary>
            /// Code for NULLComponent warning
            /// </summary>
            public const long NULLComponent = 0L;

            /// <summary>
            /// Code for NOTFOUNDControl warning
            /// </summary>
            public const long NOTFOUNDControl = 1L;

            /// <summary>
            /// Code for NULLObject warning
            /// </summary>
            public const long NULLObject = 2L;
        }

        #endregion
    }
}
