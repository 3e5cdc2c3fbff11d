// Stand-in for the portal's application framework: the data store, an ADO.NET DataSet read from
// an XML file. A common ID "Entity.A.B" names table Entity, column AB (upper-cased).
namespace Welririx.Core.Data
{
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using Welririx.UI.Web.Query;

	/// <summary>
	/// The data of the signed-in portal, one table per entity.
	/// </summary>
	public static class DataStore
	{
		private static DataSet m_dsData = new DataSet();

		/// <summary>
		/// Reads the data from an XML file; the schema is inferred, so every value is text.
		/// </summary>
		public static void Load(string p_strXmlFile)
		{
			m_dsData = new DataSet();
			m_dsData.ReadXml(p_strXmlFile, XmlReadMode.InferSchema);
		}

		/// <summary>
		/// The rows of an entity that meet all the conditions; a missing table gives no rows.
		/// </summary>
		public static DataRow[] Select(string p_strEntity, DBOperativeCollection p_dbWhere)
		{
			DataTable dtEntity = m_dsData.Tables[p_strEntity];
			return dtEntity == null ? new DataRow[0] : dtEntity.Select(string.Join(" AND ", p_dbWhere.Select(p_dbOperative => p_dbOperative.Filter)));
		}
	}

	/// <summary>
	/// How a condition compares its column with its value.
	/// </summary>
	public enum ComparisonOperator
	{
		Equals
	}

	/// <summary>
	/// The conditions of a select, all of which must hold.
	/// </summary>
	public class DBOperativeCollection : List<IDOperativeByCommonID>
	{
	}
}

namespace Welririx.Core.Data.Paging
{
	using System.Data;

	/// <summary>
	/// The page of search results.
	/// </summary>
	public class DataTablePager : DataTable
	{
		/// <summary>
		/// A page holding copies of the given rows.
		/// </summary>
		public DataTablePager(DataRow[] p_drRows)
		{
			foreach (DataRow drRow in p_drRows)
			{
				if (Columns.Count == 0)
				{
					Merge(drRow.Table.Clone());
				}
				ImportRow(drRow);
			}
		}
	}
}

namespace Welririx.UI.Web.Query
{
	using System;
	using System.Globalization;
	using System.Linq;
	using Welririx.Core.Data;

	/// <summary>
	/// One condition on the column that a common ID names.
	/// </summary>
	public class IDOperativeByCommonID
	{
		private readonly string m_strFilter;

		/// <summary>
		/// The condition "column of p_strCommonID equals p_objValue"; Equals is the one operator.
		/// </summary>
		public IDOperativeByCommonID(string p_strProductFamily, string p_strCommonID, ComparisonOperator p_coOperator, object p_objValue)
		{
			m_strFilter = "[" + ColumnOf(p_strCommonID) + "] = '" + Convert.ToString(p_objValue, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
		}

		/// <summary>
		/// The condition as a DataTable.Select filter, its value a quoted, escaped literal.
		/// </summary>
		internal string Filter
		{
			get { return m_strFilter; }
		}

		/// <summary>
		/// The column a common ID names: its segments after the entity, joined and upper-cased.
		/// </summary>
		internal static string ColumnOf(string p_strCommonID)
		{
			return string.Concat(p_strCommonID.Split('.').Skip(1)).ToUpperInvariant();
		}
	}
}
