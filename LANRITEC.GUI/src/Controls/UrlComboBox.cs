using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;
namespace LANRITEC.GUI.Controls {
	/// <summary>
	/// Combo box that turns on shell autocomplete for its edit box and keeps typed entries in a
	/// registry list.
	/// </summary>
	public class URLComboBox : System.Windows.Forms.ComboBox {
		[Flags]
		public enum AutoCompleteFlags {
			Default = 0x00000000, // The file system and the URL history and MRU.
			FileSystem = 0x00000001, // Include the file system
			URLHistory = 0x00000002, // Include the URL history.
			URLMRU = 0x00000004, // Include the URL's most recently used.
			UseTab = 0x00000008, // Use the tab to move thru the autocomplete possibilities.
			FileSystemOnly = 0x00000010, // Complete only against the file system. 
			FileSystemDirs = 0x00000020, // Complete only against the file system folders.
			// Control the input.
			AutoSuggestForceOn = 1 << 28,
			AutoSuggestForceOff = 1 << 29,
			AutoAppendForceOn = 1 << 30,
			/// <summary>
			/// Int32.MinValue is the top bit, following 1 &lt;&lt; 28 to 1 &lt;&lt; 30 as the
			/// fourth control flag.
			/// </summary>
			AutoAppendForceOff = Int32.MinValue
		};

		public enum MRUKeyHives {
			CurrentUser = 1,
			LocalMachine = 2,
		};

		[StructLayout(LayoutKind.Sequential)]
		internal struct ComboBoxInfo {
			public int cbSize;
			public Rect rcItem;
			public Rect rcButton;
			public IntPtr stateButton;
			public IntPtr hwndCombo;
			public IntPtr hwndEdit;
			public IntPtr hwndList;
		} ;

		[StructLayout(LayoutKind.Sequential)]
		internal struct Rect {
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		internal class UnManagedMethods {
			[DllImport("User32.dll")]
			internal static extern bool GetComboBoxInfo(IntPtr hwndCombo, ref ComboBoxInfo info);

			[DllImport("Shlwapi.dll")]
			internal static extern void SHAutoComplete(IntPtr hwnd, IntPtr flags);
		}

		public URLComboBox() { }

		private RegistryKey GetMRUKey(bool writable) {
			// An empty key name turns off registry reading and writing.
			if (_mruKey.Length == 0) return null;
			RegistryKey explorerKey = null;
			switch (_mruKeyHive) {
				case MRUKeyHives.LocalMachine:
					explorerKey = Registry.LocalMachine.OpenSubKey(
						_mruKey, writable);
					break;
				case MRUKeyHives.CurrentUser:
					// Writing creates the key where no browser made it (as under Mono's registry).
					explorerKey = writable ? Registry.CurrentUser.CreateSubKey(_mruKey) :
						Registry.CurrentUser.OpenSubKey(_mruKey, false);
					break;
			}
			return explorerKey;
		}

		private void TraceIgnoredError(Exception e) {
			Trace.WriteLine(e.Message);
			Trace.WriteLine(e.StackTrace);
		}

		private void MRUFill() {
			if (DesignMode) return;
			RegistryKey explorerKey = null;
			try {
				// Values are read as url1, url2, ... and reading stops at the first missing
				// number, so a gap hides every later entry.
				int count = 1;
				string keyFormat = "url{0}";
				object defaultValue = string.Empty;
				explorerKey = GetMRUKey(false);
				if (explorerKey != null) {
					object val;
					while ((val = explorerKey.GetValue(
						string.Format(keyFormat, count), defaultValue))
						!= defaultValue) {
						Items.Add(val);
						count++;
					}
				}
			}
			catch (Exception e) {
				TraceIgnoredError(e);
			}
			finally {
				if (explorerKey != null)
					explorerKey.Close();
			}
		}

		[Description("Gets or sets the auto complete flags")]
		public AutoCompleteFlags Flags {
			set {
				_flags = value;
			}
			get {
				return _flags;
			}
		}

		[Description(
			"The registry key name where the combo box maintains MRU list"
			)]
		public string MRUKey {
			set {
				_mruKey = value;
			}
			get {
				return _mruKey;
			}
		}

		[Description(
			"The registry hive where the combo box maintains MRU list"
			)]
		public MRUKeyHives MRUKeyHive {
			set {
				_mruKeyHive = value;
			}
			get {
				return _mruKeyHive;
			}
		}

		protected override void OnValidated(EventArgs e) {
			if (this.DesignMode) return;
			// Add new string to the combobox items collection and also to the Registry.
			if (this.Text.Length != 0 && Items.IndexOf(this.Text) == -1) {
				Items.Add(this.Text);
				RegistryKey key = null;
				try {
					key = GetMRUKey(true);
					if (key != null)
						key.SetValue(string.Format("url{0}", Items.Count),
							this.Text);
				}
				catch (Exception ex) {
					TraceIgnoredError(ex);
				}
				finally {
					if (key != null)
						key.Close();
				}
			}
			base.OnValidated(e);
		}

		protected override void OnHandleCreated(EventArgs e) {
			// The base call comes first so the handle exists before the edit box is looked up.
			base.OnHandleCreated(e);
			if (this.DesignMode) return;
			// The shell's autocomplete is Windows' own (user32, shlwapi); elsewhere the box has none.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT) {
				MRUFill();
				return;
			}
			ComboBoxInfo info = new ComboBoxInfo();
			// The text box we want to apply the auto-complete for is owned
			// and controlled by the combo box. First determine the handle
			// of the texbox (hwndEdit).
			info.cbSize = Marshal.SizeOf(info);
			if (UnManagedMethods.GetComboBoxInfo(Handle, ref info)) {
				// Autocomplete flags are read only here, so changing Flags after the handle exists
				// has no effect until the handle is recreated.
				UnManagedMethods.SHAutoComplete(info.hwndEdit, (IntPtr)(int)_flags);
			}
			// Fill the MRU list.
			MRUFill();
		}

		private AutoCompleteFlags _flags =
			AutoCompleteFlags.FileSystem
			| AutoCompleteFlags.URLHistory
			| AutoCompleteFlags.URLMRU;
		private string _mruKey =
			@"Software\Microsoft\Internet Explorer\TypedURLs";
		private MRUKeyHives _mruKeyHive = MRUKeyHives.CurrentUser;
	}
}
