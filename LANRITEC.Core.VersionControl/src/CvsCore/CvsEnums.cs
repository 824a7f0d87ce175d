namespace LANRITEC.Core.VersionControl.CvsCore
{
	/// <summary>
	/// What the cvs client did to a file, from the letter before its name ("U file"). The parser
	/// names the letters; the update action reads the same values under its own names.
	/// </summary>
	public enum CvsActionType
	{
		Modified,
		Added,
		Conflict,
		Updated,
		Patched,
		Removed,
		Unknown,

		/// <summary>Scheduled for addition ("A").</summary>
		Add = Added,
		/// <summary>Merged into a locally modified file ("M").</summary>
		Merge = Modified,
		/// <summary>Scheduled for removal ("R").</summary>
		Remove = Removed,
		/// <summary>Nothing was done ("?" and unknown letters).</summary>
		Empty = Unknown,
		/// <summary>Updated with conflicts that need the user ("C").</summary>
		Update = Conflict
	}

	/// <summary>
	/// A message of the cvs client about a file during an update. The parser names the messages;
	/// the update action reads the same values under the names of what it does with them.
	/// </summary>
	public enum CvsUpdateResultType
	{
		FileDeleted,
		FileMerge,
		DirectoryNotEmpty,
		FileInTheWay,
		FileDeleteConflict,
		FileNotPertinent,
		DirectoryDeleted,
		FileNonMergeable,
		NewFile,

		/// <summary>The file is no longer in the repository: its entry goes.</summary>
		Removed = FileDeleted,
		/// <summary>The file is not (any longer) pertinent: its entry goes.</summary>
		NonExistentRemoved = FileNotPertinent,
		/// <summary>A folder removed from the repository still holds files: it leaves version control.</summary>
		DisconnectUnknownFile = DirectoryNotEmpty,
		/// <summary>A file that is not under version control is in the way of one from the repository.</summary>
		UnknownDelete = FileInTheWay,
		/// <summary>Changes of the repository were merged into the file with conflicts.</summary>
		Modified = FileMerge
	}

	/// <summary>
	/// What a commit did to a file.
	/// </summary>
	public enum CvsCommitActionType
	{
		Added,
		Modified,
		Deleted,

		AddFile = Added,
		CommitFile = Modified,
		RemoveFile = Deleted
	}

	/// <summary>
	/// A file that a commit left alone or warned about.
	/// </summary>
	public enum CvsCommitResultType
	{
		FileConflictIndicators,
		FileConflict,

		/// <summary>The file had a conflict and was not changed since.</summary>
		Conflict = FileConflict,
		/// <summary>The file still holds conflict markers.</summary>
		NeedsMerge = FileConflictIndicators
	}

	/// <summary>
	/// The status of a file in a working folder, in the order of the texts in CvsFile.
	/// </summary>
	public enum CvsFileStatus
	{
		LocallyModified,
		UpToDate,
		LocallyAdded,
		LocallyRemoved,
		HadConflictsOnMerge,
		UnresolvedConflict,
		NeedsCheckout,
		NeedsUpdate,
		NeedsPatch,
		NeedsMerge,
		Unknown,
		NotApplicable
	}
}
