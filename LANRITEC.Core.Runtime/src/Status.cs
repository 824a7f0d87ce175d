using System;
using System.Reflection;
using System.Text;

namespace LANRITEC.Core.Runtime
{
	/// <summary>
	/// A concrete status implementation, suitable either for instantiating
	/// or subclassing.
	/// </summary>

	public class Status : IStatus {
		/** The status severity.
		* @see IStatus#Severity
		*/
		private StatusSeverities severity;

		/** 
		* The unique identifier.
		* @see IStatus#PluginId
		**/
		private string pluginId;

		/**
		* The status code.
		* @see IStatus#Code
		*/
		private int code;

		/**
		* The message, localized to the current locale.
		* @see IStatus#Message
		*/
		private string message;

		/**
		* The exception, or <code>null</code> if none.
		* @see IStatus#Exception
		*/
		private Exception exception;

		/** The OK status instance.
		*/
		public static readonly IStatus OK = new Status(StatusSeverities.OK, null, 0, null, null);
		
		/** The Cancel status instance.
		*/
		public static readonly IStatus Cancel = new Status(StatusSeverities.Cancel, null, 1, null, null);

		/**
		 * Alias for "ok" singleton.
		 * Included for backwards compatibility: {@link #OK} is now preferred.
		 */
		static public readonly IStatus OK_STATUS = OK;
		
		/**
		 * Alias for the  "cancel" singleton.
		 * Included for backwards compatibility: {@link #Cancel} is now preferred.
		 */
		static public readonly IStatus CANCEL_STATUS = Cancel;
 
		/**
		 * Empty list of { IStatus }, returned as the children of a single-status object.
		 */
		protected static IStatus[] theEmptyStatusArray = new IStatus[0];
		/**
		 * Creates a new status object.  The created status will
		 * not be a multi-status, and will have no children.
		 *
		 * @param severity the severity; one of
		 * <code>OK</code>, <code>ERROR</code>, <code>INFO</code>,
		 * <code>WARNING</code>, or <code>Cancel</code>.
		 * @param pluginId the unique identifier of the relevant plug-in
		 * @param code the plug-in-specific status code, or <code>OK</code>
		 * @param message a human-readable message, localized to the
		 * current locale
		 * @param exception a low-level exception, or <code>null</code> if not
		 *    applicable
		 */
		public Status( StatusSeverities severity, string pluginId, int code, string message, Exception exception )
		{
			// These assignments go through the virtual properties, so a subclass override runs
			// here, before the subclass constructor body has set any of its own state.
			Severity = severity;
			PluginId = pluginId;
			Code = code;
			Message = message;
			Exception = exception;
		}
		public virtual StatusSeverities Severity
		{
			get
			{
				return severity;
			}
			set
			{
				// The setters are public, so assigning to the shared OK or Cancel instances
				// changes them for every holder of those references.
				severity = value;
			}
		}
  
		public virtual string PluginId
		{
			get
			{
				return pluginId;
			}
			set
			{
				pluginId = value;
			}
		}
		public virtual int Code {
			get {
				return code;
			}
			set {
				code = value;
			}
		}

		public virtual string Message
		{
			get
			{
				return message;
			}
			set
			{
				message = value;
			}
		}

		public virtual Exception Exception
		{
			get
			{
				return exception;
			}
			set
			{
				exception = value;
			}
		}

		public virtual bool IsOK
		{
			get
			{
				// Reads the field rather than the virtual Severity property, so a subclass that
				// overrides only the getter does not change this result.
				return severity == StatusSeverities.OK;
			}
		}

		public virtual bool IsMultiStatus
		{
			get
			{
				// A plain status never has children; a multi-status must override this and
				// Children together.
				return false;
			}
		}

		public virtual IStatus[] Children {
			get {
				// Every single status returns the same zero-length array instance.
				return theEmptyStatusArray;
			}
		}

		/**
		* Returns whether this status matches the given severity mask.
		*
		* @param severityMask a mask formed by bitwise-or'ing severity mask
		*    constants (<code>OK</code>, <code>INFO</code>, etc.)
		* @return <code>true</code> if there is at least one match,
		* <code>false</code> if there are no matches
		*/
		public virtual bool Matches(int severityMask) {
			// True when the severity shares at least one bit with the mask. A mask of 0 never
			// matches. The field is read directly, so an overridden Severity getter has no effect
			// here.
			return ((severity & (StatusSeverities)severityMask) != 0);
		}

		/**
		* Returns string representation for debugging purposes.
		*/
		public override string ToString() {
			// Starts with the runtime type name, so a subclass prints as itself.
			StringBuilder buf = new System.Text.StringBuilder(GetType().Name);
			// Severity and code are always written; the plug-in id, message and exception are
			// written only when non-null. An error with message "x" and no plug-in prints as:
			// Status severity=Error code=0 message="x".
			buf.Append(" severity=" + severity);
			if (pluginId != null)
				buf.Append(" plugin-id=\"" + pluginId + "\"");

			buf.Append(" code=" + code);
			if (message != null)
				buf.Append(" message=\"" + message + "\"");
			// The whole exception text, including any stack trace it carries, is placed inside the
			// quotes.
			if (exception != null)
				buf.Append(" exception=\""+exception.ToString()+"\"");
			return buf.ToString();
		}
		/**
		* Helper method that returns the given status if it is not OK,
		* and the shared OK status otherwise.
		* 
		* @param status the status to return if it is not <code>null</code>
		* 	and not OK
		* @return IStatus the given status, or the OK status
		*/
		public static IStatus StatusFor(IStatus status) {
			// A null status, or any status whose IsOK is true, becomes the shared OK instance. A
			// status with OK severity, code 5 and message "done" therefore comes back as OK with
			// code 0 and no message. Any other severity is returned as the same reference.
			return (status != null && !status.IsOK) ? status : OK; 
		}

		/**
		 * Creates a new error status object.  The created status will
		 * not be a multi-status, and will have no children or exception.
		 * 
		 * @return the status (a new error status).
		 */
		public static IStatus CreateError() {
				// GetCallingAssembly resolves the assembly of the method that called this factory.
				// A status created through a helper in another assembly is therefore credited to
				// the helper's plug-in, not to the original caller's.
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				// When the calling assembly belongs to no plug-in, the id stays null. ToString
				// then leaves out the plug-in id entirely.
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			// Error statuses built here always use code 0 unless an overload takes a code.
			return new Status( StatusSeverities.Error, pluginId, 0, null, null);
		}

		/**
		 * Creates a new error status object.  The created status will
		 * not be a multi-status, and will have no children or exception.
		 * 
		 * @param message a human-readable message, localized to the
		 * current locale
		 * @return the status (a new error status).
		 */
		public static IStatus CreateError(string message) {
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			return new Status( StatusSeverities.Error, pluginId, 0, message, null );
		}

		/**
		 * Creates a new error status object.  The created status will
		 * not be a multi-status, and will have no children or exception.
		 * 
		 * @param code the code.
		 * @param message a human-readable message, localized to the
		 * current locale
		 * @return the status (a new error status).
		 */
		public static IStatus CreateError(int code, string message) {
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			return new Status(StatusSeverities.Error, pluginId, code, message, null);
		}

		/**
		 * Creates a new error status object.  The created status will
		 * not be a multi-status, and will have no children.
		 * 
		 * @param code the code.
		 * @param message a human-readable message, localized to the
		 * current locale
		 * @param exception a low-level exception
		 * @return the status (a new error status).
		 */
		public static IStatus CreateError(int code, string message, Exception exception) {
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			return new Status( StatusSeverities.Error, pluginId, code, message, exception);
		}


		/**
		 * Creates a new warning status object.  The created status will
		 * not be a multi-status, and will have no children or exception.
		 * 
		 * @return the status (a new warning status).
		 */
		public static IStatus CreateWarning() {
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			// Warning statuses from the parameterless and message-only overloads always use code
			// 0.
			return new Status( StatusSeverities.Warning, pluginId, 0, null, null);
		}

		/**
		 * Creates a new warning status object.  The created status will
		 * not be a multi-status, and will have no children or exception.
		 * 
		 * @param message a human-readable message, localized to the
		 * current locale
		 * @return the status (a new warning status).
		 */
		public static IStatus CreateWarning(string message) {
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			return new Status( StatusSeverities.Warning, pluginId, 0, message, null );
		}

		/**
		 * Creates a new warning status object.  The created status will
		 * not be a multi-status, and will have no children or exception.
		 * 
		 * @param message a human-readable message, localized to the
		 * current locale
		 * @return the status (a new warning status).
		 */
		public static IStatus CreateWarning(int code, string message) {
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			return new Status( StatusSeverities.Warning, pluginId, code, message, null);
		}

		/**
		 * Creates a new warning status object.  The created status will
		 * not be a multi-status, and will have no children.
		 * 
		 * @param message a human-readable message, localized to the
		 * current locale
		 * @return the status (a new warning status).
		 */
		public static IStatus CreateWarning(int code, string message, Exception exception) {
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			return new Status( StatusSeverities.Warning, pluginId, code, message, exception);
		}


		/**
		 * Creates a new informational status object.  The created status will
		 * not be a multi-status, and will have no children or exception.
		 * 
		 * @return the status (a new informational status).
		 */
		public static IStatus CreateInfo() {
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			// Info statuses without a code argument always use code 0.
			return new Status( StatusSeverities.Info, pluginId, 0, null, null);
		}

		/**
		 * Creates a new informational status object.  The created status will
		 * not be a multi-status, and will have no children or exception.
		 * 
		 * @param message a human-readable message, localized to the
		 * current locale
		 * @return the status (a new informational status).
		 */
		public static IStatus CreateInfo(string message) {
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
			string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			return new Status( StatusSeverities.Info, pluginId, 0, message, null );
		}

		/**
		 * Creates a new informational status object.  The created status will
		 * not be a multi-status, and will have no children or exception.
		 * 
		 * @param message a human-readable message, localized to the
		 * current locale
		 * @return the status (a new informational status).
		 */
		public static IStatus CreateInfo(int code, string message) {

				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			return new Status( StatusSeverities.Info, pluginId, code, message, null );
		}

		/**
		 * Creates a new informational status object.  The created status will
		 * not be a multi-status, and will have no children.
		 * 
		 * @param message a human-readable message, localized to the
		 * current locale
		 * @return the status (a new informational status).
		 */
		public static IStatus CreateInfo(int code, string message, Exception exception) {
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			return new Status( StatusSeverities.Info, pluginId, code, message, exception );
		}

		/**
		 * Creates a new cancel status object.  The created status will
		 * not be a multi-status, and will have no children or exception.
		 * 
		 * @return the status (a new cancel status).
		 */
		public static IStatus CreateCancel() {
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			// A new object, not the shared Cancel: its code is 0 where the shared Cancel uses 1,
			// and it carries the caller's plug-in id.
			return new Status( StatusSeverities.Cancel, pluginId, 0, null, null);
		}

		/**
		 * Creates a new cancel status object.  The created status will
		 * not be a multi-status, and will have no children or exception.
		 * 
		 * @param message a human-readable message, localized to the
		 * current locale
		 * @return the status (a new cancel status).
		 */
		public static IStatus CreateCancel(string message) {
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			return new Status( StatusSeverities.Cancel, pluginId, 0, message, null );
		}

		/**
		 * Creates a new cancel status object.  The created status will
		 * not be a multi-status, and will have no children or exception.
		 * 
		 * @param message a human-readable message, localized to the
		 * current locale
		 * @return the status (a new cancel status).
		 */
		public static IStatus CreateCancel(int code, string message) {
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			return new Status( StatusSeverities.Cancel, pluginId, code, message, null);
		}

		/**
		 * Creates a new cancel status object.  The created status will
		 * not be a multi-status, and will have no children or exception.
		 * 
		 * @param message a human-readable message, localized to the
		 * current locale
		 * @return the status (a new cancel status).
		 */
		public static IStatus CreateCancel(int code, string message, Exception exception) {
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			return new Status( StatusSeverities.Cancel, pluginId, code, message, null);
		}

		/**
		 * Creates a new status that is OK.
		 *
		 * @return the status (a new OK status).
		 */
		public static IStatus CreateOK() {
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			// This returns a new object rather than the shared OK, so comparing it by reference
			// with OK gives false; IsOK is the test that holds.
			return new Status( StatusSeverities.OK, pluginId, 0, null, null);
		}

		/**
		 * Creates a new status that is OK.
		 *
		 * @return the status (a new OK status).
		 */
		public static IStatus CreateOK(string message) {
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			return new Status( StatusSeverities.OK, pluginId, 0, message, null );
		}

		/**
		 * Creates a new status that is OK.
		 *
		 * @return the status (a new OK status).
		 */
		public static IStatus CreateOK(int code, string message) {
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			// An OK status built with a non-zero code still reports IsOK as true, since IsOK looks
			// only at severity.
			return new Status( StatusSeverities.OK, pluginId, code, message, null);
		}

		/**
		 * Creates a new status that is OK.
		 *
		 * @return the status (a new OK status).
		 */
		public static IStatus CreateOK(int code, string message, Exception exception) {
				Plugin plugin = Platform.GetParentPlugin( Assembly.GetCallingAssembly() );
				string pluginId = ( plugin != null ) ? plugin.Descriptor.Identifier : null;
			return new Status( StatusSeverities.OK, pluginId, code, message, null);
		}
	}
}
