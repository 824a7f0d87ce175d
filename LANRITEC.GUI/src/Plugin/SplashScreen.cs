using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANRITEC.GUI.Plugin
{
	/// <summary>
	/// The window shown while the workbench starts: the product logo (Logo.bmp of this
	/// assembly) or, without it, the product name, with the startup message below.
	/// </summary>
	public class SplashScreen : Form
	{
		private static SplashScreen window;
		private static object parameters;
		private Label status;

		private SplashScreen()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			BackColor = Color.White;
			Size = new Size(400, 240);
			Text = "ActiveModeler Obdevo";

			Image logo = LANRITEC.Util.ResourceHelper.LoadBitmap("Logo.bmp");
			if (logo != null)
			{
				PictureBox picture = new PictureBox();
				picture.Image = logo;
				picture.SizeMode = PictureBoxSizeMode.CenterImage;
				picture.Dock = DockStyle.Fill;
				Controls.Add(picture);
			}
			else
			{
				Label title = new Label();
				title.Text = Text;
				title.Font = new Font(FontFamily.GenericSansSerif, 18, FontStyle.Bold);
				title.TextAlign = ContentAlignment.MiddleCenter;
				title.Dock = DockStyle.Fill;
				Controls.Add(title);
			}
			status = new Label();
			status.Text = "Starting...";
			status.Dock = DockStyle.Bottom;
			status.Height = 24;
			Controls.Add(status);
		}

		/// <summary>
		/// The splash window (made on first use).
		/// </summary>
		public static SplashScreen SplashScreenWindow
		{
			get
			{
				if (window == null || window.IsDisposed)
					window = new SplashScreen();
				return window;
			}
		}

		/// <summary>
		/// Keeps the parameters the application was started with.
		/// </summary>
		public static void SetParameters(object startParameters)
		{
			parameters = startParameters;
		}

		/// <summary>
		/// The parameters the application was started with.
		/// </summary>
		public static object Parameters
		{
			get { return parameters; }
		}

		/// <summary>
		/// Shows a startup message below the logo.
		/// </summary>
		public void SetStatus(string message)
		{
			status.Text = message;
			status.Refresh();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			Refresh();
		}
	}

	/// <summary>
	/// Tells the user that the .NET Framework service pack the program needs is missing.
	/// </summary>
	public class ServicePackError : Form
	{
		public ServicePackError()
		{
			Text = "ActiveModeler Obdevo";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = false;
			MinimizeBox = false;
			ClientSize = new Size(380, 120);
			Label message = new Label();
			message.Text = "The program needs a service pack of the .NET Framework that is not installed. Please install it and start the program again.";
			message.SetBounds(12, 12, 356, 60);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(293, 84, 75, 24);
			Controls.Add(message);
			Controls.Add(ok);
			AcceptButton = ok;
		}
	}
}
