/*
 * Lets the user edit four process-model settings and stores them in the preferences section
 * "ProcessModel.Preferences". The page constructor creates the nested control, and the control's
 * constructor fills the page's shared ProcessModelPreferences list with one descriptor per setting
 * and its default. LoadFromPreferences replaces each descriptor value with the stored one and
 * pushes the list into the controls through UpdateUI. SaveToPreferences pulls the controls back
 * into the descriptors through UpdateFromUI and writes each value. Settings are matched to
 * controls by descriptor ID, so an ID must be spelled the same in InitList, in both update methods
 * and in any code that reads the section.
 */
using System;
using System.Windows.Forms;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Preferences;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources;


namespace LANRITEC.GUI.Views.Navigator.BPMN.Preferences
{
	/// <summary>
	/// A page to set up processmodel preferences
	/// </summary>
	public class ProcessModelPreferencesPage : AbstractPreferencePage
	{
        /// <summary>
        /// The welcome screen reads the count, ClassicBPR and BoundaryVisible keys under this same
        /// section string, so renaming it here alone would split the settings.
        /// </summary>
        private const string ProcessModelPreferencesSection = "ProcessModel.Preferences";
		private ProcessModelPrefsControl control = null;
        /// <summary>
        /// Only descriptor objects may be stored here, because every loop casts its elements to
        /// descriptor and any other type throws InvalidCastException. InitList appends without
        /// clearing, so the list must be filled once per page; the single control created in the
        /// constructor does that.
        /// </summary>
        protected System.Collections.ArrayList ProcessModelPreferences = new System.Collections.ArrayList();

		public ProcessModelPreferencesPage()
		{
            title = ViewsPlugin.Instance.GetResourceString("Prefs.ProcMod.Name");
            // Creating the control also fills ProcessModelPreferences, so the list is ready before
            // LoadFromPreferences can run.
            control = new ProcessModelPrefsControl(this);
		}

		public override Control Control
		{
			get { return control; }
		}

        public override void PerformHelp()
        {
            base.PerformHelp();
        }

		public override void Dispose()
		{
			// Disposing the UserControl also disposes the checkboxes, text box and group box it
			// contains.
			control.Dispose();
		}

		/// <summary>
		/// Reads every registered setting from the ProcessModel.Preferences section with the
		/// descriptor's current value as the fallback, then pushes the values to the controls.
		/// </summary>
		protected override void LoadFromPreferences()
		{
            // With no container or store, UpdateUI is not called, and the controls keep their
            // designer state: unchecked boxes and the text "0".
            if (preferenceContainer == null)
				return;
			
			IPreferences pref = preferenceContainer.Preferences;
			if (pref == null)
				return;

            // The list is filled by the control's constructor, so it has to be built before this
            // runs.
            foreach (descriptor setting in ProcessModelPreferences)
            {
                // The fallback is passed as text, so the default 5 becomes "5" and true becomes
                // "True". UpdateUI converts with Convert, which accepts either these strings or
                // the stored form.
                setting.Value = pref.GetValue(ProcessModelPreferencesSection, setting.ID, Convert.ToString(setting.Value));
            }
			control.UpdateUI(ProcessModelPreferences);
		}

		protected override void SaveToPreferences()
		{
            if (preferenceContainer == null)
				return;
			
			IPreferences pref = preferenceContainer.Preferences;
			if (pref == null)
				return;

			// The control values are copied into the descriptors first, so the saved values are
			// the ones currently on screen.
			control.UpdateFromUI(ProcessModelPreferences);
            foreach (descriptor setting in ProcessModelPreferences)
            {
                // The descriptor's value is written as it is. That is a bool from a checkbox, a
                // short from a parsed count, or the previous value if the count text did not
                // parse.
                pref.SetValue(ProcessModelPreferencesSection, setting.ID, setting.Value);
            }
        }

        /// <summary>
        /// Holds one setting as ID, display name and value; the IDs must match the keys that the
        /// editors and the welcome screen read.
        /// </summary>
        private class descriptor
        {
            private string id = null;
            private string name = null;
            private Object val = null;
            private bool isChecked;

            public descriptor(string id, string name, Object thevalue)
            {
                this.id = id;
                this.name = name;
                this.val = thevalue;
            }

            public Object Value
            {
                get { return val; }
                set { val = value; }
            }

            public string ID
            {
                get { return id; }
            }

            public string Name
            {
                get { return name; }
            }

            public bool IsChecked
            {
                get { return isChecked; }
                set { isChecked = value; }
            }
        }


		private class ProcessModelPrefsControl : UserControl
		{
			private System.Windows.Forms.CheckBox BoundaryVisible;
			private System.Windows.Forms.TextBox maxGenerations;
			private System.Windows.Forms.Label label2;
			private System.Windows.Forms.GroupBox groupBox1;
			private System.Windows.Forms.Label label3;
			private System.Windows.Forms.CheckBox ClassicBPR;

			/// <summary>
			/// Required designer variable.
			/// </summary>
			private System.ComponentModel.Container components = null;
            private System.Windows.Forms.CheckBox checkOrgStucture;
            /// <summary>
            /// This back reference is used only to reach the page's protected list during
            /// construction.
            /// </summary>
            private ProcessModelPreferencesPage thePage = null;

			public ProcessModelPrefsControl(ProcessModelPreferencesPage page)
			{
				InitializeComponent();

                thePage = page;

				// These lines overwrite the texts set in InitializeComponent, so they must run
				// after it.
				BoundaryVisible.Text = ViewsPlugin.Message.GetString("PMPrefs.BoundaryVisible");
				label2.Text = ViewsPlugin.Message.GetString("PMPrefs.label2");
				groupBox1.Text = ViewsPlugin.Message.GetString("PMPrefs.gb1");
				label3.Text = ViewsPlugin.Message.GetString("PMPrefs.label3");
				ClassicBPR.Text = ViewsPlugin.Message.GetString("PMPrefs.ClassicBPR");
				this.checkOrgStucture.Text = ViewsPlugin.Message.GetString("PMPrefs.checkOrgStructure");

                InitList(thePage.ProcessModelPreferences);
			}

            /// <summary>
            /// The order of the entries does not matter, because UpdateUI and UpdateFromUI match on
            /// ID. The default values given here are only used until LoadFromPreferences replaces
            /// them.
            /// </summary>
            protected void InitList(System.Collections.ArrayList settingsList)
            {
                //The format [(string)Preference setting|string|object] - the ID|Name|Default value 
                descriptor lSetting = new descriptor("BoundaryVisible", "BoundaryVisible", true);
                // The count default 5 is the same value the welcome screen uses when it reads
                // MaximumFileGenerations for a new model file.
                settingsList.Add(lSetting);
                lSetting = new descriptor("MaximumFileGenerations","MaximumFileGenerations",5);
                settingsList.Add(lSetting);
                lSetting = new descriptor("ClassicBPR", "ClassicBPR", true);
                settingsList.Add(lSetting);
                lSetting = new descriptor("OrganizationStructure", "OrganizationStructure", false);
                settingsList.Add(lSetting);
            }

            public void UpdateUI(System.Collections.ArrayList preferences)
            {
                foreach (descriptor setting in preferences)
                {
                    // Null entries are skipped. IDs without a matching case fall through the
                    // switch and change nothing.
                    if (setting == null) continue;
                    // A value that will not convert leaves that control at its current state and
                    // moves on to the next setting.
                    try
                    {
                        switch (setting.ID)
                        {
                            case "ClassicBPR":
                                // Convert.ToBoolean accepts a bool or the strings "True"/"False"
                                // in any case. Text such as "yes" throws FormatException and lands
                                // in the catch.
                                ClassicBPR.Checked = Convert.ToBoolean(setting.Value);
                                break;

                            case "BoundaryVisible":
                                BoundaryVisible.Checked = Convert.ToBoolean(setting.Value);
                                break;

                            case "MaximumFileGenerations":
                                // Convert.ToInt16 restricts the generation count to -32768..32767,
                                // and values outside that range throw and are skipped.
                                maxGenerations.Text = Convert.ToInt16(setting.Value).ToString();
                                break;

                            case "OrganizationStructure":
                                // This checkbox is hidden by InitializeComponent (Visible =
                                // false), yet its value is still loaded here and saved by
                                // UpdateFromUI.
                                checkOrgStucture.Checked = Convert.ToBoolean(setting.Value);
                                break;
                        }
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }


            /// <summary>
            /// Each descriptor matches at most one of the ID tests, and descriptors with other IDs
            /// keep their values.
            /// </summary>
            public void UpdateFromUI(System.Collections.ArrayList preferences)
            {
                foreach (descriptor setting in preferences)
                {
                    if (setting == null) continue;

                    if (setting.ID == "ClassicBPR")
                    {
                        setting.Value = ClassicBPR.Checked;
                    }

                    if (setting.ID == "BoundaryVisible")
                    {
                        setting.Value = BoundaryVisible.Checked;
                    }

                    if (setting.ID == "MaximumFileGenerations")
                    {
                        // Text that does not parse keeps the previous value, so invalid input is
                        // never saved.
                        try
                        {
                            // The text "12" stores the short 12, replacing the int default. The
                            // text "abc" throws FormatException and leaves the previous value.
                            setting.Value = Convert.ToInt16(maxGenerations.Text);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    if (setting.ID == "OrganizationStructure")
                    {
                        setting.Value = checkOrgStucture.Checked;
                    }

                }
            }

			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				// The designer container is released only on a disposing call. The base call runs
				// in both cases.
				if(disposing)
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}

			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
                this.BoundaryVisible = new System.Windows.Forms.CheckBox();
                this.maxGenerations = new System.Windows.Forms.TextBox();
                this.label2 = new System.Windows.Forms.Label();
                this.groupBox1 = new System.Windows.Forms.GroupBox();
                this.label3 = new System.Windows.Forms.Label();
                this.ClassicBPR = new System.Windows.Forms.CheckBox();
                this.checkOrgStucture = new System.Windows.Forms.CheckBox();
                this.groupBox1.SuspendLayout();
                this.SuspendLayout();
                // 
                // BoundaryVisible
                // 
                this.BoundaryVisible.Location = new System.Drawing.Point(8, 16);
                this.BoundaryVisible.Name = "BoundaryVisible";
                this.BoundaryVisible.Size = new System.Drawing.Size(432, 16);
                this.BoundaryVisible.TabIndex = 0;
                this.BoundaryVisible.Text = "Default main pools are invisible (BorderVisible=false)";
                // 
                // maxGenerations
                // 
                this.maxGenerations.Location = new System.Drawing.Point(80, 24);
                this.maxGenerations.Name = "maxGenerations";
                this.maxGenerations.Size = new System.Drawing.Size(48, 20);
                this.maxGenerations.TabIndex = 1;
                this.maxGenerations.Text = "0";
                this.maxGenerations.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                // 
                // label2
                // 
                this.label2.Location = new System.Drawing.Point(136, 24);
                this.label2.Name = "label2";
                this.label2.Size = new System.Drawing.Size(80, 16);
                this.label2.TabIndex = 3;
                this.label2.Tag = "";
                this.label2.Text = "generations";
                // 
                // groupBox1
                // 
                this.groupBox1.Controls.Add(this.label3);
                this.groupBox1.Controls.Add(this.label2);
                this.groupBox1.Controls.Add(this.maxGenerations);
                this.groupBox1.Location = new System.Drawing.Point(8, 104);
                this.groupBox1.Name = "groupBox1";
                this.groupBox1.Size = new System.Drawing.Size(256, 56);
                this.groupBox1.TabIndex = 4;
                this.groupBox1.TabStop = false;
                this.groupBox1.Text = "File generation control";
                // 
                // label3
                // 
                this.label3.Location = new System.Drawing.Point(16, 24);
                this.label3.Name = "label3";
                this.label3.Size = new System.Drawing.Size(56, 16);
                this.label3.TabIndex = 4;
                this.label3.Tag = "";
                this.label3.Text = "Keep";
                this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
                // 
                // ClassicBPR
                // 
                this.ClassicBPR.Location = new System.Drawing.Point(8, 40);
                this.ClassicBPR.Name = "ClassicBPR";
                this.ClassicBPR.Size = new System.Drawing.Size(424, 16);
                this.ClassicBPR.TabIndex = 5;
                this.ClassicBPR.Text = "Classic BPM style tree (As is, To be and Automated structure)";
                // 
                // checkOrgStucture
                // 
                this.checkOrgStucture.Location = new System.Drawing.Point(8, 64);
                this.checkOrgStucture.Name = "checkOrgStucture";
                this.checkOrgStucture.Size = new System.Drawing.Size(440, 16);
                this.checkOrgStucture.TabIndex = 6;
                this.checkOrgStucture.Text = "Display organization structure";
                this.checkOrgStucture.Visible = false;
                // 
                // ProcessModelPrefsControl
                // 
                this.Controls.Add(this.ClassicBPR);
                this.Controls.Add(this.groupBox1);
                this.Controls.Add(this.BoundaryVisible);
                this.Controls.Add(this.checkOrgStucture);
                this.groupBox1.ResumeLayout(false);
                this.ResumeLayout(false);

			}
		}
	}
}
