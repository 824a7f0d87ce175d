/*
 * Converts Excel workbooks of AutoShapes into BPMN diagrams placed under an insertion point in the
 * process model. For each file, Convert calls OpenWorkbook, which sets the shared excel field.
 * ConvertBook then builds a diagram named after the file, creates swimlanes and makes two passes
 * over the shapes. The first pass creates tasks, gateways and annotations in their enclosing lane.
 * The second turns glued connectors into sequence flows or associations, creating events at
 * connector ends on demand, and then runs the Lua post-conversion script. CloseWorkbook releases
 * the workbook. State is shared through the excel, diagram and parentlane fields and the static
 * Decoder and IDHelper.
 */
using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Runtime;
using System.Collections;
using XPTable;
using XPTable.Models;
using XPTable.Editors;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Shape = Microsoft.Office.Interop.Excel.Shape;
using Office = Microsoft.Office.Core;
using System.IO;
using Path = System.IO.Path;
using LANRITEC.Lua;
namespace LANRITEC.Import.ExcelAutoShapes.Conversion
{
	public class ToBPMN
	{
		/// <summary>
		/// The diagram being filled; MakeDiagram replaces it for every workbook.
		/// </summary>
		BPD_Diagram diagram = null;
		IProject project = null;        
		ArrayList filenames = null;
		/// <summary>
		/// Set only by OpenWorkbook; ConvertBook and MakeEvent read it, so a workbook must be
		/// opened before converting.
		/// </summary>
		ExcelHelper excel = null;
		BPObject insertionpoint = null;
		/// <summary>
		/// The lane of the shape currently being converted; ConvertBook reassigns it per shape and
		/// Container falls back to the main pool while it is null.
		/// </summary>
		BPD_Swimlane parentlane = null;
		Preferences preferences = null;
		/// <summary>
		/// Decoder's project and lookups are set up here, before any shape is decoded, and the
		/// shape-ID map starts empty.
		/// </summary>
		public ToBPMN(BPObject insertionPoint, ArrayList fileNames, IProject proj) 
		{
			preferences = new Preferences();
			insertionpoint = insertionPoint;
			filenames = fileNames;            
			project = proj;
			Decoder.Project = project;
			
			Decoder.InitializeLookups();
			IDHelper.Clear();
		}
		public static ArrayList XmlToBindings(string text) 
		{
			ArrayList list = new ArrayList();                        
			return list;
		}
		public static string BindingsToXml(ArrayList list) 
		{
			string data = "";
			return data;
		}

		public BPObject InsertionPoint 
		{
			get 
			{
				return this.insertionpoint;
			}
			set 
			{
				this.insertionpoint = value;
			}
		}
		public void MakePools() 
		{
		}
		public ExcelHelper Excel 
		{
			get 
			{
				return excel;
			}
		}
		/// <summary>
		/// Derived from the file holding the insertion point's tree rather than from the project
		/// passed to the constructor; null when no file is found.
		/// </summary>
		public IProject Project 
		{
			get 
			{
				IProject proj = null;
				IFile file = ModelFileManager.GetFile(insertionpoint.Tree as BPMNTree);
				if (file != null) proj = file.Project;
				return proj;
			}			
		}
		public BPD_Diagram Diagram 
		{
			get 
			{
				return this.diagram;
			}
			set 
			{
				this.diagram = value;
			}
		}
		/// <summary>
		/// Inputs are checked first, so a shape with both incoming and outgoing connections becomes
		/// an end event, and one with only outgoing connections becomes a start event with no
		/// trigger. A shape with neither yields null and is not registered. A created event takes
		/// the shape's name and is registered under the shape ID as a string.
		/// </summary>
		public BPD_Event MakeEvent(BPD_Base parent, Shape shape) 
		{

			BPTreeTransactionBase t=null;
			BPD_Event ev = null;
			if (ConnectionHelper.InputCount(excel, shape) > 0) 
			{
				t = new BPD_CreateEndEventTransaction("Create end event", parent.Tree as BPMNTree, parent, "", parent.ParentDiagram);
			} 
			else if (ConnectionHelper.OutputCount(excel, shape) > 0) 
			{
				t = new BPD_CreateStartEventTransaction("Create start event", parent.Tree as BPMNTree, parent, "", BPD_EventTrigger.BPD_Triggers.None, parent.ParentDiagram);
			}
			if (t != null) 
			{
				t.Do();
				ev = t.TargetObject as BPD_Event;
				ev.Name = shape.Name;
				IDHelper.Add(shape.ID.ToString(), ev);
			}
			return ev;			
		}
		/// <summary>
		/// Stores the shape's AutoShapeType name as a hidden string property "msoShapeType" on the
		/// object, then queues the parent's modification and posts the tree's changes.
		/// </summary>
		public void MakeProperty(BPD_Base parent, Shape shape) 
		{
			string v = shape.AutoShapeType.ToString();
			BPD_CreatePropertyTransaction property = new BPD_CreatePropertyTransaction("create property", parent.Tree as BPMNTree, "msoShapeType", parent, TypeCode.String , v, parent.ParentDiagram );
			if (property != null)
				property.Do();
			property.TargetObject.VisibleInTree = false;
			parent.Tree.EnqueueModification(parent);
			parent.Tree.Dirty = true;
			parent.Tree.PostChanges();			
		}
		/// <summary>
		/// The diagram is named after the file without its extension, so "Order.xls" gives "Order".
		/// The current Windows user name is passed along with it.
		/// </summary>
		public void MakeDiagram(string fname) 
		{
			String name = Path.GetFileNameWithoutExtension(fname);
			BPD_CreateDiagramTransaction c = new BPD_CreateDiagramTransaction("Create diagram", this.insertionpoint.Tree as BPMNTree, this.insertionpoint, name, "", SystemInformation.UserName, "", true, this.insertionpoint);					
			if ( c!= null)
				c.Do();
			Diagram = c.TargetObject as BPD_Diagram;
			if (Diagram != null) Diagram.MainPool.BoundaryVisible = true;
		}

		public BPD_Grouping Container 
		{
			get 
			{
				if (this.parentlane != null) return parentlane;
				else return this.Diagram.MainPool;
			}
		}
		public void LoadTemplateSheet(string fname) 
		{
		}
		private object GetSite(Shape sh) 
		{
			return SOXHelper.SOXSite(excel, sh);
		}
		public void ConvertBook(IProgressMonitor monitor, string fname) 
		{
			// Convert() calls this with a null monitor; everything below uses the monitor returned
			// by MonitorFor.
			monitor = ProgressMonitor.MonitorFor(monitor);
			Preferences.Load();
			// Shape IDs and lane names repeat from workbook to workbook, so each one maps its own.
			IDHelper.Clear();
			this.MakeDiagram(fname);
			int shcount = excel.Shapes.Count;
			// Each of the two passes adds one unit per shape; for example, 40 shapes give 80 units
			// of work.
			monitor.TotalWork = shcount * 2;
			LogHelper.Info("Using " + Preferences.Strategy.ToString() + " template strategy");
			monitor.SubTaskName = "Scanning for swimlanes";
			// Lanes exist before any shape is placed so EnclosingLane can find them. defaultlane
			// is the fallback for shapes outside every lane.
			BPD_Swimlane defaultlane = PoolHelper.CreateLanes(this.Diagram, "A lane", excel);

			monitor.SubTaskName = "Scanning for BP objects";
			// The first pass creates only tasks, gateways and annotations; events and connectors
			// are left to the second pass.
			foreach (Shape shape in ExcelHelper.FastShapes) 
			{
				BPD_Base bobj = null;
				// For a null shape the lane from the previous shape is kept.
				if (shape!= null) parentlane = PoolHelper.EnclosingLane(Diagram, shape);
				if (parentlane == null) parentlane = defaultlane;
				// Types other than task, XOR and annotation are ignored in this pass.
				Type t = Decoder.BPMN_Equivalent(shape);
				if (t == typeof(BPD_Task)) 
				{				
					BPD_Task task = ActivityHelper.MakeTask(parentlane, shape);					
					bobj = task;					
					LogHelper.Info("Task : " + shape.Name + "(" + shape.AutoShapeType.ToString() + ")");
					MakeProperty(task, shape);
				} 
				else if (t == typeof(BPD_XOR)) 
				{
					BPD_Gateway gateway = ActivityHelper.MakeXOR(parentlane, shape);
					bobj = gateway;
					MakeProperty(gateway, shape);
					LogHelper.Info("Gateway : " + shape.Name + "(" + shape.AutoShapeType.ToString() + ")");
				} 
				else if (t == typeof(BPD_Artifact)) 
				{
					BPD_Artifact artifact = AnnotationBuilder.MakeAnnotation(parentlane, shape);
					bobj = artifact;
					MakeProperty(artifact, shape);
					LogHelper.Info("Annotation : " + shape.Name + "(" + shape.AutoShapeType.ToString() + ")");
				}
				if (bobj != null && Preferences.UseSOX) 
				{
					object site = GetSite(shape);
				}
				monitor.AddWorked(1);
			}
			/// Run the connections builder
			monitor.SubTaskName = "Scanning for connections and references";
			// Maps shape ID to its event so a shape touched by several connectors becomes one
			// event. For example, a start shape with two outgoing connectors is created for the
			// first and reused for the second.
			Hashtable events = new Hashtable();
			foreach (Shape shape in ExcelHelper.FastShapes) 
			{				
				if (shape!= null) parentlane = PoolHelper.EnclosingLane(Diagram, shape);
				if (parentlane == null) parentlane = defaultlane;
				Type t = Decoder.BPMN_Equivalent(shape);
				if (t == typeof(BPD_SequenceFlow)) 
				{
					// Only connectors glued at both ends are converted.
					if (shape.Connector == Office.MsoTriState.msoTrue &&
						shape.ConnectorFormat.BeginConnected == Office.MsoTriState.msoTrue &&
						shape.ConnectorFormat.EndConnected == Office.MsoTriState.msoTrue) 
					{
						Shape bsh = null, esh = null;
						bsh = shape.ConnectorFormat.BeginConnectedShape;
						esh = shape.ConnectorFormat.EndConnectedShape;
						Type publisher = Decoder.BPMN_Equivalent(bsh);
						if (publisher == typeof(BPD_Event)) 
						{
							BPD_Event o = events[bsh.ID] as BPD_Event;
							if (o == null) 
							{
								// The event is placed in the lane enclosing the connector, not the
								// event shape. A null result is stored too, so the next connector
								// on that shape tries again.
								o = MakeEvent(parentlane, bsh);
								events[bsh.ID] = o;
							}
							LogHelper.Info("Event : " + shape.Name + "(" + shape.AutoShapeType.ToString() + ")");
						}						
						publisher = Decoder.BPMN_Equivalent(esh);
						if (publisher == typeof(BPD_Event)) 
						{
							BPD_Event o = events[esh.ID] as BPD_Event;
							if (o == null) 
							{
								o = MakeEvent(parentlane, esh);
								events[esh.ID] = o;
							}
							LogHelper.Info("Event : " + shape.Name + "(" + shape.AutoShapeType.ToString() + ")");
						}
						// Connectors that begin or end on an annotation become associations.
						if (Decoder.BPMN_Equivalent(esh) == typeof(BPD_Artifact) || Decoder.BPMN_Equivalent(bsh) == typeof(BPD_Artifact)) 
						{
							BPD_Association flow = ConnectionBuilder.MakeAssociation(parentlane, shape, bsh, esh);
							LogHelper.Info("Association : " + shape.Name + "(" + shape.AutoShapeType.ToString() + ")");
						} 
						else 
						{
							BPD_SequenceFlow flow = ConnectionBuilder.MakeSequenceFlow(parentlane, shape, bsh, esh);							
							LogHelper.Info("SequenceFlow : " + shape.Name + "(" + shape.AutoShapeType.ToString() + ")");
						}
					}
				}
				monitor.AddWorked(1);
			}
			/// Finally Run the Post Conversion Script
			RunPostConversionScript(monitor);
	    }

		/// <summary>
		/// A workbook that does not open or whose conversion throws is logged and skipped; the
		/// remaining files are still converted, and the monitor is marked done.
		/// </summary>
		public void Convert(IProgressMonitor monitor) 
		{
			monitor = ProgressMonitor.MonitorFor(monitor);
			// Total work starts unknown (-1); ConvertBook sets it per workbook.
			monitor.BeginTask("Converting AutoShapes to BPMN", -1);
			if (this.insertionpoint == null) 
			{
				LogHelper.Error("No insertion point selected");
				return;
			}				
			try 
			{
				int converted = 0;
				string errors = "";
				int total = filenames.Count;
				if (total > 0) LoadTemplateSheet("BPMN_Training.wks");
				foreach (string fname in filenames) 													
				{					
					// On failure OpenWorkbook has already written the message into errors.
					if (OpenWorkbook(fname, ref errors) == null)
					{
						LogHelper.Error(errors);
						continue;
					}
					try
					{
						ConvertBook(monitor, fname);
					}
					catch (Exception x)
					{
						LogHelper.Error(Path.GetFileName(fname) + ": " + x.Message);
					}
					// Runs even when ConvertBook threw, because that exception is caught inside
					// the loop.
					CloseWorkbook();
					converted++;
				}
			}
			catch (Exception) 
			{
			}
			finally 
			{	
				monitor.IsDone = true;
			} 
		}
		/// <summary>
		/// Unlike the monitored overload, this stops at the first workbook that fails to open and
		/// returns an error status with its message. Exceptions from ConvertBook propagate to the
		/// caller. On success the message counts the files, for example "3 files processed".
		/// </summary>
		public IStatus Convert() 
		{
			if (this.insertionpoint == null) 
			{
				return new LANRITEC.Core.Runtime.Status(StatusSeverities.Error, "LANRITEC.Import.ExcelAutoShapes",0,"null insertion point", null);
			}
			int converted = 0;
			string errors = "";
			foreach (string fname in filenames) 
			{					
				if (OpenWorkbook(fname, ref errors) == null)
					return new LANRITEC.Core.Runtime.Status(StatusSeverities.Error, "LANRITEC.Import.ExcelAutoShapes",0, errors, null);
				ConvertBook(null, fname);
				CloseWorkbook();
				converted++;
			}
			return new LANRITEC.Core.Runtime.Status(StatusSeverities.OK, "LANRITEC.Import.ExcelAutoShapes",0, converted + " files processed", null);
		}
		/// <summary>
		/// A new LuaHelper per call gives each workbook's script a fresh Lua environment.
		/// </summary>
		public object RunPostConversionScript(IProgressMonitor monitor) 
		{
			LuaHelper h = new LuaHelper();
			return h.ExecutePostConversionScript(this, monitor);
		}
		/// <summary>
		/// Returns the ExcelHelper or null. On an exception, errors becomes the message followed by
		/// the inner message in parentheses; with no inner exception, "Open failed" becomes "Open
		/// failed()".
		/// </summary>
		public object OpenWorkbook(string filename, ref string errors) 
		{
			try 
			{
				excel = new ExcelHelper(null);
				if (excel != null) 
				{
					excel.OpenXLSFile(filename);
					return excel;
				}
				return null;
			}
			catch (Exception z) 
			{
				string inner = "";
				if (z.InnerException != null) 
				{
					inner = z.InnerException.Message;
				}
				errors = z.Message + "(" + inner + ")";
				return null;
			}
		}
		/// <summary>
		/// The excel field is left set; only the static ExcelHelper state is torn down.
		/// </summary>
		public void CloseWorkbook() 
		{
			ExcelHelper.TakeDown();
		}



	}
}
