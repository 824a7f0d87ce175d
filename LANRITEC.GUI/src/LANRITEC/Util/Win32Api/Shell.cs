using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

namespace LANRITEC.Util.Win32Api{
	/// <summary>
	/// The shell's ShellExecute, done through Process.Start with the shell (so it also runs under
	/// Mono, where shell32 is missing). Returns a value above 32 on success, as ShellExecute does.
	/// </summary>
	public abstract class Shell{
		public static int ShellExecute(IntPtr hwnd, string operation, string file, string parameters, string directory, int showCmd)
		{
			ProcessStartInfo info = new ProcessStartInfo(file, parameters);
			info.UseShellExecute = true;
			info.Verb = operation;
			info.WorkingDirectory = directory;
			// Off Windows, Mono's shell start finds no opener for a document or address: the desktop's
			// is asked, with a www. or ftp. address given its scheme as ShellExecute reads it, and
			// quotes kept; Windows' file manager (explorer.exe) is asked for as its working folder. A
			// path that names no file or folder (and no address: a scheme, www. or ftp.) fails as
			// ShellExecute's "file not found" (2).
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				if (file == "explorer.exe")
					file = directory;
				if (!File.Exists(file) && !Directory.Exists(file) && !Regex.IsMatch(file, "^([A-Za-z][A-Za-z0-9+.-]+:|www\\.|ftp\\.)"))
					return 2;
				string target = Regex.Replace(Regex.Replace(file, "^www\\.", "http://www."), "^ftp\\.", "ftp://ftp.");
				info = new ProcessStartInfo("xdg-open", "\"" + target.Replace("\"", "\\\"") + "\"") { UseShellExecute = false };
			}
			try
			{
				Process.Start(info);
				return 33;
			}
			catch (Win32Exception ex)
			{
				return ex.NativeErrorCode;
			}
		}
	}
}
