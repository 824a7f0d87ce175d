/*
 * Builds Excel worksheet reports for the object selected in the process model and decides the
 * default dock theme from the licence state. ReportManager holds the selection; Execute picks a
 * report type from the analysis kind, schedules a diagram recalculation job for the volume/cost
 * and category reports, then runs the report's Do under a progress dialog and wait cursor.
 * WhereUsedNativeXL walks the selection and all its tree descendants and collects their associated
 * documents grouped by tag. It then writes one worksheet row per referencing element, grouped by
 * document and then by tag.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Resources;
using System.IO;

using LANRITEC.GUI;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Licensing;
using LANRITEC.GUI.Progress;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Jobs;
using LANRITEC.Core.Runtime.Licensing;
using LANRITEC.Core.AssociatedDocuments;

using xlsgen;
using Path = System.IO.Path;
using XPTable.Models;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Metrics.Calculate;
using LANRITEC.Metrics;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Views.Registration;
using LANRITEC.Util;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Categories;

namespace  LANRITEC.Analysis.Core.Reports
{	
	#region Analysis_ReportManager	
	/// <summary>
	/// Holds the current selection for Execute and serves as the licence context;
	/// AuthentificateLicense shows the install form and returns whatever that dialog returns.
	/// </summary>
	public class ReportManager:IAuthentificatedLicenseContext
	{

		/// <summary>
		/// Passed with the path of LICENSE_FILE under the plugin state folder to
		/// EncryptedLicenseProvider.GetLicense in GetEncryptedLicense.
		/// </summary>
		public const string LICENSE_PARAMETERS =
			"<LicenseParameters><RSAKeyValue><Modulus>LICENSE_MODULUS_PLACEHOLDER</Modulus><Exponent>AQAB</Exponent></RSAKeyValue><DesignSignature>DESIGN_SIGNATURE_PLACEHOLDER</DesignSignature><RuntimeSignature>RUNTIME_SIGNATURE_PLACEHOLDER</RuntimeSignature></LicenseParameters>";

		public const string LICENSE_FILE = "LANRITEC.Analysis.lic";

		/// <summary>
		/// Passed with the path of AUTHENTICATED_LICENSE_FILE under the plugin state folder to
		/// AuthenticatedLicenseProvider.GetLicense in GetAuthenticatedLicense.
		/// </summary>
		public const string AUTHENTICATED_LICENSE_PARAMETERS = "<AuthenticatedLicenseParameters><EncryptedLicenseParameters><ProductName>Analyst Toolkit</ProductName><RSAKeyValue><Modulus>LICENSE_MODULUS_PLACEHOLDER</Modulus><Exponent>AQAB</Exponent></RSAKeyValue><DesignSignature>DESIGN_SIGNATURE_PLACEHOLDER</DesignSignature><RuntimeSignature>RUNTIME_SIGNATURE_PLACEHOLDER</RuntimeSignature><KeyStrength>8</KeyStrength><ChecksumProductInfo>True</ChecksumProductInfo></EncryptedLicenseParameters><AuthenticationServerURL>http://licensing.example/authentication-service/AuthenticationService.asmx</AuthenticationServerURL><ServerRSAKeyValue><Modulus>SERVER_MODULUS_PLACEHOLDER</Modulus><Exponent>AQAB</Exponent></ServerRSAKeyValue></AuthenticatedLicenseParameters>";

		public const string AUTHENTICATED_LICENSE_FILE = "LANRITEC.AnalysisAuthenticated.lic";		

		/// <summary>
		/// Picks the default dock theme from the licence state. With neither licence file loaded, a
		/// trial configuration gets Highcontrast only while the trial is unexpired and resources
		/// are unlicensed; otherwise it tries to install an authenticated key and gets Highcontrast
		/// only if that succeeds.
		/// </summary>
		public ReportManager()
		{
			if(GetEncryptedLicense() == null && GetAuthenticatedLicense() == null)
			{
				if(TrialMonitor.Configuration()==TrialMonitor.RTCfg.Trial){
					AnalysisPlugin.DefaultTheme = !TrialMonitor.IsExpired()&&!ResourcesPlugin.IsLicensed?DockTheme.Highcontrast:DockTheme.VS2005;
				}else{
					AnalysisPlugin.DefaultTheme = AnalysisPlugin.Instance.InstallAuthentificatedKey(this)?DockTheme.Highcontrast:DockTheme.VS2005;
				}
			}
			else AnalysisPlugin.DefaultTheme = DockTheme.Highcontrast;
		}

		/// <summary>
		/// Returns the provider's result unchanged; the constructor treats null as no encrypted
		/// licence.
		/// </summary>
		internal static EncryptedLicense GetEncryptedLicense()
		{
			string licenseFile = Path.Combine(AnalysisPlugin.Plugin.StateLocation.ToOSString(),LICENSE_FILE);

			LANRITEC.Core.Runtime.Licensing.EncryptedLicenseProvider lp = new  LANRITEC.Core.Runtime.Licensing.EncryptedLicenseProvider();
			EncryptedLicense license = lp.GetLicense (LICENSE_PARAMETERS, licenseFile);
			return license;
		}

		internal static AuthenticatedLicense GetAuthenticatedLicense()
		{
			AuthenticatedLicenseProvider alp = new AuthenticatedLicenseProvider();
			string licenseFile = Path.Combine(AnalysisPlugin.Instance.StateLocation.ToOSString(),AUTHENTICATED_LICENSE_FILE);
			AuthenticatedLicense license = alp.GetLicense (AUTHENTICATED_LICENSE_PARAMETERS, licenseFile, true);
			return license;
		}

		public AuthenticatedLicense AuthentificateLicense( string licenseDescription, 
			string licensePath,
			AuthenticatedLicense licenseToAuthenticate)
		{
			AuthenticatedLicenseInstallForm form = new AuthenticatedLicenseInstallForm();
			return form.ShowDialog(licenseDescription, licensePath, licenseToAuthenticate);
		}

		/// <summary>
		/// Must be set before Execute. The volume/cost and category cases call ToString on it only
		/// after DiagramOf has returned non-null, and DiagramOf(null) returns null.
		/// </summary>
		protected object selectedObject = null;
		public object SelectedObject
		{
			get
			{
				return selectedObject;
			}
			set
			{
				selectedObject = value;
			}
		}

		/// <summary>
		/// Resolves in this order: a diagram is returned as itself, a measure point gives its first
		/// diagram child, and anything else gives its ParentDiagram. A measure point with no
		/// diagram children falls through to its ParentDiagram, and a value that is not a BPD_Base
		/// gives null.
		/// </summary>
		public BPD_Diagram DiagramOf(object o)
		{
			if(o is BPD_Base)
			{
				//If it's a Biz Diagram
				if(o is BPD_Diagram)
					return o as BPD_Diagram;

				//If it's a MP
				if(o is BPD_MeasurePoint)
				{
					ArrayList list = (o as BPD_MeasurePoint).DiagramChildren();
					if(list.Count>0)
						return list[0] as BPD_Diagram;
				}

				//if it's other BPMN type
				if((o as BPD_Base).ParentDiagram!=null)
					return (o as BPD_Base).ParentDiagram;
			}

			return null;
		}

		/// <summary>
		/// Returns the report after Do has run, or null when no report type matched, when the
		/// selection has no diagram, or when an exception was shown in a message box.
		/// </summary>
		public IReportType Execute(BaseAnalysisType type)
		{	
			ProgressMonitorDialog pmd=new ProgressMonitorDialog();
			IReportType rt=null;
			
			try
			{				
				switch(type)
				{
					case BaseAnalysisType.VolumesAndCostsXL:
						BPD_Base baseDiagram = DiagramOf(selectedObject);
						// rt is still null here, so the caller gets null and no progress dialog is
						// opened.
						if(baseDiagram == null) return rt;

						// The job refreshes the resolved diagram with Recalculate set and no grid,
						// table or managers. It is scheduled before the report is built and handed
						// to the report's constructor.
						JobCalculate JobCMPV = new JobCalculate(null, selectedObject.ToString());						
						JobCMPV.ManagerOp = null;

						JobCMPV.SelectedObject = baseDiagram;
						JobCMPV.Grid = null;
						JobCMPV.Table=null;
						JobCMPV.Recalculate = true;
						JobCMPV.ManagerMetrics = null;
						JobCMPV.JobType = JobCalculate.JobType_REFRESH_DIAGRAM;						
						JobCMPV.Schedule();
						
						rt=new ReportVolumeCosts_DiagramNativeXL(selectedObject,JobCMPV);
						break;

					case BaseAnalysisType.CategoriesXL:
						baseDiagram = DiagramOf(selectedObject);
						if(baseDiagram == null) return rt;

						JobCalculate JobCMPC = new JobCalculate(null, selectedObject.ToString());
						JobCMPC.ManagerOp = null;

						JobCMPC.SelectedObject = baseDiagram;
						JobCMPC.Grid = null;
						JobCMPC.Table=null;
						JobCMPC.Recalculate = true;
						JobCMPC.ManagerMetrics = null;						
						JobCMPC.JobType = JobCalculate.JobType_REFRESH_DIAGRAM;
						JobCMPC.Schedule();
						
						rt=new Categories_DiagramNativeXL(selectedObject,JobCMPC);
						break;

					// The where-used and custom reports take the selection as it is, including
					// null, and need no recalculation job.
					case BaseAnalysisType.WhereUsedXL:						
						rt=new WhereUsedNativeXL(selectedObject);
						break;

					case BaseAnalysisType.Custom:
						rt=new GeneralReportTypeNativeXL(selectedObject,"");
						break;
				}
				
				if(rt!=null)
				{
					// The report's Do is wrapped as a runnable so the progress dialog can pass it
					// a monitor; the WaitOperation lasts only for the duration of the run.
					using(new WaitOperation())pmd.Run(false, true, new RunnableWithProgressAdapter(new RunnableWithProgressDelegate(rt.Do)));
				}
			}
			catch(COMException e)
			{
				//"This operation can't be completed because the file is currently being edited by other user."
				if(e.ErrorCode==-2147287007)
					MessageBox.Show(AnalysisPlugin.Message.GetString("Analysis.LockError.Text"),AnalysisPlugin.Message.GetString("Analysis.LockError.Caption"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
				else
					MessageBox.Show(AnalysisPlugin.Message.Format("Analysis.GeneralError.Text", e.Message),AnalysisPlugin.Message.GetString("Analysis.GeneralError.Caption"),MessageBoxButtons.OK,MessageBoxIcon.Error);

				// The dialog has already shown the problem, so null tells the caller that no
				// report was produced.
				return null;
			}
			catch(Exception e)
			{
				MessageBox.Show(AnalysisPlugin.Message.Format("Analysis.GeneralError.Text", e.Message),AnalysisPlugin.Message.GetString("Analysis.GeneralError.Caption"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				
				return null;
			}
			
			return rt;
		}

	}

	#endregion

	#region WhereUsedNativeXL
	/// <summary>
	/// Builds the where-used sheet: the columns hold the document path, tag, diagram, pool, lane
	/// and flow-object label of each element that refers to a document.
	/// </summary>
	public class WhereUsedNativeXL:GeneralReportTypeNativeXL
	{
		/// <summary>
		/// One-based worksheet column indices, cast to int wherever a cell, width or hide call
		/// needs a column.
		/// </summary>
		public enum Cols{
			DocumentPath = 1,
			Tag = 2,
			Diagram = 3,
			Pool = 4,
			Lane = 5,
			FlowObject = 6
		}

		BPD_Base reportObject = null;
		public BPD_Base ReportObject
		{
			get{return reportObject;}
		}

		public WhereUsedNativeXL(object reportRootObject)
			:base(reportRootObject,AnalysisPlugin.Message.GetString("AnalysisType.WhereUsed"))
		{
			// Null when the root is not a BPD_Base; CreateColumns and Do treat null like a measure
			// point and show the Diagram column.
			reportObject = reportRootObject as BPD_Base;
		}

		/// <summary>
		/// Breadth-first walk that appends children to the list while iterating, because the loop
		/// re-reads list.Count each time. For example, P with children A and B, where A has child
		/// C, gives [P, A, B, C]; a null parent gives an empty list.
		/// </summary>
		public ArrayList GetSelfAndDescendants(object parent)
		{
			ArrayList list =  new ArrayList();
			if(parent!=null)list.Add(parent);
			
			for(int i=0;i<list.Count;i++)
			{
				IAdaptable element = list[i] as IAdaptable;
				ITreeAdapter tree = element != null ? element.GetAdapter(typeof(ITreeAdapter)) as ITreeAdapter : null;
				if(tree != null) list.AddRange(tree.GetChildren(element));
			}
			
			return list;
		}
		/// <summary>
		/// The order of steps is Freeze, collect and match documents, write headers, write rows,
		/// UnFreeze, Close. The progress task is sized by the number of walked elements, but one
		/// unit is added per written row.
		/// </summary>
		public override void  Do(LANRITEC.Core.Runtime.IProgressMonitor monitor)
		{			
			Freeze();

			Hashtable documents = new Hashtable();
			Dictionary<string,String> labels = new Dictionary<string, string>();
			ArrayList allelements = GetSelfAndDescendants(selectedObject);       
			MatchDocuments(documents, labels, allelements);
			
			progressmonitor = LANRITEC.Core.Runtime.ProgressMonitor.MonitorFor(monitor);
			
			using(LANRITEC.Core.Runtime.ProgressMonitors.DisposableTask task = LANRITEC.Core.Runtime.ProgressMonitor.Task(progressmonitor,AnalysisPlugin.Message.GetString("Composing"),allelements.Count))
			{
				CreateColumns();			
					
				// Same test as in CreateColumns, so the Diagram cell is only filled when that
				// column is visible.
				bool areBpds = ReportObject is BPD_MeasurePoint || ReportObject == null;

				int	rowCount = 0;
				// Fixes the order of the tag groups within each document, because the per-document
				// Hashtable has no order of its own.
				DocumentTag[] tags = new DocumentTag[]{DocumentTag.Base, DocumentTag.Reference, DocumentTag.Input, DocumentTag.Output};
				Color[] backgroundColours = new Color[]{Color.LightGray, Color.PaleGreen, Color.PaleTurquoise};

				int unique = 0;
				foreach(DictionaryEntry de in documents)
				{
					String docPath = (string)de.Key;
					
					// Counts the rows written for this document, so the path appears only on its
					// first row; countMainDiagram does the same for the tag name within each tag
					// group.
					int countMainDocPath = 0;

					Hashtable tagsTable = de.Value as Hashtable;
					if(tagsTable == null) continue;

					// Colours alternate per document, not per row: the first document gets Window,
					// the second LightYellow, and so on. A document skipped by the continue above
					// does not advance the count.
					Color rowColor = unique ++ % 2 > 0 ? Color.LightYellow : SystemColors.Window;
					
					int tagCount = tags.Length;
					for(int iTag = 0;iTag < tagCount;iTag ++)
					{
						DocumentTag tag = tags[iTag];

						int countMainDiagram = 0;

						ArrayList tagElements = tagsTable[tag] as ArrayList;
						if(tagElements == null || tagElements.Count == 0) continue;
						int tagElementsCount = tagElements.Count;
						for(int iElement = 0;iElement < tagElementsCount;iElement ++)
						{
							BPD_Base element = tagElements[iElement] as BPD_Base;
							
							CreateEmptyRow();

							progressmonitor.AddWorked(1);
							
							string overridePath = null;
							if(labels.ContainsKey(docPath))
								overridePath = labels[docPath];
							// Documents that have a label get a hyperlink showing the label and
							// targeting the full path. Keys added from artifact names have no
							// label and fall back to plain path text.
							if(!string.IsNullOrEmpty(overridePath) && countMainDocPath == 0 )
							{
								SetCellHyperLink(CurrentRow, (int)Cols.DocumentPath, overridePath,  docPath,  HyperlinkStyle);
								
							}
							else
							{
								SetCellText(CurrentRow,(int)Cols.DocumentPath, countMainDocPath == 0 ? docPath : string.Empty,DefaultStyle);
							}
							SetTextWrap(CurrentRow, (int)Cols.DocumentPath);
							
							SetCellText(CurrentRow,(int)Cols.Tag, countMainDiagram == 0 ? AssociatedDocumentsResourcePlugin.Message.GetString("Messages.Tag." + tag + ".Name") : string.Empty,DefaultStyle);
							if(element != null)
							{
								if(areBpds)
								{
									SetCellText(CurrentRow,(int)Cols.Diagram, element != null && element.ParentDiagram != null ? element.ParentDiagram.Name : string.Empty,DefaultStyle);
									SetTextWrap(CurrentRow, (int)Cols.Diagram);
								}
								SetCellText(CurrentRow,(int)Cols.Pool, element != null && element.EnclosingPool != null ? OrgHelper.GetMappedOrgUnitName(element.EnclosingPool) : string.Empty,DefaultStyle);
								SetTextWrap(CurrentRow, (int)Cols.Pool);
								
								SetCellText(CurrentRow,(int)Cols.Lane, element != null && element.EnclosingLane != null ? OrgHelper.GetMappedOrgUnitName(element.EnclosingLane) : string.Empty,DefaultStyle);
								SetTextWrap(CurrentRow, (int)Cols.Lane);
							}

							// The flow-object label comes from the element's tree adapter;
							// elements without one get an empty cell.
							ITreeAdapter tree = tagElements[iElement] is IAdaptable ? ((IAdaptable)tagElements[iElement]).GetAdapter(typeof(ITreeAdapter)) as ITreeAdapter : null;
							SetCellText(CurrentRow,(int)Cols.FlowObject, tree != null ? tree.GetLabel(tagElements[iElement]) : string.Empty,DefaultStyle);

							// ColumnCount includes the hidden Diagram column, so the fill always
							// spans columns 1 to FlowObject.
							ColorFill(CurrentRow, 1, ColumnCount, rowColor);

							countMainDiagram ++;
							countMainDocPath ++;
							rowCount ++;
						}
					}
				}								
			}			

			UnFreeze(); 
				
			Close();
		}

		/// <summary>
		/// Maps artifacts to null and returns any other element unchanged; derived reports can
		/// override it.
		/// </summary>
		protected virtual BPD_Base FilterReportObject(BPD_Base bpd)
		{
			if(bpd is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Artifact) return null;
			return bpd;
		}

		/// <summary>
		/// Widths are in worksheet column units. Header row 1 gets the header colour, centred
		/// alignment, the header height and the wrap setting.
		/// </summary>
		public void SetColumnAttributes()
		{	
			SetColumnWidth((int)Cols.DocumentPath, 30);
			SetColumnWidth((int)Cols.Tag, 10);
			SetColumnWidth((int)Cols.Lane, 25);
			SetColumnWidth((int)Cols.Pool, 25);
			SetColumnWidth((int)Cols.FlowObject, 20);

			SetColumnWidth((int)Cols.Diagram, 15);

			ColorFill(1, 1, ColumnCount, headercellcolor);
			SetRowAlignment(1, enumVerticalAlignment.vaCenter, enumHorizontalAlignment.haCenter, headerrowheight, wraptext);	
		}
		/// <summary>
		/// Writes the header row. ColumnCount is incremented for the Diagram column even when it is
		/// hidden, so it ends at six and matches the highest Cols value.
		/// </summary>
		private void CreateColumns()
		{
			ColumnCount = 0;      
			int row = 1;			
			string columnName;

			columnName = AnalysisPlugin.Message.GetString("DocumentPath.Name");
			SetCellText(row, (int)Cols.DocumentPath, columnName, HeaderStyle);			
			ColumnCount ++;

			// Changes the shared HeaderStyle after the first header, so every later header is
			// written with this wrap value.
			HeaderStyle.Alignment.Wrap = 0;
			columnName = AnalysisPlugin.Message.GetString("Tag.Name");
			SetCellText(row, (int)Cols.Tag, columnName, HeaderStyle);			
			ColumnCount ++;

			if(ReportObject is BPD_MeasurePoint || ReportObject == null)
			{
				columnName = AnalysisPlugin.Message.GetString("Analysis.Diagram.Name");
				SetCellText(row, (int)Cols.Diagram, columnName, HeaderStyle);				
			}
			else
				HideColumn((int)Cols.Diagram, true);

			ColumnCount ++;

			columnName = AnalysisPlugin.Message.GetString("Analysis.Pool.Name");
			SetCellText(row, (int)Cols.Pool, columnName, HeaderStyle);			
			ColumnCount ++;

			columnName = AnalysisPlugin.Message.GetString("Analysis.Lane.Name");
			SetCellText(row, (int)Cols.Lane, columnName, HeaderStyle);			
			ColumnCount ++;

			columnName = AnalysisPlugin.Message.GetString("FlowObject.Name");
			SetCellText(row, (int)Cols.FlowObject, columnName, HeaderStyle);			
			ColumnCount ++;
		
			SetColumnAttributes();
		}
		/// <summary>
		/// Fills documents, which maps each document key to a Hashtable of tag to an ArrayList of
		/// referencing adaptables, and labels, which maps each full name to the text shown for it.
		/// </summary>
		protected virtual void MatchDocuments(Hashtable documents, Dictionary<string,String> labels, ArrayList adaptables)
		{
			int i;
			int count = adaptables.Count;

			for(i = 0;i < count;i ++)
			{
				IAdaptable adaptable = adaptables[i] as IAdaptable;
				if(adaptable == null) continue;

				IAssociatedDocumentManager des = adaptable.GetAdapter(typeof(IAssociatedDocumentManager)) as IAssociatedDocumentManager;
				if(des == null) continue;

				// Called before the adapters are read so that BaseReference and the adapter arrays
				// reflect the current state.
				des.RefreshAdapters();

				// Document containers are skipped unless their tag is None; elements without a
				// manager are skipped above.
				if(des.IsDocumentContainer && des.Tag != ContainerTag.None) continue;

				InternalMatchDocuments(documents,labels,new IAssociatedDocumentsAdapter[]{des.BaseReference},DocumentTag.Base,adaptable);
				InternalMatchDocuments(documents,labels,des.ReferenceAdapters,DocumentTag.Reference,adaptable);
				InternalMatchDocuments(documents,labels,des.InputAdapters,DocumentTag.Input,adaptable);
				InternalMatchDocuments(documents,labels,des.OutputAdapters,DocumentTag.Output,adaptable);
			}
		}
		
		/// <summary>
		/// Walks up through tree parents until it reaches an IProject, joining labels with
		/// backslashes. For example, a container "Doc" under "Sub" under "Folder" under a project
		/// gives "Folder\Sub\Doc". The method gives null if any label is null, if the start is
		/// itself a project or if no label was gathered; if the chain ends before a project, the
		/// joined text is returned.
		/// </summary>
		private string GetProjectRelativePath(object target)
		{
			string relative = string.Empty;
			while(target != null && ! (target is LANRITEC.Core.Resources.Workspace.IProject))
			{
				ITreeAdapter tree = target is IAdaptable ? ((IAdaptable)target).GetAdapter(typeof(ITreeAdapter)) as ITreeAdapter : null;
				string label = tree != null ? tree.GetLabel(target) : null;
				if(label == null) return null;

				relative = label + (relative != string.Empty ? "\\" + relative : "");
				target = tree != null ? tree.GetParent(target) : null;
			}

			return relative == string.Empty ? null : relative;
		}

		private void InternalMatchDocuments(Hashtable documents, Dictionary<string,String> labels, IAssociatedDocumentsAdapter[] adapters, DocumentTag tag, IAdaptable parent)
		{
			int i;
			int count = adapters.Length;
			
			for(i = 0;i < count;i ++)
			{
			    // A BaseReference that is null arrives here as a null entry and is skipped.
			    if(adapters[i] == null) continue;
				
				// Loaded before Count is read, so the count covers the loaded documents.
				adapters[i].Load();
				int j;
				int jCount = adapters[i].Count;
				
				for(j = 0;j < jCount;j ++)
				{
					IAssociatedDocument ad = adapters[i][j];
					if(ad == null) continue;
					
					if(!documents.ContainsKey(ad.FullName)) documents[ad.FullName] = new Hashtable();
					
					// The label is computed only the first time a full name is seen, so the first
					// container found decides it.
					if(!labels.ContainsKey(ad.FullName))
					{
						object container = ad.XPathObject;
						string relative = container != null ? GetProjectRelativePath(container) : null;
						if(relative != null) 
							labels[ad.FullName] = relative;
						else
						{	
							//alias is used to show the proper label
							ad.Alias = string.Empty;
							labels[ad.FullName] = ad.ShortName;
						}

					}

					Hashtable tagTypes = documents[ad.FullName] as Hashtable;
					if(!tagTypes.ContainsKey(tag)) tagTypes[tag] = new ArrayList();

					ArrayList references = tagTypes[tag] as ArrayList;
					// Nothing checks for duplicates, so an element appears once for each
					// association it has under the same tag.
					references.Add(parent);
				}
				
				// A non-base adapter with no documents whose target is an artifact is still
				// reported, keyed by the artifact's Name. No label is stored for that key, so Do
				// writes it as plain text.
				if(jCount == 0 && tag != DocumentTag.Base && adapters[i].Target is BPD_Artifact)
				{
					BPD_Artifact baseLink = adapters[i].Target as BPD_Artifact;
					if(!documents.ContainsKey(baseLink.Name)) documents[baseLink.Name] = new Hashtable();

					Hashtable tagTypes = documents[baseLink.Name] as Hashtable;
					if(!tagTypes.ContainsKey(tag)) tagTypes[tag] = new ArrayList();

					ArrayList references = tagTypes[tag] as ArrayList;
					references.Add(parent);
				}
			}
		}

		///<remarks>
		/// Use this method when you need to substitute the text of a cell with a hyperlink
		/// </remarks>
		public void SetCellHyperLink(int row, int column, string label, string url, IXlsStyle style)
		{
			// Null or empty arguments become empty strings before they are assigned to the link.
			if(string.IsNullOrEmpty(label)) label = string.Empty;
			if(string.IsNullOrEmpty(url)) url = string.Empty;
				
			IXlsHyperlink link = Worksheet.NewHyperlink();
			link.Label = label;
			link.FileTarget = url;
			link.RenderAsHyperlink = 1;
				
			Worksheet.set_Hyperlink(row, column, link);
				
			// The style is copied onto a range covering only this cell, using its A1-style
			// reference, and then applied.
			IXlsRange range = Worksheet.NewRange(Worksheet.get_CellToRangeAX(row, column));
			CopyStyle(range.Style, style);
			range.Apply();
		}
	}
#endregion
}
