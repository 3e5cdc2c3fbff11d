namespace Welririx.Billing
{
    using System;

    /// <summary>
    /// DepositAdjustmentBlank UI blank component for the DepositAdjustment info viewer.
    /// </summary>
    /// <example>
    /// EXAMPLE_COMPONENT_START
    /// Sample file: DepositAdjustmentBlank.aspx
    /// EXAMPLE_COMPONENT_END
    /// 
    /// EXAMPLE_COMPONENT_START
    /// Sample file: DepositAdjustmentBlank.aspx.cs
    /// EXAMPLE_COMPONENT_END
    /// </example>
    public class DepositAdjustmentBlank : System.Web.UI.UserControl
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
