namespace Welririx.Billing
{
    using System;

    /// <summary>
    /// DepositAdjustmentInformation UI blank component for the DepositAdjustment info viewer.
    /// </summary>
    /// <example>
    /// EXAMPLE_COMPONENT_START
    /// Sample file: DepositAdjustmentInformation.aspx
    /// EXAMPLE_COMPONENT_END
    /// 
    /// EXAMPLE_COMPONENT_START
    /// Sample file: DepositAdjustmentInformation.aspx.cs
    /// EXAMPLE_COMPONENT_END
    /// </example>
    public class DepositAdjustmentInformation : System.Web.UI.UserControl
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
