using System;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// Severity of a status. The values are bits, so that a mask can test several of them at once
	/// (<see cref="IStatus.Matches"/>), and they grow with the gravity of the problem, so that
	/// two severities can be compared with &lt; and &gt;.
	/// </summary>
	/// <remarks>Several names stand for one value; they are the spellings the plug-ins use.</remarks>
	[Flags]
	public enum StatusSeverities
	{
		OK = 0,
		Info = 0x01,
		Warning = 0x02,
		Error = 0x04,
		Cancel = 0x08,
		/// <summary>A status that only carries a message and no level of its own.</summary>
		Unused = 0x10,

		Ok = OK,
		Information = Info,
		INFORMATION = Info,
		WARNING = Warning,
		ERROR = Error,
		StatusError = Error,
		IStatus_ERROR = Error
	}

	/// <summary>
	/// Status codes shared by the plug-ins (passed as the <c>code</c> of a <see cref="Status"/>).
	/// </summary>
	public static class StatusCodes
	{
		public const int OK = 0;
	}

	/// <summary>
	/// Status codes of the platform start.
	/// </summary>
	public static class StatusCode
	{
		public const int OK = 0;
		/// <summary>A problem while the application initializes.</summary>
		public const int Initialization = 1;
	}

	/// <summary>
	/// The outcome of an operation: severity, originating plug-in, code, message, exception and,
	/// for a multi-status, the children.
	/// </summary>
	public interface IStatus
	{
		StatusSeverities Severity { get; }
		string PluginId { get; }
		int Code { get; }
		string Message { get; }
		Exception Exception { get; }
		bool IsOK { get; }
		bool IsMultiStatus { get; }
		IStatus[] Children { get; }
		bool Matches(int severityMask);
	}
}
