namespace Welririx.Billing
{
    using System;
    using Welririx.UI.Web.Controls;

    /// <summary>
    /// An object encapsulating the html-based UI for an Adjustment Search Page
    /// </summary>
    public class DepositAdjustmentLookup : System.Web.UI.UserControl
    {
        #region Custom Form Controls

        /// <summary>
        /// control for the GroupArea searchGridLayout for rendering search results
        /// </summary>
        protected SearchGridLayout sglContainer;

        /// <summary>
        /// control that specifies the area of the UI designated for the search
        /// </summary>
        protected GroupArea gaLookup;

        /// <summary>
        /// UI control for the Account field
        /// </summary>
        protected EditBox ebAccount;

        /// <summary>
        /// UI control for the Reason field
        /// </summary>
        protected EditBox ebReason;

        /// <summary>
        /// UI control for the Adjustment Type field
        /// </summary>
        protected EditBox ebAdjustmentType;

        /// <summary>
        /// UI control for the Adjustment Date field
        /// </summary>
        protected EditBox ebAdjustmentDate;
        
        /// <summary>
        /// UI control for the Adjustment Status field
        /// </summary>
        protected DropDownBox ddAdjustmentStatus;

        /// <summary>
        /// control for the GroupArea for rendering adjustment search results
        /// </summary>
        protected GroupArea gaAdjustmentResults;

        /// <summary>
        /// Grid control for rendering the adjustment search results
        /// </summary>
        protected Grid gdAdjustmentResults;

        /// <summary>
        /// Id column for rendering the adjustment search results
        /// </summary>
        protected GridColumn gcAdjustmentKey;

        /// <summary>
        /// column for rendering the adjustment date in the search results
        /// </summary>
        protected GridColumn gcAdjustedDate;

        /// <summary>
        /// column for rendering the status in the search results
        /// </summary>
        protected GridColumn gcAdjustmentStatus;

        /// <summary>
        /// column for rendering the amount in the search results
        /// </summary>
        protected GridColumn gcAmount;

        /// <summary>
        /// column for rendering the reason in the search results
        /// </summary>
        protected GridColumn gcReason;

        /// <summary>
        /// column for rendering the account in the search results
        /// </summary>
        protected GridColumn gcAccount;
        #endregion

        #region Methods

        #region Event Handlers

        /// <summary>
        /// Page_Load method
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">EventArgs</param>
        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
        }
        #endregion

        #endregion
    }
}
