namespace Welririx.Billing
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Globalization;
	using System.Linq;
	using Welririx.Common.Interface;
	using Welririx.Core;
	using Welririx.Core.Data;
	using Welririx.UI.Web.Query;

	/// <summary>
	/// A deposit adjustment and its approval records, loaded by key.
	/// </summary>
	public class DepositAdjustment : IDepositAdjustment
	{
		#region private data
		private const string m_BILLINGProductFamily = "Billing";
		private const string m_ADJUSTMENTEntity = "DepositAdjustment";
		private const string m_APPROVALEntity = "DepositAdjustmentApproval";
		#endregion

		#region properties
		/// <summary>
		/// The key of the adjustment.
		/// </summary>
		public int DepositAdjustmentKey { get; set; }

		/// <summary>
		/// The key the component loads by: DepositAdjustmentKey.
		/// </summary>
		public object Key
		{
			get { return DepositAdjustmentKey; }
			set { DepositAdjustmentKey = Converter.CastToInt(value); }
		}

		/// <summary>
		/// The amount; below zero is a credit.
		/// </summary>
		public decimal Amount { get; private set; }

		/// <summary>
		/// The adjusted account.
		/// </summary>
		public Account Account { get; private set; }

		/// <summary>
		/// The adjustment type.
		/// </summary>
		public CodeValue AdjustmentTypeSetup { get; private set; }

		/// <summary>
		/// The priority.
		/// </summary>
		public CodeValue Priority { get; private set; }

		/// <summary>
		/// Who made the adjustment.
		/// </summary>
		public Person AdjustedBy { get; private set; }

		/// <summary>
		/// When the adjustment was made.
		/// </summary>
		public DateTime AdjustmentDateTime { get; private set; }

		/// <summary>
		/// The reason.
		/// </summary>
		public CodeValue Reason { get; private set; }

		/// <summary>
		/// The comments.
		/// </summary>
		public Comment Comments { get; private set; }

		/// <summary>
		/// The approval state.
		/// </summary>
		public ApprovalStatus Status { get; private set; }

		/// <summary>
		/// Whether the adjustment waits on an approval level.
		/// </summary>
		public bool IsAdvancedApprovalRequired { get; private set; }

		/// <summary>
		/// The approval level the adjustment waits on.
		/// </summary>
		public ApprovalLevel ApprovalLevel { get; private set; }

		/// <summary>
		/// Who set the status.
		/// </summary>
		public Person StatusBy { get; private set; }

		/// <summary>
		/// When the status was set.
		/// </summary>
		public DateTime StatusDateTime { get; private set; }

		/// <summary>
		/// The approval records.
		/// </summary>
		public List<IDepositAdjustmentApproval> DepositAdustmentApprovals { get; private set; }
		#endregion

		#region public methods
		/// <summary>
		/// Loads the adjustment of DepositAdjustmentKey and its approval records.
		/// </summary>
		/// <returns>Result object containing the success or failure state of this operation and any diagnostic messages and exceptions encountered</returns>
		public Result LoadByKey()
		{
			Result Result = Result.Success;

			DataRow[] drAdjustments = SelectByKey(m_ADJUSTMENTEntity);
			if (drAdjustments.Length == 0)
			{
				Result += new Result(this, ResultCodes.NOTFOUNDAdjustment, ResultSeverity.Error, "No deposit adjustment " + DepositAdjustmentKey + " in LoadByKey().");
			}
			else
			{
				DataRow drAdjustment = drAdjustments[0];
				Amount = decimal.Parse(TextOf(drAdjustment, "AMOUNT"), CultureInfo.InvariantCulture);
				Account = new Account { AccountKey = Converter.CastToInt(drAdjustment["ACCOUNTKEY"]) };
				AdjustmentTypeSetup = new CodeValue { Code = TextOf(drAdjustment, "ADJUSTMENTTYPECODE"), Description = TextOf(drAdjustment, "ADJUSTMENTTYPEDESCRIPTION") };
				Priority = new CodeValue { Code = TextOf(drAdjustment, "PRIORITYCODE") };
				AdjustedBy = new Person { Name = TextOf(drAdjustment, "ADJUSTEDBY") };
				AdjustmentDateTime = DateOf(drAdjustment, "ADJUSTMENTDATE");
				Reason = new CodeValue { Code = TextOf(drAdjustment, "REASONCODE"), Description = TextOf(drAdjustment, "REASONDESCRIPTION") };
				Comments = new Comment { Text = TextOf(drAdjustment, "COMMENTS") };
				Status = StatusOf(drAdjustment);
				IsAdvancedApprovalRequired = bool.Parse(TextOf(drAdjustment, "ADVANCEDAPPROVALREQUIRED"));
				ApprovalLevel = new ApprovalLevel { ApprovalLevelName = TextOf(drAdjustment, "APPROVALLEVELNAME"), Description = TextOf(drAdjustment, "APPROVALLEVELDESCRIPTION") };
				StatusBy = new Person { Name = TextOf(drAdjustment, "STATUSBY") };
				StatusDateTime = DateOf(drAdjustment, "STATUSDATE");
				DepositAdustmentApprovals = SelectByKey(m_APPROVALEntity).Select(p_drApproval => (IDepositAdjustmentApproval)new DepositAdjustmentApproval(p_drApproval)).ToList();
			}

			return Result;
		}
		#endregion

		#region private methods
		/// <summary>
		/// The rows of an entity that belong to this adjustment.
		/// </summary>
		private DataRow[] SelectByKey(string p_strEntity)
		{
			DBOperativeCollection dbWhere = new DBOperativeCollection();
			dbWhere.Add(new IDOperativeByCommonID(m_BILLINGProductFamily, p_strEntity + ".DepositAdjustmentKey", ComparisonOperator.Equals, DepositAdjustmentKey));
			return DataStore.Select(p_strEntity, dbWhere);
		}

		/// <summary>
		/// The text of a column; "" when it has no value.
		/// </summary>
		internal static string TextOf(DataRow p_drRow, string p_strColumn)
		{
			return Converter.CastToString(p_drRow[p_strColumn]);
		}

		/// <summary>
		/// The date and time of a column; DateTime.MinValue when it has no value.
		/// </summary>
		internal static DateTime DateOf(DataRow p_drRow, string p_strColumn)
		{
			string strDate = TextOf(p_drRow, p_strColumn);
			return strDate.Length == 0 ? DateTime.MinValue : DateTime.Parse(strDate, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The approval status of a row's STATUS column.
		/// </summary>
		internal static ApprovalStatus StatusOf(DataRow p_drRow)
		{
			return (ApprovalStatus)Enum.Parse(typeof(ApprovalStatus), TextOf(p_drRow, "STATUS"));
		}
		#endregion

		#region constants
		/// <summary>
		/// Struct for grouping the result codes for this component
		/// </summary>
		public struct ResultCodes
		{
			/// <summary>
			/// Code for an adjustment key with no adjustment
			/// </summary>
			public const long NOTFOUNDAdjustment = 0L;
		}
		#endregion
	}
}
