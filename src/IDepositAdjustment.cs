namespace Welririx.Common.Interface
{
	using System;
	using System.Collections.Generic;
	using Welririx.Core.Business;

	/// <summary>
	/// The states of a deposit adjustment and of its approval records.
	/// </summary>
	public enum ApprovalStatus
	{
		Submitted,
		PreApproved,
		Approved,
		Rejected
	}

	/// <summary>
	/// A deposit adjustment, as the info viewer reads it.
	/// </summary>
	public interface IDepositAdjustment : IBusinessComponent
	{
		#region properties
		/// <summary>
		/// The key of the adjustment.
		/// </summary>
		int DepositAdjustmentKey { get; set; }

		/// <summary>
		/// The amount; below zero is a credit.
		/// </summary>
		decimal Amount { get; }

		/// <summary>
		/// The adjusted account.
		/// </summary>
		Account Account { get; }

		/// <summary>
		/// The adjustment type.
		/// </summary>
		CodeValue AdjustmentTypeSetup { get; }

		/// <summary>
		/// The priority.
		/// </summary>
		CodeValue Priority { get; }

		/// <summary>
		/// Who made the adjustment.
		/// </summary>
		Person AdjustedBy { get; }

		/// <summary>
		/// When the adjustment was made.
		/// </summary>
		DateTime AdjustmentDateTime { get; }

		/// <summary>
		/// The reason.
		/// </summary>
		CodeValue Reason { get; }

		/// <summary>
		/// The comments.
		/// </summary>
		Comment Comments { get; }

		/// <summary>
		/// The approval state.
		/// </summary>
		ApprovalStatus Status { get; }

		/// <summary>
		/// Whether the adjustment waits on an approval level.
		/// </summary>
		bool IsAdvancedApprovalRequired { get; }

		/// <summary>
		/// The approval level the adjustment waits on.
		/// </summary>
		ApprovalLevel ApprovalLevel { get; }

		/// <summary>
		/// Who set the status.
		/// </summary>
		Person StatusBy { get; }

		/// <summary>
		/// When the status was set.
		/// </summary>
		DateTime StatusDateTime { get; }

		/// <summary>
		/// The approval records.
		/// </summary>
		List<IDepositAdjustmentApproval> DepositAdustmentApprovals { get; }
		#endregion
	}

	/// <summary>
	/// An approval record of a deposit adjustment.
	/// </summary>
	public interface IDepositAdjustmentApproval
	{
		#region properties
		/// <summary>
		/// The key of the record.
		/// </summary>
		int DepositAdjustmentApprovalKey { get; }

		/// <summary>
		/// The state the record gave.
		/// </summary>
		ApprovalStatus Status { get; }

		/// <summary>
		/// Who approved.
		/// </summary>
		Person ApprovedBy { get; }

		/// <summary>
		/// When it was approved.
		/// </summary>
		DateTime ApprovalDateTime { get; }

		/// <summary>
		/// The approver's comments.
		/// </summary>
		Comment ApprovalComments { get; }

		/// <summary>
		/// Who rejected.
		/// </summary>
		Person RejectedBy { get; }

		/// <summary>
		/// When it was rejected.
		/// </summary>
		DateTime RejectionDateTime { get; }

		/// <summary>
		/// The rejecter's comments.
		/// </summary>
		Comment RejectionComments { get; }

		/// <summary>
		/// Who submitted.
		/// </summary>
		Person SubmittedBy { get; }

		/// <summary>
		/// When it was submitted.
		/// </summary>
		DateTime SubmissionDateTime { get; }

		/// <summary>
		/// The submitter's comments.
		/// </summary>
		Comment SubmissionComments { get; }

		/// <summary>
		/// The approval level of the record.
		/// </summary>
		ApprovalLevel ApprovalLevel { get; }
		#endregion
	}

	/// <summary>
	/// An account, by its key.
	/// </summary>
	public class Account
	{
		/// <summary>
		/// The key of the account.
		/// </summary>
		public int AccountKey { get; set; }
	}

	/// <summary>
	/// A code and its description.
	/// </summary>
	public class CodeValue
	{
		/// <summary>
		/// The code.
		/// </summary>
		public string Code { get; set; }

		/// <summary>
		/// The description.
		/// </summary>
		public string Description { get; set; }
	}

	/// <summary>
	/// A person, by name.
	/// </summary>
	public class Person
	{
		/// <summary>
		/// The name.
		/// </summary>
		public string Name { get; set; }
	}

	/// <summary>
	/// A comment.
	/// </summary>
	public class Comment
	{
		/// <summary>
		/// The text.
		/// </summary>
		public string Text { get; set; }
	}

	/// <summary>
	/// An approval level.
	/// </summary>
	public class ApprovalLevel
	{
		/// <summary>
		/// The name of the level.
		/// </summary>
		public string ApprovalLevelName { get; set; }

		/// <summary>
		/// The description of the level.
		/// </summary>
		public string Description { get; set; }
	}
}
