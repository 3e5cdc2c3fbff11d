namespace Welririx.Billing
{
	using System;
	using System.Data;
	using Welririx.Common.Interface;
	using Welririx.Core;

	/// <summary>
	/// An approval record of a deposit adjustment.
	/// </summary>
	public class DepositAdjustmentApproval : IDepositAdjustmentApproval
	{
		#region constructor
		/// <summary>
		/// The record of a row of DepositAdjustmentApproval.
		/// </summary>
		/// <param name="p_drApproval">the row</param>
		public DepositAdjustmentApproval(DataRow p_drApproval)
		{
			DepositAdjustmentApprovalKey = Converter.CastToInt(p_drApproval["DEPOSITADJUSTMENTAPPROVALKEY"]);
			Status = DepositAdjustment.StatusOf(p_drApproval);
			ApprovedBy = new Person { Name = DepositAdjustment.TextOf(p_drApproval, "APPROVEDBY") };
			ApprovalDateTime = DepositAdjustment.DateOf(p_drApproval, "APPROVALDATE");
			ApprovalComments = new Comment { Text = DepositAdjustment.TextOf(p_drApproval, "APPROVALCOMMENTS") };
			RejectedBy = new Person { Name = DepositAdjustment.TextOf(p_drApproval, "REJECTEDBY") };
			RejectionDateTime = DepositAdjustment.DateOf(p_drApproval, "REJECTIONDATE");
			RejectionComments = new Comment { Text = DepositAdjustment.TextOf(p_drApproval, "REJECTIONCOMMENTS") };
			SubmittedBy = new Person { Name = DepositAdjustment.TextOf(p_drApproval, "SUBMITTEDBY") };
			SubmissionDateTime = DepositAdjustment.DateOf(p_drApproval, "SUBMISSIONDATE");
			SubmissionComments = new Comment { Text = DepositAdjustment.TextOf(p_drApproval, "SUBMISSIONCOMMENTS") };
			ApprovalLevel = new ApprovalLevel { ApprovalLevelName = DepositAdjustment.TextOf(p_drApproval, "APPROVALLEVELNAME") };
		}
		#endregion

		#region properties
		/// <summary>
		/// The key of the record.
		/// </summary>
		public int DepositAdjustmentApprovalKey { get; private set; }

		/// <summary>
		/// The state the record gave.
		/// </summary>
		public ApprovalStatus Status { get; private set; }

		/// <summary>
		/// Who approved.
		/// </summary>
		public Person ApprovedBy { get; private set; }

		/// <summary>
		/// When it was approved.
		/// </summary>
		public DateTime ApprovalDateTime { get; private set; }

		/// <summary>
		/// The approver's comments.
		/// </summary>
		public Comment ApprovalComments { get; private set; }

		/// <summary>
		/// Who rejected.
		/// </summary>
		public Person RejectedBy { get; private set; }

		/// <summary>
		/// When it was rejected.
		/// </summary>
		public DateTime RejectionDateTime { get; private set; }

		/// <summary>
		/// The rejecter's comments.
		/// </summary>
		public Comment RejectionComments { get; private set; }

		/// <summary>
		/// Who submitted.
		/// </summary>
		public Person SubmittedBy { get; private set; }

		/// <summary>
		/// When it was submitted.
		/// </summary>
		public DateTime SubmissionDateTime { get; private set; }

		/// <summary>
		/// The submitter's comments.
		/// </summary>
		public Comment SubmissionComments { get; private set; }

		/// <summary>
		/// The approval level of the record.
		/// </summary>
		public ApprovalLevel ApprovalLevel { get; private set; }
		#endregion
	}
}
