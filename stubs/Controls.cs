// Stand-in for the portal's application framework: its web controls, over the real System.Web
// controls.
namespace Welririx.UI.Web.Controls
{
	using System.Collections.Generic;
	using System.Data;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Welririx.Core;
	using Welririx.UI.Web.Query;

	/// <summary>
	/// A text box bound to a common ID.
	/// </summary>
	public class EditBox : TextBox
	{
		/// <summary>
		/// The common ID of the value, such as "DepositAdjustment.Account.Number".
		/// </summary>
		public string Bind { get; set; }

		/// <summary>
		/// How text is formatted.
		/// </summary>
		public enum TextFormats
		{
			CharUpper
		}
	}

	/// <summary>
	/// A drop-down list.
	/// </summary>
	public class DropDownBox : DropDownList
	{
	}

	/// <summary>
	/// A button.
	/// </summary>
	public class Button : System.Web.UI.WebControls.Button
	{
		/// <summary>
		/// Whether the page's controls are validated before the button's handler runs.
		/// </summary>
		public bool ValidatesPageControls { get; set; }
	}

	/// <summary>
	/// A bar of buttons.
	/// </summary>
	public class NavigationBar : Control
	{
	}

	/// <summary>
	/// A titled area of a view.
	/// </summary>
	public class GroupArea : Panel
	{
		/// <summary>
		/// The icon beside the title.
		/// </summary>
		public string IconUrl { get; set; }

		/// <summary>
		/// The title.
		/// </summary>
		public string Title { get; set; }
	}

	/// <summary>
	/// The layout of a search screen: its navigation bar with the search, select and print buttons
	/// above the search areas.
	/// </summary>
	public class SearchGridLayout : Control
	{
		/// <summary>
		/// Creates the navigation bar "SearchDefaultNavBar".
		/// </summary>
		public SearchGridLayout()
		{
			NavigationBar nbDefault = new NavigationBar { ID = "SearchDefaultNavBar" };
			foreach (string strButton in new[] { "SearchSearchButton", "SearchSelectButton", "SearchPrintButton" })
			{
				nbDefault.Controls.Add(new Button { ID = strButton });
			}
			Controls.Add(nbDefault);
		}
	}

	/// <summary>
	/// The data type of a grid column.
	/// </summary>
	public enum DataType
	{
		DataTypeString
	}

	/// <summary>
	/// A grid of rows; its columns come from its GridColumn children.
	/// </summary>
	public class Grid : Control
	{
		/// <summary>
		/// The columns.
		/// </summary>
		public List<GridColumn> Columns { get; } = new List<GridColumn>();

		/// <summary>
		/// The full name of the business component of the rows, such as "Welririx.Billing.DepositAdjustment".
		/// </summary>
		public string Moniker { get; set; }

		/// <summary>
		/// The common ID that links the rows to the shown component.
		/// </summary>
		public string Bind { get; set; }

		/// <summary>
		/// The rows and the selection.
		/// </summary>
		public GridState GridState { get; } = new GridState();

		/// <summary>
		/// The entity of the rows: the last segment of the Moniker.
		/// </summary>
		internal string Entity
		{
			get { return Moniker.Substring(Moniker.LastIndexOf('.') + 1); }
		}

		/// <summary>
		/// Binds the data's default view; false replaces the rows.
		/// </summary>
		public void AddData(DataTable p_dtData, bool p_bAppend)
		{
			GridState.AddData(p_dtData, p_bAppend);
		}

		/// <summary>
		/// Takes the GridColumn children of the markup as columns.
		/// </summary>
		protected override void AddParsedSubObject(object p_objChild)
		{
			if (p_objChild is GridColumn)
			{
				Columns.Add((GridColumn)p_objChild);
			}
			base.AddParsedSubObject(p_objChild);
		}
	}

	/// <summary>
	/// A column of a grid.
	/// </summary>
	public class GridColumn : Control
	{
		/// <summary>
		/// A column set up by markup.
		/// </summary>
		public GridColumn()
		{
		}

		/// <summary>
		/// A column of an ID and a caption.
		/// </summary>
		public GridColumn(string p_strID, string p_strCaption)
		{
			ID = p_strID;
			Caption = p_strCaption;
		}

		/// <summary>
		/// The heading.
		/// </summary>
		public string Caption { get; set; }

		/// <summary>
		/// The data type of the values.
		/// </summary>
		public DataType DataType { get; set; }

		/// <summary>
		/// The text format of the values.
		/// </summary>
		public EditBox.TextFormats Format { get; set; }

		/// <summary>
		/// The tool tip.
		/// </summary>
		public string ToolTip { get; set; }

		/// <summary>
		/// The common ID of the values.
		/// </summary>
		public string Bind { get; set; }

		/// <summary>
		/// The full name of the business component of the values.
		/// </summary>
		public string Moniker { get; set; }

		/// <summary>
		/// The cell of a row: the data column named by the column's ID, else by its Bind's column.
		/// </summary>
		internal string CellOf(DataRow p_drRow)
		{
			string strColumn = p_drRow.Table.Columns.Contains(ID) ? ID : IDOperativeByCommonID.ColumnOf(Bind ?? "");
			return p_drRow.Table.Columns.Contains(strColumn) ? Converter.CastToString(p_drRow[strColumn]) : "";
		}
	}

	/// <summary>
	/// The rows of a grid and the rows the user selected.
	/// </summary>
	public class GridState
	{
		/// <summary>
		/// The rows.
		/// </summary>
		internal DataTable Data { get; private set; } = new DataTable();

		/// <summary>
		/// The selected rows.
		/// </summary>
		public List<GridRow> SelectedRows { get; } = new List<GridRow>();

		/// <summary>
		/// Removes all rows.
		/// </summary>
		public void ClearData()
		{
			Data = new DataTable();
		}

		/// <summary>
		/// Adds the rows of the data's default view, so a sort shows; false replaces the rows.
		/// </summary>
		public void AddData(DataTable p_dtData, bool p_bAppend)
		{
			if (!p_bAppend)
			{
				ClearData();
			}
			Data.Merge(p_dtData.DefaultView.ToTable());
		}
	}

	/// <summary>
	/// A row of a grid: its cells by column.
	/// </summary>
	public class GridRow
	{
		/// <summary>
		/// The cells, by column.
		/// </summary>
		public Dictionary<string, GridCell> Cells { get; } = new Dictionary<string, GridCell>();
	}

	/// <summary>
	/// A cell of a grid.
	/// </summary>
	public class GridCell
	{
		/// <summary>
		/// The value.
		/// </summary>
		public object Value { get; set; }
	}

	/// <summary>
	/// Builds controls in code under a parent.
	/// </summary>
	public class DynamicGUI
	{
		#region private data
		private readonly Control m_ctlDefaultParent;
		private Control m_ctlParent;
		#endregion

		/// <summary>
		/// Builds under p_ctlParent.
		/// </summary>
		public DynamicGUI(Control p_ctlParent)
		{
			m_ctlDefaultParent = m_ctlParent = p_ctlParent;
		}

		/// <summary>
		/// Builds under the default parent again.
		/// </summary>
		public void SetToDefaultParent()
		{
			m_ctlParent = m_ctlDefaultParent;
		}

		/// <summary>
		/// Builds under the control of an ID below the default parent.
		/// </summary>
		public void SetParent(string p_strID)
		{
			m_ctlParent = Applet.FindControl(m_ctlDefaultParent, p_strID);
		}

		/// <summary>
		/// Adds a container of a width.
		/// </summary>
		public Result AddTextTemplate(string p_strID, string p_strFormat, int p_iWidth, bool p_bShowImage, string p_strImage)
		{
			m_ctlParent.Controls.Add(new Panel { ID = p_strID, Width = Unit.Pixel(p_iWidth) });
			return Result.Success;
		}

		/// <summary>
		/// Adds a label.
		/// </summary>
		public Result AddLabel(string p_strID, string p_strText, string p_strCssClass = "", bool p_bWrap = false)
		{
			m_ctlParent.Controls.Add(new Label { ID = p_strID, Text = p_strText, CssClass = p_strCssClass });
			return Result.Success;
		}
	}

	/// <summary>
	/// The page of an info viewer.
	/// </summary>
	public class InfoViewerPage : System.Web.UI.Page
	{
	}
}
