// Mono's ASP.NET fails when two views compile at once, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Welririx.Billing.Tests
{
	using System;
	using System.IO;
	using System.Linq;
	using Welririx.UI.Web;

	/// <summary>
	/// Opens the portal stand-in over src/ with the sample data, as the example does.
	/// </summary>
	public static class Portals
	{
		/// <summary>
		/// Access to the deposit adjustment lookup.
		/// </summary>
		public const long LookupAccess = 35664;

		/// <summary>
		/// Access to the deposit adjustment info viewer.
		/// </summary>
		public const long InfoAccess = 35622;

		private static readonly Lazy<Portal> m_portalFull = new Lazy<Portal>(() => Open(LookupAccess, InfoAccess));

		/// <summary>
		/// The portal of a user who holds both accesses.
		/// </summary>
		public static Portal Full
		{
			get { return m_portalFull.Value; }
		}

		/// <summary>
		/// A portal of a user who holds the given accesses.
		/// </summary>
		public static Portal Open(params long[] p_lAccess)
		{
			string strRoot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..");
			return Portal.Open(Path.Combine(strRoot, "src"), Path.Combine(strRoot, "example", "deposit-adjustments.xml"), p_lAccess);
		}

		/// <summary>
		/// The lines of an applet's screen.
		/// </summary>
		public static string[] Screen(this Portal p_portal, string p_strApplet)
		{
			return p_portal.Show(p_strApplet).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// The rows of a grid on an applet's screen, trimmed.
		/// </summary>
		public static string[] Rows(this Portal p_portal, string p_strApplet, string p_strGridID)
		{
			return p_portal.Screen(p_strApplet).SkipWhile(p_strLine => !p_strLine.StartsWith(p_strGridID + ":")).Skip(1)
				.TakeWhile(p_strLine => p_strLine.StartsWith("  ")).Select(p_strLine => p_strLine.Trim()).ToArray();
		}
	}
}
