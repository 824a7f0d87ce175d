// Interim: these helpers belong to the workbench GUI (014, LANRITEC.Util); they are asked for in
// /work/notes/requests-gui.md. This file goes as soon as 014 holds them (then 014's ResourceHelper
// is no longer hidden inside this assembly).
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace LANRITEC.Util
{
	/// <summary>
	/// Cursors embedded in the plug-in assemblies.
	/// </summary>
	public sealed class ResourceHelper
	{
		private ResourceHelper()
		{
		}

		/// <summary>
		/// The cursor embedded under the name in the calling (or any loaded) assembly, or null.
		/// </summary>
		public static Cursor LoadCursor(string name)
		{
			Assembly caller = Assembly.GetCallingAssembly();
			Stream stream = caller.GetManifestResourceStream(name);
			if (stream == null)
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					if (assembly.IsDynamic)
						continue;
					stream = assembly.GetManifestResourceStream(name);
					if (stream != null)
						break;
				}
			if (stream == null)
				return null;
			using (stream)
				return new Cursor(stream);
		}
	}

	public delegate void EmptyEventHandler();

	/// <summary>
	/// Tells when the clipboard's contents change (polled on the UI thread's timer).
	/// </summary>
	public sealed class ClipboardViewer
	{
		private static EmptyEventHandler clipboardChanged;
		private static Timer timer;
		private static string[] lastFormats = new string[0];

		private ClipboardViewer()
		{
		}

		public static event EmptyEventHandler ClipboardChanged
		{
			add
			{
				clipboardChanged += value;
				if (timer == null)
				{
					timer = new Timer();
					timer.Interval = 500;
					timer.Tick += new EventHandler(OnTick);
					timer.Start();
				}
			}
			remove
			{
				clipboardChanged -= value;
			}
		}

		private static void OnTick(object sender, EventArgs e)
		{
			string[] formats;
			try
			{
				IDataObject data = Clipboard.GetDataObject();
				formats = data == null ? new string[0] : data.GetFormats();
			}
			catch (Exception)
			{
				return;
			}
			if (string.Join("|", formats) == string.Join("|", lastFormats))
				return;
			lastFormats = formats;
			if (clipboardChanged != null)
				clipboardChanged();
		}
	}
}
