using System;

namespace LANRITEC.Core.Resources
{
	/// <summary>
	/// Copy, cut and paste of objects that are not workspace nodes (an adapter of those objects).
	/// </summary>
	public interface IClipboardAdapter
	{
		bool CanCopy(object source);

		bool CanCut(object source);

		bool CanPaste(object target);

		void Copy(object source);

		void Cut(object source);

		void Paste(object target);
	}

	/// <summary>
	/// Deletion of objects that are not workspace nodes (an adapter of those objects).
	/// </summary>
	public interface IDeleteAdapter
	{
		bool CanDelete(object target);

		void Delete(object target);
	}
}
