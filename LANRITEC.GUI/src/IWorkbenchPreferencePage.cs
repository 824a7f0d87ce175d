using LANRITEC.Core.Runtime.Preferences;


namespace LANRITEC.GUI
{
	/// <summary>
	/// The super interface for all preference pages implemented by plugins.
	/// <p>
	/// An implementor will extend one of the abstract class extensions of this
	/// interface (<code>PreferencePage</code> or <code>FieldEditorPreferencePage</code>) 
	/// to gain a particular look and feel within a preference dialog.
	/// <p>
	/// This interface defines the lifecycle methods of a preference page in
	/// addition to the methods defined by <code>IPreferencePage</code>.
	/// </summary>
	/// <see cref="IPrefDialogPage"/>
	/// <see cref="IPreferencePage"/>
	/// <see cref="PreferencePage"/>
	/// <see cref="FieldEditorPreferencePage"/>
	/// <see cref="BasePrefDialogPage"/>
	/// <see cref="IPreferenceDialog"/>
	public interface IWorkbenchPreferencePage : IPreferencePage 
	{
		/// <summary>
		/// Initializes this preference page for the given workbench.
		/// </summary>
		/// <param name="workbench">the workbench</param>
		void Init(IWorkbench workbench);	
	}			
}
