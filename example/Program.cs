namespace Welririx.Billing.Example
{
	using System;
	using System.IO;
	using Welririx.UI.Web;

	/// <summary>
	/// The host's part: opens the portal over src/ and runs the deposit adjustment jobs.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Runs every job, printing the screen after each step.
		/// </summary>
		public static void Main(string[] p_strArgs)
		{
			string strRoot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..");
			Portal portal = Portal.Open(Path.Combine(strRoot, "src"), Path.Combine(strRoot, "example", "deposit-adjustments.xml"), 35664, 35622);

			string strLookup = portal.Start("Welririx.Billing.DepositAdjustmentLookupApplet");
			Step(portal, strLookup, "open the lookup", portal.Raise(strLookup, "", "InitView"));
		}

		/// <summary>
		/// Prints a step's result and the screen after it.
		/// </summary>
		private static void Step(Portal p_portal, string p_strApplet, string p_strStep, string p_strResult)
		{
			Console.WriteLine("== " + p_strStep + ": " + p_strResult);
			Console.WriteLine(p_portal.Show(p_strApplet));
			Console.WriteLine();
		}
	}
}
