using System;
using System.Runtime.InteropServices;

namespace LANRITEC.Util.Win32Api{
	/// <summary>
	/// The scroll bar functions of user32.
	/// </summary>
	public abstract class User{
		[DllImport("user32.dll")]
		public static extern bool GetScrollInfo(IntPtr hwnd, int nBar, ref SCROLLINFO lpsi);

		[DllImport("user32.dll")]
		public static extern int SetScrollInfo(IntPtr hwnd, int nBar, ref SCROLLINFO lpsi, bool redraw);
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct SCROLLINFO{
		public int cbSize;
		public SIFlags fMask;
		public int nMin;
		public int nMax;
		public int nPage;
		public int nPos;
		public int nTrackPos;
	}

	/// <summary>
	/// The members of SCROLLINFO to get or set.
	/// </summary>
	[Flags]
	public enum SIFlags : uint{
		SIF_RANGE = 0x0001,
		SIF_PAGE = 0x0002,
		SIF_POS = 0x0004,
		SIF_TRACKPOS = 0x0010
	}

	/// <summary>
	/// The scroll requests of WM_HSCROLL and WM_VSCROLL (low word of wParam).
	/// </summary>
	public enum SBCODES{
		SB_LINEUP = 0,
		SB_LINEDOWN = 1,
		SB_PAGEUP = 2,
		SB_PAGEDOWN = 3,
		SB_THUMBPOSITION = 4,
		SB_THUMBTRACK = 5,
		SB_TOP = 6,
		SB_BOTTOM = 7,
		SB_ENDSCROLL = 8
	}

	public enum WindowsMessages{
		WM_HSCROLL = 0x0114,
		WM_VSCROLL = 0x0115
	}
}
