using System.Windows.Forms;
using LANRITEC.Core.Runtime.Licensing;

namespace LANRITEC.GUI.Licensing
{
	/// <summary>
	/// Licensing stand-in: the form that would ask for the key authenticating a licence and have
	/// the licence server confirm it. No licence server is reached and no licence is confirmed, so
	/// nothing is asked: every authentication is refused at once, without a dialog (the analysis
	/// reports ask on every run).
	/// </summary>
	public class AuthenticatedLicenseInstallForm : Form
	{
		/// <summary>
		/// Returns the confirmed licence, which is always none (null).
		/// </summary>
		public AuthenticatedLicense ShowDialog(string licenseDescription, string licensePath, AuthenticatedLicense licenseToAuthenticate)
		{
			return null;
		}
	}
}
