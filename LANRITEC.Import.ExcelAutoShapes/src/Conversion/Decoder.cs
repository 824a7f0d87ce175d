using System;
using System.Collections;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Import.ExcelAutoShapes.Editors;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;

namespace LANRITEC.Import.ExcelAutoShapes.Conversion
{
	/// <summary>
	/// The strategy of the import: which BPMN type each AutoShape type becomes. Lookups maps every
	/// MsoAutoShapeType to a type (NullShape for shapes that are not imported); it is the table the strategy
	/// editor shows and saves.
	/// </summary>
	public class Decoder
	{
		private static Hashtable lookups = null;
		private static IProject project = null;

		/// <summary>
		/// The project whose default strategy file InitializeLookups reads.
		/// </summary>
		public static IProject Project
		{
			get { return project; }
			set { project = value; }
		}

		/// <summary>
		/// AutoShape type to BPMN type; made with the built-in strategy on first use.
		/// </summary>
		public static Hashtable Lookups
		{
			get
			{
				if (lookups == null)
					InitializeLookups();
				return lookups;
			}
			set { lookups = value; }
		}

		/// <summary>
		/// Sets up the built-in strategy, then reads the project's default strategy file over it, if the project
		/// has one. Flowchart processes and rectangles become tasks, decisions and diamonds XOR gateways,
		/// terminators and circles events, documents and callouts annotations, triangles risks, and connectors
		/// sequence flows.
		/// </summary>
		public static void InitializeLookups()
		{
			Hashtable table = new Hashtable();
			foreach (Office.MsoAutoShapeType type in Enum.GetValues(typeof(Office.MsoAutoShapeType)))
				table[type] = typeof(NullShape);
			Map(table, typeof(BPD_Task), Office.MsoAutoShapeType.msoShapeFlowchartProcess, Office.MsoAutoShapeType.msoShapeFlowchartAlternateProcess,
				Office.MsoAutoShapeType.msoShapeFlowchartPredefinedProcess, Office.MsoAutoShapeType.msoShapeRectangle, Office.MsoAutoShapeType.msoShapeRoundedRectangle);
			Map(table, typeof(BPD_XOR), Office.MsoAutoShapeType.msoShapeFlowchartDecision, Office.MsoAutoShapeType.msoShapeDiamond);
			Map(table, typeof(BPD_Event), Office.MsoAutoShapeType.msoShapeFlowchartTerminator, Office.MsoAutoShapeType.msoShapeFlowchartConnector,
				Office.MsoAutoShapeType.msoShapeOval);
			Map(table, typeof(BPD_Artifact), Office.MsoAutoShapeType.msoShapeFlowchartDocument, Office.MsoAutoShapeType.msoShapeFlowchartMultidocument,
				Office.MsoAutoShapeType.msoShapeRectangularCallout, Office.MsoAutoShapeType.msoShapeRoundedRectangularCallout);
			Map(table, typeof(RiskShape), Office.MsoAutoShapeType.msoShapeIsoscelesTriangle);
			Map(table, typeof(BPD_SequenceFlow), Office.MsoAutoShapeType.msoShapeMixed);
			lookups = table;
			IFile strategy = project == null ? null : ExcelFlowReaderPlugin.DefaultStrategyFileManager.GetDefault(project);
			if (strategy != null)
				StrategyEditor.LoadStrategyFile(strategy);
		}

		private static void Map(Hashtable table, Type target, params Office.MsoAutoShapeType[] types)
		{
			foreach (Office.MsoAutoShapeType type in types)
				table[type] = target;
		}

		/// <summary>
		/// The BPMN type of a shape by its AutoShape type; NullShape for no shape or a type the strategy leaves out.
		/// </summary>
		public static Type BPMN_Equivalent(Excel.Shape shape)
		{
			Type type = shape == null ? null : Lookups[shape.AutoShapeType] as Type;
			return type == null ? typeof(NullShape) : type;
		}
	}
}
