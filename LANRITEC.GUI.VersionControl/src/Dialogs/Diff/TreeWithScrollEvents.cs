/*
 * Extends TreeView with a Scrolled event, raised from the window procedure for vertical and
 * horizontal scroll messages. It also adds properties that read and write the native scroll bar
 * range and position through GetScrollInfo and SetScrollInfo. Each property builds a fresh
 * SCROLLINFO, sets cbSize, and sets an fMask that names only the fields it uses, so the call
 * ignores the other fields. The properties read Handle, so using them creates the window handle if
 * it does not exist yet.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using LANRITEC.Util;
using LANRITEC.Util.Win32Api;
using LANRITEC.Core.Runtime;

namespace LANRITEC.GUI.VersionControl.Dialogs.Diff
{
	public class TreeWithScrollEvents : TreeView
	{
		/// <summary>
		/// Bar identifiers passed as nBar to the scroll-info calls: 0 selects the horizontal bar
		/// and 1 the vertical bar.
		/// </summary>
		private const int SB_HORZ = 0;
		private const int SB_VERT = 1;

		[System.ComponentModel.Category("Action")]
		public event ScrollEventHandler Scrolled;

		/// <summary>
		/// Maps a Win32 scroll bar code to a ScrollEventType, returning First for any code not
		/// listed.
		/// </summary>
		private ScrollEventType ScrollTypeFromWParam(int wParam) {
			ScrollEventType eventType = ScrollEventType.First;

			switch (wParam) {
				case (int) SBCODES.SB_THUMBTRACK:
					eventType = ScrollEventType.ThumbTrack;
					break;
				case (int) SBCODES.SB_THUMBPOSITION:
					eventType = ScrollEventType.ThumbPosition;
					break;
				case (int) SBCODES.SB_LINEUP:
					eventType = ScrollEventType.SmallDecrement;
					break;
				case (int) SBCODES.SB_LINEDOWN:
					eventType = ScrollEventType.SmallIncrement;
					break;
				case (int) SBCODES.SB_PAGEUP:
					eventType = ScrollEventType.LargeDecrement;
					break;
				case (int) SBCODES.SB_PAGEDOWN:
					eventType = ScrollEventType.LargeIncrement;
					break;
				case (int) SBCODES.SB_TOP:
					eventType = ScrollEventType.First;
					break;
				case (int) SBCODES.SB_BOTTOM:
					eventType = ScrollEventType.Last;
					break;
				case (int) SBCODES.SB_ENDSCROLL:
					eventType = ScrollEventType.EndScroll;
					break;
			}

			return eventType;
		}


		protected override void WndProc(ref Message m) {
			// When no handler is attached, the scroll-info query is skipped and the message goes
			// straight to the base procedure.
			if (Scrolled != null && (m.Msg == (int) WindowsMessages.WM_VSCROLL || m.Msg == (int) WindowsMessages.WM_HSCROLL)) {
				int nBar = (m.Msg == (int) WindowsMessages.WM_VSCROLL) ? SB_VERT : SB_HORZ;

				SCROLLINFO si = new SCROLLINFO();
				si.fMask = SIFlags.SIF_PAGE | SIFlags.SIF_RANGE | SIFlags.SIF_POS | SIFlags.SIF_TRACKPOS;
				si.cbSize = Marshal.SizeOf(si);
				User.GetScrollInfo(m.HWnd, nBar, ref si);

				// The high word of wParam holds the thumb position and the low word holds the
				// scroll code. Shifting left then right by 16 keeps the low 16 bits, so a wParam
				// of 0x00050004 gives position 5 and code 4.
				int nCurrentPosition = m.WParam.ToInt32() >> 16;
				int nScrollCode = m.WParam.ToInt32() << 16 >> 16;

				// The cast works because ScrollEventType values equal the Win32 scroll codes, so
				// code 4 becomes ThumbPosition and code 5 becomes ThumbTrack.
				ScrollEventType eventType = (ScrollEventType) nScrollCode;
				// While the thumb is dragged or released, the position carried in wParam is used;
				// for every other code the bar's nPos from GetScrollInfo is used.
				int nNewScrollPosition = (eventType == ScrollEventType.ThumbPosition || eventType == ScrollEventType.ThumbTrack) ? nCurrentPosition : si.nPos;

				ScrollOrientation orientation = (nBar == SB_VERT) ? ScrollOrientation.VerticalScroll : ScrollOrientation.HorizontalScroll;

				ScrollEventArgs scrollEvent = new ScrollEventArgs(eventType, nNewScrollPosition, orientation);
				Scrolled(this, scrollEvent);

			}

			base.WndProc(ref m); // always let the original WndProc have the final say
		}





		#region VScrollRange
		/// <summary>
		/// Retrieves the current vertical range.
		/// </summary>
		public Size VScrollRange {
			// The range is packed into a Size, with Width holding nMin and Height holding nMax, so
			// a range of 0..120 reads as Size(0, 120).
			get {
				SCROLLINFO si = new SCROLLINFO();
				si.fMask = SIFlags.SIF_RANGE;
				si.cbSize = Marshal.SizeOf(si);
				User.GetScrollInfo(this.Handle, SB_VERT, ref si);
				return new Size(si.nMin, si.nMax);
			}
			set {
				SCROLLINFO si = new SCROLLINFO();
				si.fMask = SIFlags.SIF_RANGE;
				si.cbSize = Marshal.SizeOf(si);
				si.nMin = value.Width;
				si.nMax = value.Height;

				// The final true asks Windows to redraw the scroll bar after the range changes.
				User.SetScrollInfo(this.Handle, SB_VERT, ref si, true);
			}
		}
		/// <summary>
		/// Retrieves the current horizontal range.
		/// </summary>
		public Size HScrollRange {
			get {
				SCROLLINFO si = new SCROLLINFO();
				si.fMask = SIFlags.SIF_RANGE;
				si.cbSize = Marshal.SizeOf(si);
				User.GetScrollInfo(this.Handle, SB_HORZ, ref si);
				return new Size(si.nMin, si.nMax);
			}
			set {
				SCROLLINFO si = new SCROLLINFO();
				si.fMask = SIFlags.SIF_RANGE;
				si.cbSize = Marshal.SizeOf(si);
				si.nMin = value.Width;
				si.nMax = value.Height;

				User.SetScrollInfo(this.Handle, SB_HORZ, ref si, true);
			}
		}
		#endregion



		#region VScrollPos
		/// <summary>
		/// Retrieves the current vertical scroll's position.
		/// </summary>
		public int VScrollPos {
			get {
				SCROLLINFO si = new SCROLLINFO();
				si.fMask = SIFlags.SIF_POS;
				si.cbSize = Marshal.SizeOf(si);
				User.GetScrollInfo(this.Handle, SB_VERT, ref si);
				return si.nPos;
			}
			set {
				SCROLLINFO si = new SCROLLINFO();
				si.fMask = SIFlags.SIF_POS;
				si.cbSize = Marshal.SizeOf(si);
				si.nPos = value;

				// Windows clamps the new position into the bar's current range before redrawing
				// it.
				User.SetScrollInfo(this.Handle, SB_VERT, ref si, true);
			}
		}
		/// <summary>
		/// Retrieves the current horizontal scroll's position.
		/// </summary>
		public int HScrollPos {
			get {
				SCROLLINFO si = new SCROLLINFO();
				si.fMask = SIFlags.SIF_POS;
				si.cbSize = Marshal.SizeOf(si);
				User.GetScrollInfo(this.Handle, SB_HORZ, ref si);
				return si.nPos;
			}
			set {
				SCROLLINFO si = new SCROLLINFO();
				si.fMask = SIFlags.SIF_POS;
				si.cbSize = Marshal.SizeOf(si);
				si.nPos = value;

				User.SetScrollInfo(this.Handle, SB_HORZ, ref si, true);
			}
		}
		#endregion
	}
}
