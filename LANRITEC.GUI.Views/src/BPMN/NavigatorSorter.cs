using System;
using System.Collections;
using System.Collections.Generic;

using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources.Impl.Workspace;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;

namespace LANRITEC.GUI.Views.Navigator.BPMN
{
	/// <summary>
	/// Sorter for the elements shown in the navigator tree
	/// </summary>
	public class NavigatorSorter : ViewerSorter
	{
		// Constants to define the order
		// Those constants are used for the first hash look up

		/// <summary>
		/// Initializes the sorting hash table
		/// </summary>
		public static Hashtable hash = new Hashtable();

		/// <summary>
		/// Constant to define elements that are not contained in the lookup hash for the hash look-up (mean unsorted)
		/// </summary>
		public static int MaxValue = 1000;

		// extension hash table

		/// <summary>
		/// Hash for the sort order of file extensions
		/// </summary>
		public static Hashtable extHash = new Hashtable();

		// resource sorters per resource type 


		/// <summary>
		/// dictionary with sub sorters
		/// </summary>
		public static Dictionary<Type, ViewerSorter> subSorters = new Dictionary<Type,ViewerSorter>();

		/// <summary>
		/// Constructor
		/// </summary>

		#region Constructor
		static NavigatorSorter()
		{
			//
			// Workspace resources
			//
			hash[typeof(XmlProject)]	= 1;
			// Lower values sort first. Projects (1) come before folders (2), and folders before
			// files (3). Types that share a value are ordered by the base comparison.
			hash[typeof(RelativeFolder)]		= 2;
			hash[typeof(RelativeFile)]		= 3;
            // Keys must be exact runtime types, because GetNavigatorIndex never walks base
            // classes. A derived type without its own entry gets MaxValue.
            hash[typeof(BPD_MeasurePoint)]   = 10;
			hash[typeof(BPD_Diagram)]		= 11;
            hash[typeof(BPD_Pool)] = 12;
			hash[typeof(BPD_Swimlane)]	= 13;
            // Start events (20) come before the shared group at 25 (tasks, subprocesses, gateways,
            // intermediate events). That group comes before flows (28), and flows before end
            // events (30).
            hash[typeof(BPD_StartEvent)]   = 20;
            hash[typeof(BPD_Task)] = 25;
            hash[typeof(BPD_SubProcess)] = 25;
            hash[typeof(BPD_Complex)] = 25;
            hash[typeof(BPD_Gate)] = 25;
            hash[typeof(BPD_Gateway)] = 25;
            hash[typeof(BPD_AND)] = 25;
            hash[typeof(BPD_OR)] = 25;
            hash[typeof(BPD_XOR)] = 25;
            hash[typeof(BPD_Complex)] = 25;
            hash[typeof(BPD_IntermediateEvent)] = 25;
            hash[typeof(BPD_Event)] = 25;
            hash[typeof(BPD_EventTrigger)] = 27;
			hash[typeof(BPD_MessageFlow)]	= 28;
			hash[typeof(BPD_SequenceFlow)]	= 28;
            hash[typeof(BPD_Association)] = 28;
			hash[typeof(BPD_EndEvent)]	= 30;
			hash[typeof(BPD_Artifact)]	= 40;
            hash[typeof(BPD_Property)] = 50;
            hash[typeof(BPD_Object)] = 60;
            hash[typeof(BPD_Base)] = 61;
			hash[typeof(BP_Department)] = 70;
			hash[typeof(BP_Role)] = 71;
            
            //
			// File extensions
			//

			extHash[".MODEL"]	= 1;
			// Keys are upper-case with a leading dot because CompareRelativeFiles upper-cases
			// FileExtension before the lookup. .MODEL files come first.
			extHash[".ORGSTRUCTURE"]	= 2;
            extHash[".CATEGORIES"] = 3;
		}
		#endregion

		/// <summary>
		/// Adds a new ResourceSorter for a specific type of resource object
		/// </summary>
		/// <param name="type">resource type for which the sorter should be used</param>
		/// <param name="sorter">sorter object to use for all element of the type specified</param>

		#region AddSubSorter
		public static void AddSubSorter(Type type, ViewerSorter sorter)
		{
			// Replaces any sorter already registered for the same type.
			subSorters[type] = sorter;
		}
		#endregion

		/// <summary>
		/// Removes the RessourceSorter for element of the type specified
		/// </summary>
		/// <param name="type"></param>
		#region RemoveSubSorter
		public static void RemoveSubSorter(Type type)
		{
			// Removing a type with no registered sorter does nothing.
			subSorters.Remove(type);
		}
		#endregion

		/// <summary>
		/// Method to get the sort index for an element.
		/// </summary>
		/// <param name="obj">business object</param>
		/// <returns>the index of the element</returns>
		#region GetNavigatorIndex
		public static int GetNavigatorIndex(object obj)
		{
			if (obj == null) 
			{
				// A null element sorts with the unlisted types, after every listed one.
				return MaxValue;
			}

			// first look for the exact data type
			object index = hash[obj.GetType()];
			// Unlisted types get MaxValue (1000), so they follow every indexed type.
			return index == null ? MaxValue : (int)index;
			
		}
		#endregion

		/// <summary>
		/// Method to compare two relative files
		/// </summary>
		/// <param name="viewer"></param>
		/// <param name="file1"></param>
		/// <param name="file2"></param>
		/// <returns></returns>
		#region CompareRelativeFiles
		public int CompareRelativeFiles(Viewer viewer, RelativeFile file1, RelativeFile file2)
		{
			// get the file extension
			string ext1 = file1.FileExtension.ToUpper();
			// Upper-casing makes ".model" and ".MODEL" equal here, so they share one order value.
			string ext2 = file2.FileExtension.ToUpper();

			// if the file extensions are equal compare both as usual
			if (ext1 == ext2) return base.Compare(viewer, file1, file2);
			
			// get the values from the hash table
			int value1 =  extHash.ContainsKey(ext1) ? (int)extHash[ext1] : MaxValue;
			// A listed extension against an unlisted one gives a negative difference, e.g. 1 -
			// 1000 = -999, so known file types come first.
			int value2 =  extHash.ContainsKey(ext2) ? (int)extHash[ext2]  : MaxValue;

			// if there is no value for both items compare by extensions
			if (value1 == MaxValue && value2 == MaxValue)
			{
				// Two unlisted extensions are ordered by name, e.g. ".BAK" before ".TXT".
				return string.Compare(ext1, ext2);
			}

			// else return the difference
			return value1 - value2;
		}
		#endregion

		/// <summary>
		/// Method to compare two object elements
		/// </summary>
		/// <param name="viewer"></param>
		/// <param name="element1"></param>
		/// <param name="element2"></param>
		/// <returns></returns>
		#region Compare
		public override int Compare(Viewer viewer, object element1, object element2)
		{
			// if both are relative files use the file extensions to compare
			if (element1 is RelativeFile && element2 is RelativeFile)
			{
				// Two files are ordered by extension, not by the type index they would share.
				return this.CompareRelativeFiles(viewer, element1 as RelativeFile, element2 as RelativeFile);
			}
			
			// get the index from the hash look up
			int index1 = GetNavigatorIndex(element1);
			// A file paired with a non-file element is ordered by type index like any other
			// element.
			int index2 = GetNavigatorIndex(element2);

			// if both indices are max we try the sub sorters
			if (index1 == MaxValue && index2 == MaxValue)
			{	
				// get the sub sorters and iterate through all
				foreach (Type type in subSorters.Keys) 
				{
					// if the sub type matches the type of the element use the sorter to 
					// sort and return the value
					if (type.IsInstanceOfType(element1)) 
					{
						// Sub-sorters are only consulted when both elements are unlisted. Only
						// element1 selects the sorter, and the first registered type it is an
						// instance of wins.
						return subSorters[type].Compare(viewer, element1, element2);
					}
				}

				// else we use the index compare of the base class
				return base.Compare(viewer, element1, element2);
			}

			// else return the index hash difference 
			int value = index1-index2;
			// Equal indices, e.g. a task and a gateway both at 25, fall back to the base
			// comparison. Otherwise the lower index sorts first.
			return value == 0 ? base.Compare(viewer, element1, element2) : value;
		}
		#endregion
	}

	
}
