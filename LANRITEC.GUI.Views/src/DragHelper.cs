using System;

namespace LANRITEC.GUI.Views.Navigator
{
	/// <summary>
	/// The drag image of the navigator tree (comctl32's ImageList_* drag calls on Windows). It
	/// draws no image, so it runs under Mono too; the drag itself goes on as the viewer starts it.
	/// </summary>
	public sealed class DragHelper
	{
		private DragHelper()
		{
		}

		public static bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot)
		{
			return true;
		}

		public static bool ImageList_DragEnter(IntPtr hwndLock, int x, int y)
		{
			return true;
		}

		public static bool ImageList_DragMove(int x, int y)
		{
			return true;
		}

		public static bool ImageList_DragLeave(IntPtr hwndLock)
		{
			return true;
		}

		public static bool ImageList_DragShowNolock(bool fShow)
		{
			return true;
		}

		public static void ImageList_EndDrag()
		{
		}
	}
}
