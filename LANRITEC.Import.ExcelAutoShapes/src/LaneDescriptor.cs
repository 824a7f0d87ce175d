/*
 * Holds a lane's name, column, row, width and left and right bounds, with -1 marking an unset
 * column or row. It also hands out sequence numbers from one counter shared by all instances.
 */
using System.Runtime;
using Microsoft.Win32;

namespace LANRITEC.Import.ExcelAutoShapes
{
	public class LaneDescriptor
	{
		/// <summary>
		/// Shared by every instance; each constructor call resets it to zero, so numbering restarts
		/// whenever a new descriptor is made.
		/// </summary>
		static int sequenceno=0;
        int col = -1;
        int row = -1;
        int width = 0;
        int left = 0;
        int right = 0;
        string name = "";
        ExcelHelper helper=null;
		public LaneDescriptor(ExcelHelper excelhelper)
		{
			name="";
			col=-1;
			row=-1;
			width=0;
			left=0;
			right=0;
			sequenceno=0;
            helper = excelhelper;
        }
        public static int NextSequenceNumber()
        {
            // Increments first and returns the new value, so after a constructor call the next
            // calls return 1, then 2, then 3.
            return sequenceno = sequenceno +1;
        }

        public string Name { get { return name; } set { name = value; } }
        public int Column { get { return col; } set { col = value; } }
        public int Left { get { return left; } set { left = value; } }
        public int Row { get { return row; } set { row = value; } }
        public int Width { get { return width; } set { width = value; } }
        public int Right { get { return right; } set { right = value; } }

    }
}
