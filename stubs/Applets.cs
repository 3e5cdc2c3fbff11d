// Stand-in for the portal's application framework: the search and info viewer applets.
namespace Welririx.Search
{
	using System.Linq;
	using Welririx.Core;
	using Welririx.Core.Data;
	using Welririx.Core.Data.Paging;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web.Query;

	/// <summary>
	/// An applet with search boxes and a results grid.
	/// </summary>
	public abstract class SearchApplet : Applet
	{
		/// <summary>
		/// Opens the applet's view.
		/// </summary>
		public virtual Result InitView()
		{
			return InitView(false, PageUrl);
		}

		/// <summary>
		/// Loads the user control at a URL as the view, then runs InitialLoad.
		/// </summary>
		public Result InitView(bool p_bPopup, string p_strUrl)
		{
			m_ctlView = LoadView(p_strUrl);
			return InitialLoad();
		}

		/// <summary>
		/// The search button's handler.
		/// </summary>
		public Result Search()
		{
			return PerformSearch(new DBOperativeCollection(), false);
		}

		/// <summary>
		/// Adds a condition for every visible search box that has text and a Bind, selects the
		/// results grid's entity and loads the rows.
		/// </summary>
		protected virtual Result PerformSearch(DBOperativeCollection p_dbWhere, bool p_bSubstitute)
		{
			foreach (EditBox ebSearch in Walk(m_ctlView).OfType<EditBox>().Where(p_eb => p_eb.Visible && p_eb.Text.Length > 0 && p_eb.Bind != null))
			{
				p_dbWhere.Add(new IDOperativeByCommonID("", ebSearch.Bind, ComparisonOperator.Equals, ebSearch.Text));
			}
			Grid gdResults = Walk(m_ctlView).OfType<Grid>().First();
			return LoadGridData(new DataTablePager(DataStore.Select(gdResults.Entity, p_dbWhere)), gdResults.GridState);
		}

		/// <summary>
		/// Binds the rows to the results grid.
		/// </summary>
		protected virtual Result LoadGridData(DataTablePager p_dtData, GridState p_gsResults)
		{
			p_gsResults.AddData(p_dtData, false);
			return Result.Success;
		}
	}
}

namespace Welririx.UI.Web
{
	using System.Linq;
	using System.Web.UI;
	using Welririx.Core;
	using Welririx.Core.Business;
	using Welririx.Core.Data;
	using Welririx.Core.Data.Paging;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web.Query;

	/// <summary>
	/// An applet that shows one business component at a time and steps between them.
	/// </summary>
	public abstract class InfoViewerApplet : Applet
	{
		#region private data
		private object m_objKey;
		private string m_strComponentID;
		#endregion

		/// <summary>
		/// Remembers the shown key and the ID of the component that shows it.
		/// </summary>
		protected Result InitInfoViewer(int p_iKey, string p_strComponentID)
		{
			m_objKey = p_iKey;
			m_strComponentID = p_strComponentID;
			return Result.Success;
		}

		/// <summary>
		/// Moves the component to the next key.
		/// </summary>
		public virtual Result InfoNextButtonClicked(object p_objKey, bool p_bWindowClosed)
		{
			return MoveTo(p_objKey);
		}

		/// <summary>
		/// Moves the component to the previous key.
		/// </summary>
		public virtual Result InfoPreviousButtonClicked(object p_objKey, bool p_bWindowClosed)
		{
			return MoveTo(p_objKey);
		}

		/// <summary>
		/// Sets the remembered component's key and loads it.
		/// </summary>
		private Result MoveTo(object p_objKey)
		{
			m_objKey = p_objKey;
			IBusinessComponent bcShown = (IBusinessComponent)CompList.GetByID(m_strComponentID);
			bcShown.Key = p_objKey;
			return bcShown.LoadByKey();
		}

		/// <summary>
		/// Replaces the content of a container with the user control at a URL.
		/// </summary>
		protected Result SwapView(string p_strContainerID, string p_strUrl)
		{
			return Replace(FindControl(p_strContainerID), p_strContainerID, p_strUrl);
		}

		/// <summary>
		/// Replaces the content of a tab of the tab strip p_strSourceID with the user control at a
		/// URL; a grid there with a Moniker and a Bind gets its entity's rows for the shown key.
		/// </summary>
		protected Result FillTab(string p_strSourceID, string p_strTabID, string p_strUrl)
		{
			Control ctlTab = FindControl(FindControl(p_strSourceID), p_strTabID);
			Result Result = Replace(ctlTab, p_strTabID, p_strUrl);
			Grid gdTab = Result.IsSuccess ? Walk(ctlTab).OfType<Grid>().FirstOrDefault(p_gd => p_gd.Moniker != null && p_gd.Bind != null) : null;
			if (gdTab != null)
			{
				DBOperativeCollection dbWhere = new DBOperativeCollection();
				dbWhere.Add(new IDOperativeByCommonID("", gdTab.Bind, ComparisonOperator.Equals, m_objKey));
				gdTab.AddData(new DataTablePager(DataStore.Select(gdTab.Entity, dbWhere)), false);
			}
			return Result;
		}

		/// <summary>
		/// Replaces a container's content with the user control at a URL; an error result when
		/// there is no container.
		/// </summary>
		private Result Replace(Control p_ctlContainer, string p_strID, string p_strUrl)
		{
			if (p_ctlContainer == null)
			{
				return NotFound(p_strID);
			}
			p_ctlContainer.Controls.Clear();
			p_ctlContainer.Controls.Add(LoadView(p_strUrl));
			return Result.Success;
		}
	}
}
