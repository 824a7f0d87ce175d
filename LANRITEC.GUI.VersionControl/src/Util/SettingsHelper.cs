/*
 * Decides whether the version-control actions may run. It looks first for an encrypted license
 * file in the plugin's state folder, then for an authenticated license file, and finally falls
 * back to the trial period. Providers and the encrypted license are cached in static fields, so
 * once a license is found, later calls reuse it without reading the file again. The log and share
 * actions call DefaultSettings first and consult CanWorkInTrial only when it returns false, so
 * small projects stay usable once the trial has expired.
 */
using System.IO;
using System;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime.Licensing;
using LANRITEC.GUI.Licensing;
using LANRITEC.GUI.Views.Registration;

namespace LANRITEC.GUI.VersionControl.Util
{
	/// <summary>
	/// 
	/// </summary>
	internal class SettingsHelper
	{
		/// <summary>
		/// XML representation of the license parameters.
		/// </summary>
		public const string LICENSE_PARAMETERS = "<LicenseParameters><RSAKeyValue><Modulus>uPED2oJkGn43pnY7tfHx7v48CUMS4pzrIaQUvkNDGNJ4WuHN6wFIi+fuwg1aCQ6fYtdoX0BlOaleBPnbkcTRoXkCbKFBPXBUIqhWHQgNaVWEQlFYCjdkLJonpNMCu+bUgxl/UyHsY68IH4UMq4QpJbYVMcKMqAyNeJh4YD9eCN0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue><DesignSignature>F9gl8ee1urvMo2+7VjnWcoYBrhW8D3rsqBK9PXEfUPxWpIHfelX6JXwcazUvvLFjWiTynyRHExzg/ap0NfjCHob0YaDCHEdi25ZfXu5ifyA6tpfHaWhI4bQ4vgBZ+qCwYv3NnQJQ7GUqf39GhIfNdzr6siCuS7drYhLUsCR1fxg=</DesignSignature><RuntimeSignature>pSpUPT/c6aAMolz7ZbcpzlMis0ZQeMKJMAKmRhZsF3BLfTjc6h+NR1Qx40zHLmK2ScmQR3lp3lbrqlxwFZIse7SRya+KwFyKGlJTfJXWm2EpgQpJUZqs4KK94Mh8yXiGgCp1RCGy1ic0bk7OvqieMEZgCocgIpirhL71c/ilF54=</RuntimeSignature></LicenseParameters>";

		/// <summary>
		/// The filename of the license file.
		/// </summary>
		public const string LICENSE_FILE = "LANRITEC.GUI.VersionControl.lic";

		/// <summary>
		/// 
		/// </summary>
		private static LANRITEC.Core.Runtime.Licensing.EncryptedLicenseProvider provider = null;
		/// <summary>
		/// 
		/// </summary>
		private static LANRITEC.Core.Runtime.Licensing.AuthenticatedLicenseProvider aprovider = null;
		/// <summary>
		/// 
		/// </summary>
		private static LANRITEC.Core.Runtime.Licensing.EncryptedLicense license = null;
		/// <summary>
		/// 
		/// </summary>
		private static LANRITEC.Core.Runtime.Licensing.AuthenticatedLicense alicense = null;

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public static EncryptedLicense GetInfo()
        {
            // Returns the cached encrypted license. It stays null until DefaultSettings has run
            // and found one, and this getter never starts a lookup itself.
            return SettingsHelper.license;
        }

		/// <summary>
		/// Determines if default settings can be used.
		/// </summary>
		/// <param name="prompting">True if prompting user to confirm, otherwise false.</param>
		/// <returns></returns>
		public static bool DefaultSettings( bool prompting )
		{
			// file to save
			string licFile = Path.Combine( CvsGuiPlugin.Instance.StateLocation.ToOSString(), LICENSE_FILE);
			// if got license info
			if( null == provider ) provider = new EncryptedLicenseProvider();
            // The encrypted license is loaded only once. After it is non-null, later calls skip
            // the provider and the whole fallback below. The authenticated license, by contrast,
            // is fetched again on every call that reaches that branch.
            if (null == license) license = provider.GetLicense(LICENSE_PARAMETERS, licFile);

            // if got license info
            if ( null == license )
            {
                // authenticated license provider
                if ( null == aprovider ) aprovider = new AuthenticatedLicenseProvider();
                // license file
                licFile = Path.Combine( CvsGuiPlugin.Instance.StateLocation.ToOSString(), AUTHENTICATED_LICENSE_FILE );
                // get license
                alicense = aprovider.GetLicense( AUTHENTICATED_LICENSE_PARAMETERS, licFile, true );
                // try to get alternative registration key if failed to get authentiated license
                if( null == alicense )
                {
                    // With neither license present, a trial that has not yet expired counts as
                    // usable, and the method returns true without any prompt.
                    bool expired = TrialMonitor.IsExpired();
                    // return if not expired
                    if (!expired) return true;
                    // done
                    if( prompting )
                    {
                        // Once the trial has expired, prompting shows the install form, and its
                        // result replaces alicense. If the form yields a license, the final check
                        // returns true; otherwise it returns false. Without prompting, an expired
                        // trial simply returns false.
                        AuthenticatedLicenseInstallForm dialog = new AuthenticatedLicenseInstallForm();
                        alicense = dialog.ShowDialog("Obdevo Version Control plugin (LANRITEC.GUI.VersionControl.dll)", licFile, alicense);
                    }
                }
            }
            // return license status
            return ( null != license || null != alicense );
		}

        /// <summary>
        /// 
        /// </summary>
        /// <param name="node"></param>
        /// <param name="prompting"></param>
        /// <returns></returns>
        public static bool CanWorkInTrial(IWorkspaceNode node, bool prompting)
        {
            // A null node is never allowed to work in trial mode, and no message is shown for it.
            if (null == node) return false;
            // get project
            IProject project = node is IProject ? node as IProject : (node as IProjectNode).Project;
            // count files
            int fileCount = CountFiles(project.RootFolder);
            // Shifting right by two gives zero only for counts 0 through 3. A project with 3 files
            // may work, while one with 4 (4 >> 2 == 1) may not.
            bool canWork = (fileCount >> 2) == 0;
            // prompting
            if (prompting)
            {
                if (canWork)
                    System.Windows.Forms.MessageBox.Show(VersionControl.Util.DialogHelper.WorkbenchWindow,
                        (CvsGuiPlugin.Message.GetString("Message.Actions.Trial.Error")),
                        VersionControl.Util.DialogHelper.WorkbenchTitle,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                else
                    System.Windows.Forms.MessageBox.Show(VersionControl.Util.DialogHelper.WorkbenchWindow,
                        CvsGuiPlugin.Message.Format("Message.Actions.Trial.Error.Project", project.Name),
                        VersionControl.Util.DialogHelper.WorkbenchTitle,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            // The result is returned whether or not a message was shown, so callers that pass
            // prompting=true still branch on it.
            return canWork;
        }

        /// <summary>
        /// 
        /// </summary>
        public static void PromptIfTrial()
        {
            // DefaultSettings(true) may itself show the install form. The trial message appears
            // only when no license is available after that form.
            if (!DefaultSettings(true))
                System.Windows.Forms.MessageBox.Show(VersionControl.Util.DialogHelper.WorkbenchWindow,
                    (CvsGuiPlugin.Message.GetString("Message.Actions.Trial.Error")),
                    VersionControl.Util.DialogHelper.WorkbenchTitle,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Information);
        }


        /// <summary>
        /// Count files in a folder, include subfolders.
        /// </summary>
        /// <param name="folder">The folder to count files.</param>
        /// <returns>Number of files.</returns>
        private static int CountFiles(IFolder folder)
        {
            // Starts from zero, so an empty folder tree yields 0, which lets a project pass the
            // trial file limit.
            int count = 0;
            // A null folder contributes nothing, which also stops the recursion for missing
            // subfolders.
            if (null != folder)
            {
                // add files
                IFile[] files = folder.Files;
                // Files directly in this folder are added first. A null Files array adds nothing.
                if (null != files) count += files.Length;
                // folders
                IFolder[] folders = folder.Folders; int s1 = folders.Length;
                for (int i = 0; i < s1; i++)
                {
                    // Recursion sums files at every depth. For example, 2 files in the root folder
                    // plus 1 in a subfolder gives 3.
                    count += CountFiles(folders[i]);
                }
            }
            // The total includes only files, never folders, so empty subfolders do not count
            // toward the trial limit.
            return count;
        }

        /// <summary>
        /// The filename of the license file.
        /// </summary>
        public const string AUTHENTICATED_LICENSE_FILE = "LANRITEC.GUI.VersionControlAuthenticated.lic";
        /// <summary>
        /// Authentication license xml string.
        /// </summary>
        public const string AUTHENTICATED_LICENSE_PARAMETERS = "<AuthenticatedLicenseParameters><EncryptedLicenseParameters><ProductName>Version Control</ProductName><RSAKeyValue><Modulus>3AB5xCw6dDf+JjzV+CmPzObQcOEaww0wopTI2V0TiUDXBeVOp1qpQFvo539gCe9B4hkcgITAGutbCNAfHolezQD4C5XyMd2H/RIvS4jXXTttfESAwX2/gtUswUgmfbUz7px6e9t4t1d0MTzobQP8D3KgLdX8xEcmXl11N4EmS/c=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue><DesignSignature>IALlhmgAMfZX3yU1h2M4+yo1WIhRXCvg/zj5+Tr3ref3NTVZfHx4LD8QAIdkc2cdrdbUr4Z2L5NwuaTxbX5Kdt+ugY1snQ5WKZaK6/gTko+mvSXnSp2MMIMDr5z52n+qOD37++CqqV8A6On2h/3xbvfgEM2rLRVSYFpfXswsO9Q=</DesignSignature><RuntimeSignature>tRsyBwl/T+ohLsanyj5e2aarIVUsd3muukAKc6EiGhsJoAYVPwTN/OQikuRf+bttEmKY958XnHpAI++m54NVbeyNjUrG/+3Vm8Wu9+Ckhyg5hnBErkm7C6PTkF7bt6kO5PDNAQm+S8XxruJMX2MjbAAgJTQhpv4GcitjdJC2gCQ=</RuntimeSignature><KeyStrength>8</KeyStrength><ChecksumProductInfo>True</ChecksumProductInfo></EncryptedLicenseParameters><AuthenticationServerURL>http://licensing.example/authentication-service/AuthenticationService.asmx</AuthenticationServerURL><ServerRSAKeyValue><Modulus>ntwXZ86qUHsPZDGNXqlQpKTYyGIrii9s09qh12XpWv8llBhsPP6/e5TcNcscmMy9CmhmXxyg7DCvVHlcyUomrDkdzG5WcZbtj9xTodDiGlXZgrMghfJOvyc2960tEieckwfH6t2tiCl6TcYJLtbnAV+w2R9WDMMRF5hS/gDRFrc=</Modulus><Exponent>AQAB</Exponent></ServerRSAKeyValue></AuthenticatedLicenseParameters>";

    }
}
