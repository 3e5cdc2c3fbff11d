namespace Welririx.Billing
{
	/// <summary>
	/// The categories of line item setups.
	/// </summary>
	public static class LineItemSetupTypeIndicator
	{
		/// <summary>
		/// The category of adjustment line items.
		/// </summary>
		public const string CATEGORY_TYPE_ADJUSTMENT = "ADJUSTMENT";
	}
}
