// Stand-in for the product's portal, the host program that runs the applets: it hosts the web
// folder in ASP.NET, signs a user in, raises the user's events and shows each applet's screen as
// text. The example and the tests call it across the ASP.NET application domain's boundary.
namespace Welririx.UI.Web
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Web;
	using System.Web.Hosting;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Welririx.Core;
	using Welririx.Core.Data;
	using Welririx.UI.Web.Controls;

	/// <summary>
	/// The portal: applets by handle, for one signed-in user.
	/// </summary>
	public class Portal : MarshalByRefObject
	{
		#region private data
		private readonly Dictionary<string, Applet> m_dicApplets = new Dictionary<string, Applet>();
		private User m_usrSignedIn;
		#endregion

		#region opening
		/// <summary>
		/// Hosts the web folder at "/Billing", loads the data and signs in a user with the access ids.
		/// </summary>
		public static Portal Open(string p_strWebFolder, string p_strDataFile, params long[] p_lAccess)
		{
			Portal portal = (Portal)ApplicationHost.CreateApplicationHost(typeof(Portal), "/Billing", Path.GetFullPath(p_strWebFolder));
			portal.SignIn(Path.GetFullPath(p_strDataFile), p_lAccess);
			return portal;
		}

		/// <summary>
		/// Loads the data and signs in a user, inside the ASP.NET domain.
		/// </summary>
		public void SignIn(string p_strDataFile, long[] p_lAccess)
		{
			DataStore.Load(p_strDataFile);
			m_usrSignedIn = new User(p_lAccess);
		}

		/// <summary>
		/// The portal lives as long as its domain.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}
		#endregion

		#region user actions
		/// <summary>
		/// Creates the applet of a full name and sets its default values; returns its handle.
		/// </summary>
		public string Start(string p_strMoniker)
		{
			return Run(null, p_apNone =>
			{
				Applet apStarted = (Applet)Applet.Create(p_strMoniker);
				apStarted.CurrentUser = m_usrSignedIn;
				string strHandle = p_strMoniker + "#" + (m_dicApplets.Count + 1);
				m_dicApplets.Add(strHandle, apStarted);
				Result Result = apStarted.SetDefaultValues();
				return Result.IsSuccess ? strHandle : Result.ToString();
			});
		}

		/// <summary>
		/// Raises an event: the control p_strSourceID calls the applet's public method p_strHandler.
		/// </summary>
		public string Raise(string p_strApplet, string p_strSourceID, string p_strHandler, params object[] p_objArgs)
		{
			return Run(p_strApplet, p_apTarget =>
			{
				p_apTarget.VContext.SourceID = p_strSourceID;
				MethodInfo miHandler = p_apTarget.GetType().GetMethods().First(p_mi => p_mi.Name == p_strHandler && p_mi.GetParameters().Length == p_objArgs.Length);
				ParameterInfo[] piParams = miHandler.GetParameters();
				object[] objValues = piParams.Length == 1 && piParams[0].IsDefined(typeof(ParamArrayAttribute), false)
					? new object[] { p_objArgs }
					: p_objArgs.Select((p_objArg, p_iIndex) => Convert.ChangeType(p_objArg, piParams[p_iIndex].ParameterType)).ToArray();
				Result Result = (Result)miHandler.Invoke(p_apTarget, objValues);
				p_apTarget.CleanUpStateSettings();
				return Result;
			});
		}

		/// <summary>
		/// The user types or picks a value in a control.
		/// </summary>
		public string SetValue(string p_strApplet, string p_strControlID, string p_strValue)
		{
			return Run(p_strApplet, p_apTarget => p_apTarget.SetControlValueContaining(p_strControlID, p_strValue));
		}

		/// <summary>
		/// The user picks the row of the open child applet whose cell p_strColumn holds p_objValue;
		/// a null value cancels the child.
		/// </summary>
		public string CloseChild(string p_strApplet, string p_strColumn, object p_objValue)
		{
			return Run(p_strApplet, p_apTarget =>
			{
				Events.EventDelegate edOnClose = p_apTarget.m_edChildClosed;
				p_apTarget.m_strChild = null;
				p_apTarget.m_edChildClosed = null;
				if (edOnClose == null)
				{
					return Result.Success;
				}
				if (p_objValue == null)
				{
					return edOnClose();
				}
				GridRow grPicked = new GridRow();
				grPicked.Cells[p_strColumn] = new GridCell { Value = p_objValue };
				GridState gsPicked = new GridState();
				gsPicked.SelectedRows.Add(grPicked);
				return edOnClose(gsPicked);
			});
		}
		#endregion

		#region showing
		/// <summary>
		/// The applet's screen as text, one line each, in view order.
		/// </summary>
		public string Show(string p_strApplet)
		{
			return Run(p_strApplet, p_apTarget =>
			{
				List<string> lstLines = new List<string>();
				if (p_apTarget.m_strWindow != null)
				{
					lstLines.Add("window: " + p_apTarget.m_strWindow);
				}
				if (p_apTarget.m_ctlView != null)
				{
					lstLines.AddRange(Applet.Walk(p_apTarget.m_ctlView).Where(p_ctl => p_ctl.ID != null && p_ctl.Visible).SelectMany(LinesOf));
				}
				lstLines.AddRange(p_apTarget.m_lstMessages.Select(p_strMessage => "message: " + p_strMessage));
				lstLines.AddRange(p_apTarget.Page.m_lstCommands.Select(p_cmd => "command: " + p_cmd));
				if (p_apTarget.m_strChild != null)
				{
					lstLines.Add("child: " + p_apTarget.m_strChild);
				}
				if (p_apTarget.m_bClosed)
				{
					lstLines.Add("closed");
				}
				return string.Join(Environment.NewLine, lstLines);
			});
		}

		/// <summary>
		/// The lines of a control on the screen; none for a control that shows no value.
		/// </summary>
		private static IEnumerable<string> LinesOf(Control p_ctlShown)
		{
			string strLine = p_ctlShown.ID + ": ";
			object objValue = Applet.ValueOf(p_ctlShown);
			if (objValue is string)
			{
				return new[] { strLine + objValue };
			}
			if (p_ctlShown is GroupArea)
			{
				return new[] { strLine + ((GroupArea)p_ctlShown).Title };
			}
			if (p_ctlShown is Label)
			{
				return new[] { strLine + ((Label)p_ctlShown).Text };
			}
			if (p_ctlShown is System.Web.UI.WebControls.Button)
			{
				return new[] { p_ctlShown.ID };
			}
			Grid gdShown = p_ctlShown as Grid;
			if (gdShown == null)
			{
				return new string[0];
			}
			return new[] { strLine + string.Join(" | ", gdShown.Columns.Select(p_gc => p_gc.Caption)) }
				.Concat(gdShown.GridState.Data.Rows.Cast<System.Data.DataRow>().Select(p_drRow => "  " + string.Join(" | ", gdShown.Columns.Select(p_gc => p_gc.CellOf(p_drRow)))));
		}
		#endregion

		#region calls
		/// <summary>
		/// Runs a call on an applet inside a request; an exception comes back as its text, since
		/// exceptions do not cross the domain boundary well.
		/// </summary>
		private string Run(string p_strApplet, Func<Applet, object> p_fnCall)
		{
			try
			{
				HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", TextWriter.Null));
				return Convert.ToString(p_fnCall(p_strApplet == null ? null : m_dicApplets[p_strApplet]));
			}
			catch (Exception ex)
			{
				return "exception: " + (ex.InnerException ?? ex);
			}
		}
		#endregion
	}
}
