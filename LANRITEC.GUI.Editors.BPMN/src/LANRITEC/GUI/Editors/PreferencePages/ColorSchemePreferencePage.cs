using System.Windows.Forms;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.ColorScheme;

namespace LANRITEC.GUI.Editors.PreferencePages
{
	/// <summary>
	/// Preference page for the diagram colour schemes: shows the scheme list of
	/// <see cref="ColorSchemePreferencesControl"/> and, on OK, keeps the scheme made default there
	/// as the default scheme.
	/// </summary>
	public class ColorSchemePreferencePage : AbstractPreferencePage
	{
		private ColorSchemePreferencesControl control = null;

		public ColorSchemePreferencePage():base()
		{
			this.title = EditorsPlugin.Message.GetString("ColorScheme.Title");
			this.control = new ColorSchemePreferencesControl();
		}

		public override Control Control
		{
			get{ return this.control; }
		}

		public override void Dispose()
		{
			this.control.Dispose();
		}

		/// <summary>
		/// The control reads the schemes and the default one itself.
		/// </summary>
		protected override void LoadFromPreferences()
		{
		}

		protected override void SaveToPreferences()
		{
			// The location setter ignores a scheme without a file.
			if (this.control.DefaultScheme != null)
				BPMNColorScheme.DefaultColorSchemeLocation = this.control.DefaultScheme.FileName;
		}
	}
}
