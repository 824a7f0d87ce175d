/*
 * Builds swimlanes in a diagram's main pool from lane descriptors parsed from Excel, then assigns
 * Excel shapes to those lanes by horizontal position. CreateLanes fills the static Lanes list that
 * EnclosingLane walks, so it must run first. Each lane is registered in IDHelper under its ID and
 * its descriptor name, and EnclosingLane finds it by that name.
 */
using System;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;


namespace LANRITEC.Import.ExcelAutoShapes.Conversion

{
	
	public class PoolHelper
	{
		public PoolHelper()
		{
			// Clears the list shared by all callers, so EnclosingLane has no lanes again until
			// CreateLanes runs.
			lanes = null;
		}

		static ArrayList lanes = null;


		static public ArrayList Lanes
		{
			get
			{
				return lanes;
			}
			set
			{
				lanes = value;
			}

		}
		static BPD_Swimlane MakeLane(BPMNTree tree,
			string name,
			BPD_Base parent,
			BPD_Diagram parentdiagram)
		{
			BPD_CreateLaneTransaction tran =
				new BPD_CreateLaneTransaction("create lane", // command name 
				tree, // the tree 
				parent, // the parent for the lane to be created 
				"", // if you do not want to create the lane with the default name, you can provide a different one here
				parentdiagram);
			tran.Do();
			// If the cast gives null, the lane is neither named nor registered, and null goes back
			// to the caller.
			BPD_Swimlane lane = tran.TargetObject as BPD_Swimlane;
			if (lane != null)
			{
				lane.Name = name;
				IDHelper.Add(lane.ID, lane);
			}

			return lane;

		}

		public static BPD_Swimlane CreateLanes(BPD_Diagram diagram,
			string name,
			ExcelHelper excel)
		{
			BPD_Swimlane defaultLane = null;
			Lanes = excel.ParseLanes();
			if (Lanes.Count > 0)
			{
				int i = 0;
				foreach (LaneDescriptor desc in Lanes)
				{
					BPD_Swimlane newlane = MakeLane(diagram.Tree as BPMNTree, desc.Name, diagram.MainPool, diagram);
					// Only the first lane created becomes the default returned to the caller.
					if (i == 0)
						defaultLane = newlane;
					i++;
					IDHelper.Add(desc.Name, newlane);
				}
			}
			else
			{
				// With no descriptors, one lane carrying the given name is made instead, and Lanes
				// stays empty.
				defaultLane = MakeLane(diagram.Tree as BPMNTree, name, diagram.MainPool, diagram);
			}
			return defaultLane;
		}

		public static BPD_Swimlane EnclosingLane(BPD_Diagram diagram,
			Microsoft.Office.Interop.Excel.Shape shape)
		{
			BPD_Swimlane rs = null;
			int midshape = 0;
			foreach (LaneDescriptor desc in Lanes)
			{
				// Midpoint in whole units: Left 100.4 and Width 51 give 100 + 25 = 125, which
				// falls in a lane spanning 100 to 200, since Left is inclusive and Right
				// exclusive.
				midshape = Convert.ToInt32(shape.Left) + Convert.ToInt32(shape.Width)/2;
				if (midshape >= desc.Left &&
					midshape < desc.Right)
				{
					rs =
						IDHelper.FindExcelLane(desc.Name);
					if (rs != null)
						break;
				}
			}
			return rs;
		}


		public static ArrayList ParseLanes(BPD_Swimlane thedefaultlane)
		{
			ArrayList lanelist = new ArrayList();

			return lanelist;
		}

	}
	
}
