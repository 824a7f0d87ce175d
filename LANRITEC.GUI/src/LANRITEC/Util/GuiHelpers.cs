using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LANRITEC.Util
{
	/// <summary>
	/// Shows the wait cursor while a long operation runs (use with <c>using</c>); nested
	/// operations keep it until the outermost ends.
	/// </summary>
	public sealed class WaitOperation : IDisposable
	{
		[ThreadStatic]
		private static int depth;
		private static Cursor previous;
		private bool disposed;

		public WaitOperation()
		{
			if (depth++ == 0)
			{
				previous = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
			}
		}

		public void Dispose()
		{
			if (disposed)
				return;
			disposed = true;
			if (--depth == 0)
				Cursor.Current = previous != null ? previous : Cursors.Default;
		}
	}

	/// <summary>
	/// Runs delegates on the thread that made the queue (the UI thread), waiting for them
	/// (Invoke) or not (BeginInvoke).
	/// </summary>
	public class DelegateQueue : Component
	{
		private Control marshal;

		public DelegateQueue(IContainer container)
		{
			if (container != null)
				container.Add(this);
			marshal = new Control();
			marshal.CreateControl();
		}

		public object Invoke(Delegate method, object[] args)
		{
			if (marshal == null || !marshal.InvokeRequired)
				return method.DynamicInvoke(args);
			return marshal.Invoke(method, args);
		}

		public IAsyncResult BeginInvoke(Delegate method, object[] args)
		{
			return marshal.BeginInvoke(method, args);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && marshal != null)
			{
				marshal.Dispose();
				marshal = null;
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Loads images embedded in the GUI assembly.
	/// </summary>
	public sealed class ResourceHelper
	{
		private ResourceHelper()
		{
		}

		/// <summary>
		/// The cursor embedded under the name in the calling assembly (else in any loaded
		/// assembly), or null when there is none.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static Cursor LoadCursor(string name)
		{
			Assembly caller = Assembly.GetCallingAssembly();
			Cursor cursor = LoadCursor(caller, name);
			if (cursor != null)
				return cursor;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (assembly == caller || assembly.IsDynamic)
					continue;
				cursor = LoadCursor(assembly, name);
				if (cursor != null)
					return cursor;
			}
			return null;
		}

		private static Cursor LoadCursor(Assembly assembly, string name)
		{
			Stream stream = assembly.GetManifestResourceStream(name);
			if (stream == null)
				return null;
			using (stream)
			{
				try
				{
					return new Cursor(stream);
				}
				catch (Exception)
				{
					// Not a cursor the platform can read.
					return null;
				}
			}
		}

		/// <summary>
		/// The bitmap embedded under the name, or null when there is none.
		/// </summary>
		public static Bitmap LoadBitmap(string name)
		{
			using (Stream stream = typeof(ResourceHelper).Assembly.GetManifestResourceStream(name))
			{
				if (stream == null)
					return null;
				return new Bitmap(Image.FromStream(stream));
			}
		}
	}

	public delegate void EmptyEventHandler();

	/// <summary>
	/// Tells when the contents of the clipboard change. The clipboard is looked at on the UI
	/// thread twice a second while anybody listens: a change of its formats or of its text counts.
	/// </summary>
	public sealed class ClipboardViewer
	{
		private static EmptyEventHandler changed;
		private static Timer timer;
		private static string lastSignature;

		private ClipboardViewer()
		{
		}

		public static event EmptyEventHandler ClipboardChanged
		{
			add
			{
				changed += value;
				if (timer == null)
				{
					lastSignature = Signature();
					timer = new Timer();
					timer.Interval = 500;
					timer.Tick += new EventHandler(Timer_Tick);
					timer.Start();
				}
			}
			remove
			{
				changed -= value;
				if (changed == null && timer != null)
				{
					timer.Dispose();
					timer = null;
				}
			}
		}

		/// <summary>
		/// Formats and text of the clipboard, or null when it cannot be read.
		/// </summary>
		private static string Signature()
		{
			try
			{
				IDataObject data = Clipboard.GetDataObject();
				if (data == null)
					return string.Empty;
				string text = data.GetDataPresent(DataFormats.UnicodeText) ? data.GetData(DataFormats.UnicodeText) as string : null;
				return string.Join("|", data.GetFormats()) + "#" + (text == null ? "" : text.GetHashCode().ToString());
			}
			catch (Exception)
			{
				return null;
			}
		}

		private static void Timer_Tick(object sender, EventArgs e)
		{
			string signature = Signature();
			if (signature == null || signature == lastSignature)
				return;
			lastSignature = signature;
			if (changed != null)
				changed();
		}
	}

	/// <summary>
	/// The icon the Windows shell shows for files of an extension (none elsewhere).
	/// </summary>
	public sealed class IconExtractor
	{
		public enum IconSize
		{
			Large = 0x0,
			Small = 0x1
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		private struct SHFILEINFO
		{
			public IntPtr hIcon;
			public int iIcon;
			public uint dwAttributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
			public string szTypeName;
		}

		private const uint SHGFI_ICON = 0x100;
		private const uint SHGFI_USEFILEATTRIBUTES = 0x10;
		private const uint FILE_ATTRIBUTE_NORMAL = 0x80;

		[DllImport("shell32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr SHGetFileInfo(string path, uint attributes, ref SHFILEINFO info, uint size, uint flags);

		[DllImport("user32.dll")]
		private static extern bool DestroyIcon(IntPtr handle);

		private IconExtractor()
		{
		}

		/// <summary>
		/// The shell icon of the extension (e.g. ".txt") or file, or null when the shell gives none.
		/// Off Windows there is no shell: an existing file gets the icon Icon.ExtractAssociatedIcon
		/// gives for it.
		/// </summary>
		public static Icon IconFromExtensionShell(string extension, IconSize size)
		{
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				return System.IO.File.Exists(extension) ? Icon.ExtractAssociatedIcon(extension) : null;
			try
			{
				SHFILEINFO info = new SHFILEINFO();
				SHGetFileInfo(extension, FILE_ATTRIBUTE_NORMAL, ref info, (uint)Marshal.SizeOf(info),
					SHGFI_ICON | SHGFI_USEFILEATTRIBUTES | (uint)size);
				if (info.hIcon == IntPtr.Zero)
					return null;
				Icon icon = (Icon)Icon.FromHandle(info.hIcon).Clone();
				DestroyIcon(info.hIcon);
				return icon;
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}

namespace LANRITEC.GUI.Controls.FontComboBox
{
	/// <summary>
	/// Win32 LOGFONT (the fields the font lists read, in the native layout).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct LOGFONT
	{
		public int Height;
		public int Width;
		public int Escapement;
		public int Orientation;
		public int Weight;
		public byte Italic;
		public byte Underline;
		public byte StrikeOut;
		public byte CharSetX;
		public byte OutPrecision;
		public byte ClipPrecision;
		public byte Quality;
		public byte PitchAndFamily;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string FaceName;
	}

	/// <summary>
	/// Win32 ENUMLOGFONT.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct ENUMLOGFONT
	{
		public LOGFONT LogFont;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string FullName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string Style;
	}

	/// <summary>
	/// Win32 NEWTEXTMETRIC.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct NEWTEXTMETRIC
	{
		public int tmHeight;
		public int tmAscent;
		public int tmDescent;
		public int tmInternalLeading;
		public int tmExternalLeading;
		public int tmAveCharWidth;
		public int tmMaxCharWidth;
		public int tmWeight;
		public int tmOverhang;
		public int tmDigitizedAspectX;
		public int tmDigitizedAspectY;
		public char tmFirstChar;
		public char tmLastChar;
		public char tmDefaultChar;
		public char tmBreakChar;
		public byte tmItalic;
		public byte tmUnderlined;
		public byte tmStruckOut;
		public byte tmPitchAndFamily;
		public byte tmCharSet;
		public int ntmFlags;
		public int ntmSizeEM;
		public int ntmCellHeight;
		public int ntmAvgWidth;
	}

	/// <summary>
	/// Font types reported by EnumFontFamilies.
	/// </summary>
	public enum FontType
	{
		RASTER_FONTTYPE = 0x1,
		DEVICE_FONTTYPE = 0x2,
		TRUETYPE_FONTTYPE = 0x4
	}
}
