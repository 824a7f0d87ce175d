/*
 * Writes the diagram layout of BPMN objects into XPDL graphics-info elements. Each Graphics
 * overload finds the editor that shows the object and casts it to the BPMN diagram editor to get
 * the drawing adapter, returning without writing if either is missing. The artifact, activity and
 * pool overloads write one NodeGraphicsInfo with the adapter bounds, a fixed tool id, the parent
 * diagram's id as page, and a Persistence child when Preferences.UsePersistence is set. Artifact
 * and activity also record the enclosing lane, or failing that the pool, as LaneId. Connections
 * get only tool id and page, and lanes get nothing.
 */
using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;

using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI;
using System.Drawing;

using LANRITEC.XPDL.WfMC.Liquid.xpdl;
using static LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations;
using LANRITEC.GUI.Editors;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LiquidTechnologies.LtXmlLib5;


namespace LANRITEC.XPDL.Conversion
{
	/// <summary>
	/// Summary description for NodeGraphicsHelper.
	/// </summary>
	public class NodeGraphicsHelper
	{
		public NodeGraphicsHelper()
		{
		}


		/// <summary>
		/// The editor is cast straight to DiagramEditor, so any other editor type throws an
		/// InvalidCastException here.
		/// </summary>
		public static void  Graphics(XPDL.WfMC.Liquid.xpdl.Artifacts_Group grp, BPObject o)
		{
			IEditor e = EditorHelper.GetEditor(o);
			if (e == null) return;
			IDrawingAdapter d =((LANRITEC.GUI.Editors.BPMN.DiagramEditor) e).GetDrawingAdapter(o);
			if (d==null) return;
			// The artifact's group is created if absent, but grp.Artifact itself must already be
			// set.
			if (grp.Artifact.Artifact_Group== null)
				grp.Artifact.Artifact_Group = new  XPDL.WfMC.Liquid.xpdl.Artifact_Group();
			// Replaces any existing NodeGraphicsInfos, so a second call leaves only the newest
			// entry.
			grp.Artifact.Artifact_Group.NodeGraphicsInfos = new XPDL.WfMC.Liquid.xpdl.NodeGraphicsInfos();
			XPDL.WfMC.Liquid.xpdl.NodeGraphicsInfo i =grp.Artifact.Artifact_Group.NodeGraphicsInfos.NodeGraphicsInfo.Add();
			i.Coordinates = new XPDL.WfMC.Liquid.xpdl.Coordinates();
			// Coordinates are the top-left corner of the bounds. For example, bounds at (40,60)
			// with size 90x30 give X 40, Y 60, Width 90 and Height 30.
			i.Coordinates.XCoordinate =d.Bounds.Left;
			i.Coordinates.YCoordinate =d.Bounds.Top;
			i.Height = System.Convert.ToDouble(d.Bounds.Height);
			i.Width =  System.Convert.ToDouble(d.Bounds.Width);
			i.ToolId ="Obdevo";
			// o must be a BPD_Object. Otherwise the as-cast yields null or the explicit cast
			// fails, and this line throws.
			i.Page = IDHelper.Id(((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object)(o as BPD_Base)).ParentDiagram);
			// A lane takes precedence over a pool. With neither, LaneId stays unset.
			if (((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object)(o as BPD_Base)).EnclosingLane != null) 
				i.LaneId = IDHelper.Id(((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object)(o as BPD_Base)).EnclosingLane);	
			else if (((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object)(o as BPD_Base)).EnclosingPool != null) 
				i.LaneId = IDHelper.Id(((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object)(o as BPD_Base)).EnclosingPool);
                // The object's Persistence text is embedded as a free-form child element of the
                // graphics info.
                if (Preferences.UsePersistence)
                {
                    LiquidTechnologies.LtXmlLib5.Element en = new LiquidTechnologies.LtXmlLib5.Element("Persistence");
                    en.Name = "Persistence";
                    en.Text = o.Persistence;
                    i.AnyElement.Add(en);
                }
		}
		/// <summary>
		/// Same layout as the artifact overload, but written straight onto the activity's own
		/// NodeGraphicsInfos.
		/// </summary>
		public static void  Graphics(XPDL.WfMC.Liquid.xpdl.Activity act,  BPObject o)
		{
			IEditor e = EditorHelper.GetEditor(o);
			if (e == null) return;
			IDrawingAdapter d =((LANRITEC.GUI.Editors.BPMN.DiagramEditor) e).GetDrawingAdapter(o);
			if (d==null) return;
			// Replaces any earlier graphics info on the activity.
			act.NodeGraphicsInfos = new XPDL.WfMC.Liquid.xpdl.NodeGraphicsInfos();
			XPDL.WfMC.Liquid.xpdl.NodeGraphicsInfo i =act.NodeGraphicsInfos.NodeGraphicsInfo.Add();
			i.Coordinates = new XPDL.WfMC.Liquid.xpdl.Coordinates();
			i.Coordinates.XCoordinate =d.Bounds.Left;
			i.Coordinates.YCoordinate =d.Bounds.Top;
			i.Height = System.Convert.ToDouble(d.Bounds.Height);
			i.Width =  System.Convert.ToDouble(d.Bounds.Width);
			i.ToolId ="Obdevo";
			i.Page = IDHelper.Id(((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object)(o as BPD_Base)).ParentDiagram);
			// Lane before pool, as for artifacts. With neither, no LaneId is written.
			if (((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object)(o as BPD_Base)).EnclosingLane != null) 
				i.LaneId = IDHelper.Id(((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object)(o as BPD_Base)).EnclosingLane);	
			else if (((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object)(o as BPD_Base)).EnclosingPool != null) 
				i.LaneId = IDHelper.Id(((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object)(o as BPD_Base)).EnclosingPool);
            if (Preferences.UsePersistence)
            {
                LiquidTechnologies.LtXmlLib5.Element en = new LiquidTechnologies.LtXmlLib5.Element("Persistence");
                en.Name = "Persistence";
                en.Text = o.Persistence;
                i.AnyElement.Add(en);
            }
		}

		/// <summary>
		/// Pools get no LaneId. The page comes from the pool's own ParentDiagram without a cast.
		/// </summary>
		public static void  Graphics(XPDL.WfMC.Liquid.xpdl.Pool p, BPD_Pool  thePool)
		{
			IEditor e = EditorHelper.GetEditor(thePool);
			if (e == null) return;
			IDrawingAdapter d =((LANRITEC.GUI.Editors.BPMN.DiagramEditor) e).GetDrawingAdapter(thePool);
			if (d==null) return;
			p.NodeGraphicsInfos = new XPDL.WfMC.Liquid.xpdl.NodeGraphicsInfos();
			XPDL.WfMC.Liquid.xpdl.NodeGraphicsInfo i =p.NodeGraphicsInfos.NodeGraphicsInfo.Add();
			i.Coordinates = new XPDL.WfMC.Liquid.xpdl.Coordinates();
			i.Coordinates.XCoordinate =d.Bounds.Left;
			i.Coordinates.YCoordinate =d.Bounds.Top;
			i.Height = System.Convert.ToDouble(d.Bounds.Height);
			i.Width =  System.Convert.ToDouble(d.Bounds.Width);
			i.ToolId ="Obdevo";
			i.Page = IDHelper.Id(thePool.ParentDiagram);
                // The persistence element is added only when the preference is on, as in the other
                // node overloads.
                if (Preferences.UsePersistence)
                {
                    LiquidTechnologies.LtXmlLib5.Element en = new LiquidTechnologies.LtXmlLib5.Element("Persistence");
                    en.Name = "Persistence";
                    en.Text = thePool.Persistence;
                    i.AnyElement.Add(en);
                }

		}

		/// <summary>
		/// Writes only the tool id and page for a connection. No points are written, and the page
		/// is the parent diagram's id.
		/// </summary>
		public static void  Graphics(XPDL.WfMC.Liquid.xpdl.Transition t, BPD_Connection theConnection)
		{
			IEditor e = EditorHelper.GetEditor(theConnection);
			if (e == null) return;
			// The adapter is only tested for null; its bounds are not used for connections.
			IDrawingAdapter d =((LANRITEC.GUI.Editors.BPMN.DiagramEditor) e).GetDrawingAdapter(theConnection);
			if (d==null) return;
			// Replaces any existing connector graphics info on the transition.
			t.ConnectorGraphicsInfos = new XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfos();
			XPDL.WfMC.Liquid.xpdl.ConnectorGraphicsInfo i = t.ConnectorGraphicsInfos.ConnectorGraphicsInfo.Add();
			i.ToolId ="Obdevo";
			i.Page = IDHelper.Id(theConnection.ParentDiagram);
		}

		/// <summary>
		/// Performs the editor and adapter lookups and returns, leaving the XPDL lane unchanged in
		/// every case.
		/// </summary>
		public static void  Graphics(XPDL.WfMC.Liquid.xpdl.Lane l, BPD_Swimlane  theLane)
		{
			IEditor e = EditorHelper.GetEditor(theLane);
			if (e == null) return;
			IDrawingAdapter d =((LANRITEC.GUI.Editors.BPMN.DiagramEditor) e).GetDrawingAdapter(theLane);
			if (d==null) return;
		}
        
	}
}
