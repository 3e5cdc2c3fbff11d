// Stand-in for the portal's application framework: results, conversions and the component list.
namespace Welririx.Core
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// The outcome of an operation: success, or the error messages gathered on the way.
	/// </summary>
	public class Result
	{
		#region private data
		private readonly List<string> m_lstMessages = new List<string>();
		#endregion

		#region constructors
		/// <summary>
		/// A successful result, holding no message.
		/// </summary>
		private Result()
		{
		}

		/// <summary>
		/// A result holding one message.
		/// </summary>
		public Result(object p_objSource, long p_lCode, ResultSeverity p_rsSeverity, string p_strMessage)
		{
			m_lstMessages.Add(p_rsSeverity + " " + p_lCode + " (" + p_objSource.GetType().Name + "): " + p_strMessage);
		}
		#endregion

		#region properties
		/// <summary>
		/// A new, empty result each time.
		/// </summary>
		public static Result Success
		{
			get { return new Result(); }
		}

		/// <summary>
		/// False once any message is an error or critical; every severity is one of the two.
		/// </summary>
		public bool IsSuccess
		{
			get { return m_lstMessages.Count == 0; }
		}
		#endregion

		#region operators
		/// <summary>
		/// A new result holding both sides' messages.
		/// </summary>
		public static Result operator +(Result p_resLeft, Result p_resRight)
		{
			Result Result = new Result();
			Result.m_lstMessages.AddRange(p_resLeft.m_lstMessages);
			Result.m_lstMessages.AddRange(p_resRight.m_lstMessages);
			return Result;
		}

		/// <summary>
		/// "Success", or one line per message.
		/// </summary>
		public override string ToString()
		{
			return IsSuccess ? "Success" : string.Join(Environment.NewLine, m_lstMessages);
		}
		#endregion
	}

	/// <summary>
	/// The severity of a result's message.
	/// </summary>
	public enum ResultSeverity
	{
		Error,
		Critical
	}

	/// <summary>
	/// The values that stand for "no value".
	/// </summary>
	public static class NullDefault
	{
		/// <summary>
		/// The int that stands for no value.
		/// </summary>
		public const int IntDefault = int.MinValue;
	}

	/// <summary>
	/// Conversions that treat null and DBNull as no value.
	/// </summary>
	public static class Converter
	{
		/// <summary>
		/// The text of a value; null and DBNull give "".
		/// </summary>
		public static string CastToString(object p_objValue)
		{
			return (p_objValue == null || p_objValue is DBNull) ? "" : Convert.ToString(p_objValue);
		}

		/// <summary>
		/// The int of a value, or NullDefault.IntDefault for null, DBNull or text that is no int.
		/// </summary>
		public static int CastToInt(object p_objValue)
		{
			int iValue;
			return int.TryParse(CastToString(p_objValue), out iValue) ? iValue : NullDefault.IntDefault;
		}
	}

	/// <summary>
	/// The business components an applet holds, by ID.
	/// </summary>
	public class ComponentList
	{
		private readonly Dictionary<string, object> m_dicComponents = new Dictionary<string, object>();

		/// <summary>
		/// Adds a component under an ID.
		/// </summary>
		public void Add(object p_objComponent, string p_strID)
		{
			m_dicComponents[p_strID] = p_objComponent;
		}

		/// <summary>
		/// The component under an ID, or null when absent.
		/// </summary>
		public object GetByID(string p_strID)
		{
			object objComponent;
			return m_dicComponents.TryGetValue(p_strID, out objComponent) ? objComponent : null;
		}
	}
}

namespace Welririx.Common
{
	/// <summary>
	/// String helpers.
	/// </summary>
	public static class StringExtensions
	{
		/// <summary>
		/// True for null, empty or white space only.
		/// </summary>
		public static bool IsNullOrWhitespace(string p_strValue)
		{
			return string.IsNullOrWhiteSpace(p_strValue);
		}
	}
}

namespace Welririx.Core.Business
{
	using Welririx.Core;

	/// <summary>
	/// A business component that loads itself by its key.
	/// </summary>
	public interface IBusinessComponent
	{
		/// <summary>
		/// The key the component loads by.
		/// </summary>
		object Key { get; set; }

		/// <summary>
		/// Loads the component's data for its key.
		/// </summary>
		Result LoadByKey();
	}
}
