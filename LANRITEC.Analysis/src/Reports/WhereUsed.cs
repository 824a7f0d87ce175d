/*
 * Builds a where-used table for a process element: the element and its BPD children are gathered,
 * and each one's associated-document manager supplies a base reference plus reference, input and
 * output documents. MatchDocuments and InternalMatchDocuments turn these into a map from document
 * name to a map from tag to the elements carrying that document. Do then adds the columns and
 * writes one row per element, grouped by document and, inside it, by tag in a fixed order. A
 * Diagram column exists only for measure points, and CreateColumns and the row loop test this
 * alike so cells stay aligned with headers.
 */
using System;
using System.Collections;
using System.Drawing;

using XPTable.Models;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Metrics;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Editors;
using LANRITEC.GUI.Views;

using LANRITEC.Core.AssociatedDocuments;
using LANRITEC.Core.Categories;

namespace LANRITEC.Analysis.Core.Reports
{
	public class WhereUsed : GeneralReportType
	{
        #region instance variables

        /// <summary>
        /// Incremented by CreateColumns for each column and used by CreateEmptyRow to size rows, so
        /// columns must be created before any row.
        /// </summary>
        private int nColumns = 0;
        /// <summary>
        /// The report root as BPD_Base; null when the object passed in is not one.
        /// </summary>
        private BPD_Base reportObject = null;

        #endregion instance variables

        #region constructors

        public WhereUsed(object reportRootObject)
            : base(reportRootObject)
        {
            reportObject = reportRootObject as BPD_Base;
        }

        #endregion constructors

        #region properties

        public BPD_Base ReportObject
        {
            get { return reportObject; }
        }

        #endregion properties

        #region implementation of IReportType

        public override void Do(IProgressMonitor monitor)
        {
            ArrayList list = new ArrayList();
            // The root is placed first so its own documents are listed along with those of its
            // children.
            list.Add(this.ReportObject);

            BPMNTree.CollectBPDChildren(list, this.ReportObject, true);

            Hashtable documents = new Hashtable();
            this.MatchDocuments(documents, list);

            this.CreateColumns();

            int nRow = 0;
            
            DocumentTag[] tags = new DocumentTag[] {DocumentTag.NONE, DocumentTag.REFERENCE, 
													DocumentTag.INPUT, DocumentTag.OUTPUT};

            Color[] cellColors = new Color[] { Color.LightGray, Color.PaleGreen, Color.PaleTurquoise };
            int n = 0;

            // Documents come out in Hashtable order, which is not sorted by name.
            foreach (DictionaryEntry docEntry in documents)
            {
                string docName = (string)docEntry.Key;

                int nInDoc = 0;

                Hashtable tagHash = docEntry.Value as Hashtable;
                if (tagHash == null) continue;

                // Alternates background per document: the first with a Hashtable value gets the
                // window color, the second light yellow, and so on; entries skipped above don't
                // advance the count.
                Color rowColor = n++ % 2 > 0 ? Color.LightYellow : SystemColors.Window;

                // Tags follow the order of the tags array, so in each document base-reference rows
                // precede reference, input and output rows.
                for (int n1 = 0; n1 < tags.Length; n1++)
                {
                    DocumentTag tag = tags[n1];

                    int nInTag = 0;

                    ArrayList elements = tagHash[tag] as ArrayList;
                    if (elements == null || elements.Count == 0) continue;

                    int nParent = elements.Count;
                    for (int n2 = 0; n2 < nParent; n2++)
                    {
                        int nColumn = 0;
                        
                        BPD_Base bpd = elements[n2] as BPD_Base;
                        if (bpd == null) continue;

                        Row row = this.CreateEmptyRow();
                        
                        row.BackColor = rowColor;

                        // The document name is shown only in its first row and the tag label only
                        // in the first row of each tag group, leaving later cells blank; the label
                        // comes from the plugin's messages under a key built from the tag name.
                        row.Cells[nColumn++].Text = nInDoc == 0 ? docName : string.Empty;
                        row.Cells[nColumn++].Text = nInTag == 0 ?
                            AssociatedDocumentsResourcePlugin.Message.GetString(string.Format("Messages.Tag.{0}.Name", tag)) :
                            string.Empty;

                        // This cell must match the Diagram column CreateColumns adds under the
                        // same test.
                        if (this.ReportObject is BPD_MeasurePoint)
                        {
                            row.Cells[nColumn++].Text = 
                                bpd.ParentDiagram != null ? 
                                bpd.ParentDiagram.Name : string.Empty;
                        }

                        // Pool and lane cells show mapped org-unit names and stay blank for
                        // elements outside a pool or lane.
                        row.Cells[nColumn++].Text = bpd.EnclosingPool != null ?
                            OrgHelper.GetMappedOrgUnitName(bpd.EnclosingPool) : string.Empty;

                        row.Cells[nColumn++].Text = bpd.EnclosingLane != null ?
                            OrgHelper.GetMappedOrgUnitName(bpd.EnclosingLane) : string.Empty;
                        
                        row.Cells[nColumn++].Text = bpd.Name;

                        table.TableModel.Rows.Add(row);

                        nInTag++;
                        nInDoc++;
                        nRow++;
                    }
                }
            }
        }
        #endregion implementation of IReportType

        /// <summary>
        /// Returns null for artifacts and the element itself otherwise; subclasses can override
        /// which elements count.
        /// </summary>
        protected virtual BPD_Base FilterReportObject(BPD_Base bpd)
        {
            if (bpd is BPD_Artifact) return null;
            return bpd;
        }

        /// <summary>
        /// Adds read-only, unsortable columns in the order Do writes cells (document path, tag,
        /// optional diagram, pool, lane, flow object), counting each in nColumns.
        /// </summary>
        private void CreateColumns()
        {
            TextColumn column;
            table.ColumnModel.Columns.Add(column = new TextColumn("Document Path", 250));
            column.Editable = false; column.Sortable = false;
            nColumns++;

            table.ColumnModel.Columns.Add(column = new TextColumn("Tag", 75));
            column.Editable = false; column.Sortable = false;
            nColumns++;
            
            if (this.ReportObject is BPD_MeasurePoint)
            {
                table.ColumnModel.Columns.Add(column = new TextColumn("Diagram", 80));
                column.Editable = false; column.Sortable = false;
                nColumns++;
            }

            table.ColumnModel.Columns.Add(column = new TextColumn("Pool", 100));
            column.Editable = false; column.Sortable = false;
            nColumns++;

            table.ColumnModel.Columns.Add(column = new TextColumn("Lane", 100));
            column.Editable = false; column.Sortable = false;
            nColumns++;

            table.ColumnModel.Columns.Add(column = new TextColumn("Flow Object", 120));
            column.Editable = false; column.Sortable = false;
            nColumns++;
        }

        protected Row CreateEmptyRow()
        {
            string[] strs = new string[nColumns];
            strs.Initialize();

            return new Row(strs);
        }
        /// <summary>
        /// For each element yielding an IAssociatedDocumentManager, refreshes its adapters and
        /// records the base reference under NONE and the reference, input and output adapters under
        /// their own tags. Elements that aren't IAdaptable or lack a manager are skipped, as are
        /// document containers whose tag is anything but None.
        /// </summary>
        protected virtual void MatchDocuments(Hashtable documents, ArrayList adaptables)
        {
            int n =0, nSize = adaptables.Count;
            for (; n<nSize; n++)
            {
                IAdaptable adaptable = adaptables[n] as IAdaptable;
                if (adaptable == null) continue;

                IAssociatedDocumentManager manager = adaptable.GetAdapter(typeof(IAssociatedDocumentManager)) as IAssociatedDocumentManager;
                if (manager == null) continue;

                manager.RefreshAdapters();
                if (manager.IsDocumentContainer && manager.Tag != ContainerTag.None) continue;

                this.InternalMatchDocuments(documents, new IAssociatedDocumentsAdapter [] { manager.BaseReference }, 
                    DocumentTag.NONE, adaptable);

                this.InternalMatchDocuments(documents, manager.ReferenceAdapters, DocumentTag.REFERENCE, adaptable);
                this.InternalMatchDocuments(documents, manager.InputAdapters, DocumentTag.INPUT, adaptable);
                this.InternalMatchDocuments(documents, manager.OutputAdapters, DocumentTag.OUTPUT, adaptable);
                
            }
        }

        /// <summary>
        /// Loads each non-null adapter and files parent under documents[document name][tag],
        /// creating the inner Hashtable and ArrayList on first use; documents are keyed only by
        /// name, so two with the same name share an entry.
        /// </summary>
        private void InternalMatchDocuments(Hashtable documents, IAssociatedDocumentsAdapter[] adapters, DocumentTag tag, IAdaptable parent)
        {
            int n = 0, nSize = adapters.Length;
            for (; n < nSize; n++)
            {
                if (adapters[n] == null) continue;

                adapters[n].Load();

                int n1 = 0, nSize1 = adapters[n].Count;
                for (; n1 < nSize1; n1++)
                {
                    IAssociatedDocument document = adapters[n][n1];
                    if (document == null) continue;

                    if (!documents.ContainsKey(document.Name)) documents[document.Name] = new Hashtable();
                    Hashtable hash = documents[document.Name] as Hashtable;
                    
                    if (!hash.ContainsKey(tag)) hash[tag] = new ArrayList();
                    ArrayList list = hash[tag] as ArrayList;
                    
                    list.Add(parent);
                }

                // A reference, input or output adapter with no documents whose target is an
                // artifact is filed under the artifact's own name, so such an artifact still
                // appears with its tag.
                if (nSize1 == 0 && tag != DocumentTag.NONE && adapters[n].Target is BPD_Artifact)
                {
                    BPD_Artifact artifact = adapters[n].Target as BPD_Artifact;

                    if (!documents.ContainsKey(artifact.Name)) documents[artifact.Name] = new Hashtable();
                    Hashtable hash = documents[artifact.Name] as Hashtable;

                    if (!hash.ContainsKey(tag)) hash[tag] = new ArrayList();
                    ArrayList list = hash[tag] as ArrayList;

                    list.Add(parent);
                }
            }
        }
	}
}
