// Stand-in for the portal's application framework: the applet base classes and what the portal
// gives them (the signed-in user, the strings). It records what an applet asks the portal for
// (windows, children, messages, commands) so that the portal stand-in can show it.
namespace Welririx.UI.Web
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Web;
	using System.Web.Compilation;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Welririx.Core;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web.Events;
	using Welririx.UI.Web.Text;

	/// <summary>
	/// A server-side component of the portal.
	/// </summary>
	public abstract class WebComponent
	{
		/// <summary>
		/// Sets the default values of the component; the portal calls it once the component is created.
		/// </summary>
		protected internal virtual Result SetDefaultValues()
		{
			return Result.Success;
		}

		/// <summary>
		/// Cleans up server-side state at the end of each event.
		/// </summary>
		protected internal virtual void CleanUpStateSettings()
		{
		}
	}

	/// <summary>
	/// A screen controller: holds its view and what it has asked the portal for.
	/// </summary>
	public abstract class Applet : WebComponent
	{
		#region private data
		internal Control m_ctlView;
		internal string m_strWindow;
		internal string m_strChild;
		internal EventDelegate m_edChildClosed;
		internal bool m_bClosed;
		internal readonly List<string> m_lstMessages = new List<string>();
		#endregion

		#region properties
		/// <summary>
		/// The URL of the applet's view.
		/// </summary>
		protected abstract string PageUrl { get; }

		/// <summary>
		/// The virtual path of the web application, such as "/Billing".
		/// </summary>
		protected string PagePath
		{
			get { return HttpRuntime.AppDomainAppVirtualPath; }
		}

		/// <summary>
		/// The signed-in user.
		/// </summary>
		public User CurrentUser { get; internal set; }

		/// <summary>
		/// The business components of the applet.
		/// </summary>
		protected ComponentList CompList { get; } = new ComponentList();

		/// <summary>
		/// The context of the current event.
		/// </summary>
		protected internal ViewContext VContext { get; } = new ViewContext();

		/// <summary>
		/// The client page, which takes commands.
		/// </summary>
		protected internal AppletPage Page { get; } = new AppletPage();
		#endregion

		#region view
		/// <summary>
		/// Runs once the view is loaded.
		/// </summary>
		protected virtual Result InitialLoad()
		{
			return Result.Success;
		}

		/// <summary>
		/// Creates the class of a full name from the web application's assemblies; null when there is none.
		/// </summary>
		protected object NewComponent(string p_strMoniker)
		{
			return Create(p_strMoniker);
		}

		/// <summary>
		/// Creates the class of a full name from the web application's assemblies; null when there is none.
		/// </summary>
		internal static object Create(string p_strMoniker)
		{
			Type tComponent = BuildManager.GetType(p_strMoniker, false);
			return tComponent == null ? null : Activator.CreateInstance(tComponent);
		}

		/// <summary>
		/// The parsed user control at a URL.
		/// </summary>
		internal static Control LoadView(string p_strUrl)
		{
			return new System.Web.UI.Page().LoadControl(p_strUrl);
		}

		/// <summary>
		/// A control and all controls below it, in view order.
		/// </summary>
		internal static IEnumerable<Control> Walk(Control p_ctlRoot)
		{
			return new[] { p_ctlRoot }.Concat(p_ctlRoot.Controls.Cast<Control>().SelectMany(Walk));
		}

		/// <summary>
		/// The control of an exact ID below a root, or null.
		/// </summary>
		internal static Control FindControl(Control p_ctlRoot, string p_strID)
		{
			return p_ctlRoot == null ? null : Walk(p_ctlRoot).FirstOrDefault(p_ctl => p_ctl.ID == p_strID);
		}

		/// <summary>
		/// The control of an exact ID anywhere in the view, or null.
		/// </summary>
		protected Control FindControl(string p_strID)
		{
			return FindControl(m_ctlView, p_strID);
		}

		/// <summary>
		/// The first control of the view whose ID contains p_strID, or null.
		/// </summary>
		private Control FindControlContaining(string p_strID)
		{
			return m_ctlView == null ? null : Walk(m_ctlView).FirstOrDefault(p_ctl => p_ctl.ID != null && p_ctl.ID.Contains(p_strID));
		}

		/// <summary>
		/// The value of the first control whose ID contains p_strID; null when there is none.
		/// </summary>
		protected object GetControlValueContaining(string p_strID)
		{
			return ValueOf(FindControlContaining(p_strID));
		}

		/// <summary>
		/// The value of a control: an EditBox's text, a DropDownBox's selected value, a Grid's
		/// state; null for any other control.
		/// </summary>
		internal static object ValueOf(Control p_ctlValue)
		{
			if (p_ctlValue is TextBox)
			{
				return ((TextBox)p_ctlValue).Text;
			}
			if (p_ctlValue is ListControl)
			{
				return ((ListControl)p_ctlValue).SelectedValue;
			}
			return p_ctlValue is Grid ? ((Grid)p_ctlValue).GridState : null;
		}

		/// <summary>
		/// Sets the text or the selected value of the first control whose ID contains p_strID.
		/// </summary>
		protected internal Result SetControlValueContaining(string p_strID, object p_objValue)
		{
			Control ctlValue = FindControlContaining(p_strID);
			if (ctlValue is TextBox)
			{
				((TextBox)ctlValue).Text = Converter.CastToString(p_objValue);
			}
			else if (ctlValue is ListControl)
			{
				((ListControl)ctlValue).SelectedValue = Converter.CastToString(p_objValue);
			}
			else
			{
				return NotFound(p_strID);
			}
			return Result.Success;
		}

		/// <summary>
		/// Sets a property of the control of an exact ID.
		/// </summary>
		protected Result SetControlAttribute(string p_strID, string p_strProperty, object p_objValue)
		{
			Control ctlTarget = FindControl(p_strID);
			if (ctlTarget == null)
			{
				return NotFound(p_strID);
			}
			ctlTarget.GetType().GetProperty(p_strProperty).SetValue(ctlTarget, p_objValue, null);
			return Result.Success;
		}

		/// <summary>
		/// The error result for a control that is not in the view.
		/// </summary>
		internal Result NotFound(string p_strID)
		{
			return new Result(this, 0, ResultSeverity.Error, "Control " + p_strID + " not found.");
		}
		#endregion

		#region portal requests
		/// <summary>
		/// Opens the window of the page at a URL as the view, then runs InitialLoad.
		/// </summary>
		protected Result OpenWindow(string p_strUrl, int p_iWidth, int p_iHeight)
		{
			m_strWindow = p_strUrl + " " + p_iWidth + "x" + p_iHeight;
			IHttpHandler hPage = (IHttpHandler)BuildManager.CreateInstanceFromVirtualPath(p_strUrl, typeof(System.Web.UI.Page));
			hPage.ProcessRequest(HttpContext.Current);
			m_ctlView = (Control)hPage;
			return InitialLoad();
		}

		/// <summary>
		/// Closes the applet.
		/// </summary>
		protected Result CloseApplet(bool p_bCloseWindow)
		{
			m_bClosed = true;
			return Result.Success;
		}

		/// <summary>
		/// Opens a child applet; p_edOnClose gets the user's pick when it closes.
		/// </summary>
		protected Result CallChildApplet(string p_strMoniker, EventDelegate p_edOnClose, object[] p_objArgs)
		{
			m_strChild = p_strMoniker + " " + string.Join(" ", p_objArgs);
			m_edChildClosed = p_edOnClose;
			return Result.Success;
		}

		/// <summary>
		/// Shows a message to the user.
		/// </summary>
		protected Result OpenMessageBox(string p_strText)
		{
			m_lstMessages.Add(p_strText);
			return Result.Success;
		}

		/// <summary>
		/// The applet's string of an ID.
		/// </summary>
		protected string LoadLocalString(string p_strID)
		{
			return ServerApplication.Strings.LoadLocalString(p_strID, this);
		}

		/// <summary>
		/// The applet's string of an ID, formatted with arguments.
		/// </summary>
		protected string LoadLocalString(string p_strID, string[] p_strArgs)
		{
			return ServerApplication.Strings.LoadLocalString(p_strID, this, p_strArgs);
		}
		#endregion
	}

	/// <summary>
	/// The signed-in user. Stand-in for the sign-in and licence services: access comes from the
	/// ids the portal signed in with, and the licence server always refuses.
	/// </summary>
	public class User
	{
		private readonly long[] m_lAccess;

		/// <summary>
		/// A user holding the given access ids.
		/// </summary>
		internal User(long[] p_lAccess)
		{
			m_lAccess = p_lAccess;
		}

		/// <summary>
		/// Whether the user holds an access id.
		/// </summary>
		public bool HasAccess(long p_lAccessID)
		{
			return m_lAccess.Contains(p_lAccessID);
		}

		/// <summary>
		/// Whether a server licence is purchased: the licence server stand-in always refuses.
		/// </summary>
		public bool HasPurchasedServerLicense(string p_strLicense)
		{
			return false;
		}
	}

	/// <summary>
	/// The context of the current event.
	/// </summary>
	public class ViewContext
	{
		/// <summary>
		/// The ID of the control that raised the event.
		/// </summary>
		public string SourceID { get; set; }
	}

	/// <summary>
	/// The client page of an applet: the commands sent to it.
	/// </summary>
	public class AppletPage
	{
		internal readonly List<CmdSetFocus> m_lstCommands = new List<CmdSetFocus>();

		/// <summary>
		/// Sends a command to the client.
		/// </summary>
		public Result AddCommand(CmdSetFocus p_cmdCommand)
		{
			m_lstCommands.Add(p_cmdCommand);
			return Result.Success;
		}
	}

	/// <summary>
	/// The command that moves the focus to a control.
	/// </summary>
	public class CmdSetFocus
	{
		private readonly string m_strControlID;

		/// <summary>
		/// Focus on the control of this ID.
		/// </summary>
		public CmdSetFocus(string p_strControlID)
		{
			m_strControlID = p_strControlID;
		}

		/// <summary>
		/// "CmdSetFocus" and the control's ID.
		/// </summary>
		public override string ToString()
		{
			return "CmdSetFocus " + m_strControlID;
		}
	}

	/// <summary>
	/// The server application.
	/// </summary>
	public static class ServerApplication
	{
		/// <summary>
		/// The localized strings.
		/// </summary>
		public static LocalStrings Strings { get; } = new LocalStrings();
	}
}

namespace Welririx.UI.Web.Events
{
	using Welririx.Core;

	/// <summary>
	/// A handler of an event, such as a child applet closing.
	/// </summary>
	public delegate Result EventDelegate(params object[] args);
}

namespace Welririx.UI.Web.Text
{
	using System.Resources;
	using Welririx.Core;

	/// <summary>
	/// Localized strings, from the resources named after the class of their source.
	/// </summary>
	public class LocalStrings
	{
		/// <summary>
		/// The string of an ID, or null when missing.
		/// </summary>
		public string LoadLocalString(string p_strID, object p_objSource)
		{
			return new ResourceManager(p_objSource.GetType()).GetString(p_strID);
		}

		/// <summary>
		/// The string of an ID, formatted with arguments.
		/// </summary>
		public string LoadLocalString(string p_strID, object p_objSource, string[] p_strArgs)
		{
			return string.Format(LoadLocalString(p_strID, p_objSource), p_strArgs);
		}

		/// <summary>
		/// Loads the string of an ID into p_strText; an error result when it is missing.
		/// </summary>
		public Result LoadLocalString(ref string p_strText, object p_objSource, string p_strID)
		{
			p_strText = LoadLocalString(p_strID, p_objSource);
			return p_strText != null ? Result.Success : new Result(p_objSource, 0, ResultSeverity.Error, "String " + p_strID + " not found.");
		}
	}
}
