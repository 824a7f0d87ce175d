using System;
using System.Collections;
using System.Collections.Generic;


namespace LANRITEC.GUI.Editors.BPMN.Layout
{
	/// <summary>
	/// Places objects of a flow graph into lanes, lines and columns so that each object sits one
	/// column right of its rightmost predecessor, and same-lane objects that would share a cell are
	/// pushed down onto further lines.
	/// </summary>
	public class HorizontalLaneSorter
	{
		public Hashtable laneInfos = null;
		public ArrayList objectInfos = null;
		private bool[,] objectGraph = null;

		/// <summary>
		/// Object ids serve directly as indexes into objectInfos and the graph matrix, so they must
		/// lie in 0..objects.Length-1 and the matrix must be at least that size.
		/// </summary>
		public HorizontalLaneSorter(int[] lanes, int[] objects, int[] objectLanes, bool[,] objectGraph)
		{
			this.Init(lanes, objects, objectLanes, objectGraph);
		}

		// Initializes the boolean matrix of (objectIndex1, objectIndex2) => (objectIndex1 -> objectIndex2)
		public void Init(int[] lanes, int[] objects, int[] objectLanes, bool[,] graph)
		{ 
			int laneCount = lanes.Length;
			int objectCount = objects.Length;
			
			// Create the hashtable - <lane, LaneInfo>
			this.laneInfos = new Hashtable();
			for (int i = 0; i < laneCount; i++)
			{
				this.laneInfos[lanes[i]] = new LaneInfo(lanes[i], i);
			}

			// Create the list of object infos
			this.objectInfos = System.Collections.ArrayList.Repeat(null, objectCount);
			for (int j = 0; j < objectCount; j++)
			{
				// Every object starts in column 0, with its line taken from its index; the lane's
				// list is therefore not sorted by line and column until SortObjectInfos runs.
				this.objectInfos[objects[j]] = new ObjectInfo(objects[j], objectLanes[j], 0, j);
				
				// Add the object info to the list of its lane
				((LaneInfo)this.laneInfos[objectLanes[j]]).ObjectInfos.Add(this.objectInfos[objects[j]]);
			}

			// Create the graph with reversed connections
			this.objectGraph = (bool[,]) graph.Clone();
			for (int j = 0; j < objectCount; j++)
			{
				// Eliminate self connections
				this.objectGraph[objects[j],objects[j]] = false;
				
				// Set connection direction
				for (int k = 0; k < j; k++)
				{
					// Any edge from a later object to an earlier one (by position in objects) is
					// turned into earlier -> later, leaving an acyclic graph; without this, Sort
					// could loop forever on cycles. Example: objects {0,1} with edge 1->0 becomes
					// 0->1.
					if (this.objectGraph[objects[j],objects[k]])
					{
						this.objectGraph[objects[j],objects[k]] = false;
						this.objectGraph[objects[k],objects[j]] = true;
					}
				}
			}
		}

		// Gets a list of the predecessor objects in the specified info object's lane
		public static ArrayList GetSameLanePredecessors(ObjectInfo objectInfo, ArrayList allPredecessors)
		{
			ArrayList predecessors = new ArrayList();
			foreach (ObjectInfo subject in allPredecessors)
			{
				if (subject.Lane == objectInfo.Lane)
					predecessors.Add(subject);
			}

			return predecessors;
		}

		// Gets a list of the predecessor objects in the specified info object's lane from the lane info
		public ArrayList GetSameLanePredecessors(ObjectInfo objectInfo)
		{
			ArrayList predecessors = new ArrayList();
			LaneInfo laneInfo = (LaneInfo) laneInfos[objectInfo.Lane];
			
			int count = laneInfo.ObjectInfos.Count;
			for(int i = 0; i < count; i++)
			{
				if (this.objectGraph[((ObjectInfo) laneInfo.ObjectInfos[i]).Object,objectInfo.Object])
					predecessors.Add(laneInfo.ObjectInfos[i]);
			}

			return predecessors;
		}

		// Gets a list of the predecessors of the specified info object
		public ArrayList GetAllPredecessors(ObjectInfo objectInfo)
		{
			ArrayList predecessors = new ArrayList();
			// Loops over the matrix dimension, not the object count; this relies on objectInfos
			// having the same length as that dimension.
			int count = this.ObjectCount;
			for (int i = 0; i < count; i++)
			{
				if (this.objectGraph[i,objectInfo.Object])
					predecessors.Add(this.objectInfos[i]);
			}

			return predecessors;
		}

		// Sorts the layout
		public void Sort()
		{
			// Loop until all objects are sorted
			bool betterLayout = true;
			// Repeats full passes until one pass moves nothing; because the graph is acyclic,
			// columns only settle.
			while (betterLayout)
			{
				betterLayout = false;
				foreach (ObjectInfo objectInfo in this.objectInfos)
				{
					// Check a single object
					if (this.CheckObject(objectInfo))
					{
						betterLayout = true;

						// After changes, re-sort the lane
						((LaneInfo) laneInfos[objectInfo.Lane]).SortObjectInfos();
					}
				}
			}
		}
		protected bool CheckObject(ObjectInfo objectInfo)
		{
			LaneInfo laneInfo = (LaneInfo) this.laneInfos[objectInfo.Lane];
			
			ArrayList predecessors = this.GetAllPredecessors(objectInfo);
			if (predecessors.Count == 0)
			{
				// A source object belongs in column 0; it moves only when it is further right.
				if (objectInfo.Column > 0)
				{
					objectInfo.Line = laneInfo.GetFirstFreeLine(objectInfo.Line, 0, -1);
					objectInfo.Column = 0;
					return true;
				}
				return false;
			}
			else
			{
				// Compute the minimal column given all predecessors
				int column = -1;
				foreach (ObjectInfo sub in predecessors)
				{
					if (sub.Column > column)
						column = sub.Column;
				}
				// Column is one past the largest predecessor column. Example: predecessors in
				// columns 0 and 2 give 3.
				column++;

				// Compute the line where the object would be placed in its new column
				// The following lines do not maintain edge directions, because even for edges that go back we
				// establish an order (this is changed in Init())
				ArrayList sameLanePredecessors = this.GetSameLanePredecessors(objectInfo);
				// Takes the line of the last same-lane predecessor in the lane's sorted order,
				// which is the one furthest down.
				int line = (sameLanePredecessors.Count==0) ? 0 : ((ObjectInfo)sameLanePredecessors[sameLanePredecessors.Count-1]).Line;
				if (sameLanePredecessors.Count > 0 && objectInfo.Line == line && objectInfo.Column == column)
				{
					if (!this.CheckLineValid(line, column, objectInfo.Object, laneInfo))
					{
						// Collect the objects that are also in the column 'column' and in the lines 'line' and below.
						// Set their lines been increased by 1, effectively moving them below the object
						ArrayList doneObjectInfos = new ArrayList();
						int beginLine = line;
						int endLine = laneInfo.LineCount;
						// Shifts the contiguous run of objects in this column starting at 'line'
						// down by one, stopping at the first empty cell.
						for (int i = beginLine; i < endLine; i++)
						{
							ObjectInfo info = laneInfo.GetObjectAt(i, column);
							if (info == null)
							{
								break;
							}
							doneObjectInfos.Add(info);
						}
						foreach (object obj in doneObjectInfos)
						{
							ObjectInfo info = (ObjectInfo) obj;
							info.Line++;
						}

						return true;
					}
				}

				// Last computed line is guaranteed to be free in the respective column
				int freeLine = laneInfo.GetFirstFreeLine(line, column, objectInfo.Object);
				// GetFirstFreeLine may stop on the object's own cell, which is why the cell can be
				// non-null here.
				if (laneInfo.GetObjectAt(freeLine, column) == null)
				{
					if (freeLine == line)
					{
						// We can place the object at the same line we would but after getting the
						//		first position that's guaranteed to be free in the respective column.
						//		But we also have to check if this position would be valid as we would place it by the initial line
						//		(because if that is invalid, we would have overlaps).
						if (!this.CheckLineValid(freeLine, column, objectInfo.Object, laneInfo))
							freeLine = laneInfo.GetFirstFreeLine(freeLine+1, column, objectInfo.Object);
					}
				}
				line = freeLine;
				
				// Check if we have to change layout
				if (objectInfo.Line == line && objectInfo.Column == column)
					return false;
				else
				{
					objectInfo.Line = line;
					objectInfo.Column = column;
					return true;
				}
			}
		}
		private bool CheckLineValid(int line, int column, int obj, LaneInfo laneInfo)
		{
			// Finds the first entry on 'line'; the probe's column of 0 sorts before every real
			// entry on that line.
			int index = laneInfo.ObjectInfos.BinarySearch(new ObjectInfo(-1,-1, line, 0), null);
			if (index < 0)
				index = ~index;

			bool overlap = false;
			int count = laneInfo.ObjectInfos.Count;
			for(int i = index; i < count; i++)
			{
				ObjectInfo objectInfo = (ObjectInfo) laneInfo.ObjectInfos[i];
				// Only objects to the left on the same line are scanned; the line is rejected once
				// a predecessor of obj has been found and a further object follows it.
				if (objectInfo.Line != line || objectInfo.Column >= column)
				{
					break;
				}
				if(overlap)
					return false;
				if(this.objectGraph[objectInfo.Object,obj])
					overlap = true;
			}
			return true;
		}
		public ArrayList GetObjectsOnColumn(int column)
		{
			ArrayList result = new ArrayList();

			foreach (LaneInfo laneInfo in this.laneInfos.Values)
			{
				result.AddRange(laneInfo.GetObjectsOnColumn(column));
			}

			return result;
		}

		// Returns the number of objects
		protected int ObjectCount { get { return this.objectGraph.GetLength(0); } }

		// Returns the number of lanes
		protected int LaneCount { get { return this.laneInfos.Count; } }

		// Returns the number of columns
		public int ColumnCount
		{ 
			get
			{
				int columnCount = 0;
				int laneColumnCount;
				foreach (LaneInfo laneInfo in this.laneInfos.Values)
				{
					laneColumnCount = laneInfo.ColumnCount;
					if (laneColumnCount > columnCount)
						columnCount = laneColumnCount;
				}

				return columnCount;
			}
		}
		
		// Object info subclass
		public class ObjectInfo : System.IComparable
		{
			public int Object = 0;
			public int Lane = 0;
			public int Line = 0;
			public int Column = 0;

			public ObjectInfo(int obj, int lane, int line, int column)
			{
				this.Object = obj;
				this.Lane = lane;
				this.Line = line;
				this.Column = column;
			}

			#region IComparable Members

			public int CompareTo(object obj)
			{
				ObjectInfo oi = (ObjectInfo) obj;
				// Orders by line and then column; subtraction is safe for the small non-negative
				// values used here.
				return (this.Line != oi.Line ? this.Line-oi.Line : this.Column-oi.Column);
			}

			#endregion
		}

		// Lane info subclass
		public class LaneInfo
		{
			public int Lane = 0;
			public System.Collections.ArrayList ObjectInfos = null;

			/// <summary>
			/// beginLine is not used.
			/// </summary>
			public LaneInfo(int lane, int beginLine)
			{
				this.Lane = lane;
				this.ObjectInfos = new System.Collections.ArrayList();
			}

			public int LineCount
			{ 
				get
				{
					// The last entry has the largest line, but only while the list stays sorted.
					return (this.ObjectInfos.Count > 0 ? ((ObjectInfo) this.ObjectInfos[this.ObjectInfos.Count-1]).Line+1 : 0);
				}
			}

			public int ColumnCount
			{ 
				get
				{
					int columnCount = 0;
					if (this.ObjectInfos.Count > 0)
					{
						// Relies on the ObjectInfos being sorted ascending first by Line and then by Column.
						int firstIndex = 0; // Inclusive
						int lastIndex = this.ObjectInfos.Count; // Exclusive
						columnCount = ((ObjectInfo) this.ObjectInfos[lastIndex-1]).Column; //First guess: Use the last object's column

						ObjectInfo searchObjectInfo = new ObjectInfo(-1, -1, 0, 0);
						// Starts at the first non-empty line; it is not always 0.
						int beginLine = ((ObjectInfo) ObjectInfos[0]).Line; // The first ObjectInfo's line is the first non-empty line.
						int endLine = this.LineCount;
						for (int line = beginLine; line < endLine; line++)
						{
							// Instead of BinarySearch(line), we search for line+1 to find the end of the line
							searchObjectInfo.Line = line+1;
							int index = this.ObjectInfos.BinarySearch(firstIndex, lastIndex-firstIndex, searchObjectInfo, null);

							if (index < 0)
								index = ~index;
							int col = ((ObjectInfo) this.ObjectInfos[index-1]).Column;
							if (col > columnCount)
								columnCount = col;

							// The next line will be bigger or equal the found line
							firstIndex = index;
							if (index < lastIndex)
								line = ((ObjectInfo) this.ObjectInfos[index]).Line-1;
						}
						// Turns the largest zero-based column into a count; an empty lane gives 0.
						columnCount++;
					}

					return columnCount;
				}
			}

			// Finds the ObjectInfo for the specified object
			public ObjectInfo GetObjectInfo(int obj)
			{
				int count = this.ObjectInfos.Count;
				for (int i = 0; i < count; i++)
				{
					ObjectInfo objectInfo = (ObjectInfo) this.ObjectInfos[i];
					if (objectInfo.Object == obj)
						return objectInfo;
				}

				return null;
			}

			// Sorts the object infos
			public void SortObjectInfos()
			{
				if (this.ObjectInfos.Count > 0)
					this.ObjectInfos.Sort(null);
			}

			// Returns the object at the specified line and column
			public ObjectInfo GetObjectAt(int line, int column)
			{
				ObjectInfo result = null;
				if (this.ObjectInfos.Count > 0)
				{
					int index = this.ObjectInfos.BinarySearch(new ObjectInfo(-1, -1, line, column), null);
					if (index >= 0)
						result = (ObjectInfo) this.ObjectInfos[index];
				}
				return result;
			}

			// Returns a list of the object infos at the specified line
			public ArrayList GetObjectsOnLine(int line)
			{
				ArrayList result = new ArrayList();
				if (this.ObjectInfos.Count > 0)
				{
					// Find first line that is line or greater
					int firstIndex = this.ObjectInfos.BinarySearch(new ObjectInfo(-1, -1, line, 0));

					// Add all objects on that line to the result
					if (firstIndex < 0)
						firstIndex = ~firstIndex;
					int count = this.ObjectInfos.Count;
					for (int i = firstIndex; i < count; i++)
					{
						ObjectInfo objectInfo = (ObjectInfo) this.ObjectInfos[i];
						if (objectInfo.Line == line)
							result.Add(objectInfo);
						else
							break;
					}
				}

				return result;
			}

			// Returns a list of the object infos at the specified column
			public ArrayList GetObjectsOnColumn(int column)
			{
				ArrayList result = new ArrayList();
				if (this.ObjectInfos.Count > 0)
				{
					// Initialize counters
					int firstIndex = 0; // Inclusive
					int lastIndex = this.ObjectInfos.Count; // Exclusive

					// Find the first object
					ObjectInfo firstObjectInfo = (ObjectInfo) this.ObjectInfos[0];
	
					// Check all lines
					int beginLine = 0;
					int endLine = this.LineCount;
					for (int line = beginLine; line < endLine; line++)
					{
						// Check if we are on the first object
						if (firstObjectInfo != null && firstObjectInfo.Line <= line)
						{
							int index = this.ObjectInfos.BinarySearch(firstIndex, lastIndex-firstIndex, new ObjectInfo(-1, -1, line, column), null);
							if (index >= 0)
							{
								result.Add(this.ObjectInfos[index]);
								firstIndex = index + 1;
							}
							else
								firstIndex = ~index;

							// Get the next first object
							firstObjectInfo = (firstIndex < lastIndex ? (ObjectInfo) this.ObjectInfos[firstIndex] : null);
						}
					}
				}

				return result;
			}

			// Gets the first free space in the lane starting at the specified position in the specified column
			// excluding the specified object
			public int GetFirstFreeLine(int line, int column, int excludingObject)
			{
				// With an empty lane, or one holding only the excluded object, any line counts as
				// free.
				if ((this.ObjectInfos.Count == 0) || ((this.ObjectInfos.Count == 1) && (((ObjectInfo)this.ObjectInfos[0]).Object == excludingObject)))
					return line;

				// Initialize counters
				int firstIndex = 0; // Inclusive
				int lastIndex = this.ObjectInfos.Count; // Exclusive

				// Check all lines to find the first empty one
				ObjectInfo findObjectInfo = new ObjectInfo(-1, -1, line, column);
				int lineCount = this.LineCount;
				while (line < lineCount)
				{
					findObjectInfo.Line = line;
					// The search range shrinks after each hit because the cells found lie in
					// increasing order.
					int index = this.ObjectInfos.BinarySearch(firstIndex, lastIndex-firstIndex, findObjectInfo, null);
					if (index < 0)
						break;
					firstIndex = index+1;

					// The position is free if it holds the excluded object
					if (((ObjectInfo)ObjectInfos[index]).Object == excludingObject)
						break;

					line++;
				}

				return line;
			}
		}
	}
}
