namespace Welririx.Billing
{
    using System;

    /// <summary>
    /// DepositAdjustmentApprovalHistory UI component.
    /// </summary>
    /// <example>
    /// EXAMPLE_ENTITY_START
    /// Sample file: DepositAdjustmentApprovalHistory.aspx
    /// EXAMPLE_ENTITY_END
    /// 
    /// EXAMPLE_ENTITY_START
    /// Sample file: DepositAdjustmentApprovalHistory.aspx.cs
    /// EXAMPLE_ENTITY_END
    /// </example>
    public class DepositAdjustmentApprovalHistory : System.Web.UI.UserControl
    {
        #region event handlers
        /// <summary>
        /// Page_Load method
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">EventArgs</param>
        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
        }
        #endregion
    }
}
