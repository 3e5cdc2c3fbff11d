namespace Welririx.Billing
{
    using System;
    using Welririx.UI.Web.Controls;

    /// <summary>
    /// Code-behind for the AdjustmentInfoviewer UI component
    /// </summary>
    public class DepositAdjustmentInfoviewer : InfoViewerPage
    {
        #region event handlers
        /// <summary>
        /// Page_Load method
        /// </summary>
        /// <param name="sender">Object sending this event</param>
        /// <param name="e">EventArgs object</param>
        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
        }
        #endregion
    }
}
