/*
 * Shows the metrics property table of one selected process element in a Windows Forms property
 * grid and schedules background calculation jobs when values or the process tree change. Setting
 * CurrentSelection unhooks the old element, hooks workspace and tree events on the new one, loads
 * its table through MetricsManagerHash, applies the manager's rules and schedules a calculation.
 * An edited value is checked against the time and percent rules, and then a job recalculates it
 * and posts the change to the element's tree. The tree handlers schedule jobs for independent
 * subprocesses and for added or deleted sequence and message flows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.Events;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Metrics.Properties;
using LANRITEC.Metrics.Properties.Cost;
using LANRITEC.Metrics.Properties.Time;
using LANRITEC.Metrics.Properties.Volume;
using LANRITEC.Metrics.Calculate;
using LANRITEC.Metrics;

namespace LANRITEC.Metrics.Views.MetricsInspector
{
	public class MetricsPropertyGrid : StructuredViewer
	{
		/// <summary>
		/// Name of the element property read by CurrentSelection. When it is present and false, the
		/// element is shown without being recalculated.
		/// </summary>
		public const string MODIFIED = "modified";
		/// <summary>
		/// Property grid with fixed appearance settings, filtering of command keys to Control
		/// combinations, and a Refresh that is aware of threads.
		/// </summary>
		internal class PropertyGridViewerControl :  System.Windows.Forms.PropertyGrid
		{
            public PropertyGridViewerControl()
            {
				// The grid is anchored only to the right edge. When the parent resizes, it keeps
				// its distance to the right side instead of stretching.
				this.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
				this.CommandsForeColor = System.Drawing.Color.RoyalBlue;
				this.CommandsVisibleIfAvailable = true;
				this.LargeButtons = false;
				this.LineColor = SystemColors.ScrollBar;
				this.Name = "PropertyGrid1";
				this.PropertySort = System.Windows.Forms.PropertySort.Categorized;
				this.Size = new System.Drawing.Size(352, 616);
				this.Text = "PropertyGrid1";
				this.ViewBackColor = SystemColors.Window;
				this.ViewForeColor = SystemColors.WindowText;
			}
			
			
			/// <summary>OnSizeChanged
			/// Este método atualiza as dimensões do objeto gráfico.
			/// </summary>
			protected override void OnSizeChanged(System.EventArgs e) 
			{
				base.OnSizeChanged(e);
				Size s=this.ClientSize;
			}
			
			/// <summary>ProcessCmdKey
			/// Repassa ao controle base apenas as teclas combinadas com Control.
			/// </summary>
			protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
			{
				// Only keys combined with Control go to the base grid's command handling. Any
				// other key returns false, so it is not treated as a command and goes on as normal
				// input.
				if((keyData & System.Windows.Forms.Keys.Control) > 0)
					return base.ProcessCmdKey(ref msg, keyData);
				
				return false;
			}
			
			/// <summary>
			/// The metrics jobs refresh the grid from their worker thread (ManagerOperations.Fire,
			/// the tree events they raise). The refresh rebuilds the grid's rows and tool strip, so
			/// it runs on the grid's own thread.
			/// </summary>
			public override void Refresh()
			{
				// BeginInvoke needs a created handle, so before the handle exists the refresh runs
				// on the calling thread. BeginInvoke also returns without waiting for the refresh.
				if (InvokeRequired && IsHandleCreated)
					BeginInvoke(new System.Windows.Forms.MethodInvoker(Refresh));
				else
					base.Refresh();
			}
        }//******Fim Private Class PropertyGridViewerControl ******
		
        /// <summary>
        /// Keeps a viewer and its elements for a later InternalRemove call. Remove must come before
        /// Dispose, which clears both references.
        /// </summary>
        private class RemoveHelper : IDisposable 
        {
            private MetricsPropertyGrid viewer = null;
            private object[] elements = null;

            public RemoveHelper(MetricsPropertyGrid viewer, object[] elements)
            {
                this.viewer = viewer;
                this.elements = elements;
            }

            public void Remove()
            {
                viewer.InternalRemove(elements);
            }

            public void Dispose()
            {
                viewer = null;
                elements = null;
            }
        }//****** Fim Class RemoveHelper ********

        #region Changing the value of a widget inside the property viewer
        /// <summary>
        /// Does nothing until SetManagerOperations has been called, and only when the grid shows a
        /// PropertyTable. An invalid value is put back to the value it replaced and the method returns before
        /// any recalculation is scheduled.
        /// </summary>
        protected virtual void PropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (this.managerOperations != null)
            {
                // Only a PropertyTable is handled; any other selected object leaves the edit
                // unprocessed.
                if (grid.SelectedObject is PropertyTable)
                {
                    PropertyTable table = grid.SelectedObject as PropertyTable;
                    object selectedObj = table.Owner;
                    // PreviousValue is the value that a rejected time or percent edit is written
                    // back to below.
                    object oldValue = table.PreviousValue;

					//************ Time Rule Validation ************\\
                    if (table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.UnitTime") != null && table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.UnitTime").Name.Equals(e.ChangedItem.Label) ||
                        table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.TotalTime") != null && table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.TotalTime").Name.Equals(e.ChangedItem.Label) ||
                        table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.WaitTime") != null && table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.WaitTime").Name.Equals(e.ChangedItem.Label))
                    {
						// The edited row is found by comparing each time row's display name with
						// the changed item's label. A positive TimeValidation result leads to one
						// of the two branches below. Zero or less keeps the text as entered and
						// goes on.
						int result = managerOperations.TimeValidation( e.ChangedItem.Value.ToString() );
                        if (result > 0)
                        {
							 //insere valores zerados. exeto para undefined time
						    if(e.ChangedItem.Value.Equals("0" )){
								
								if(table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.UnitTime") != null && table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.UnitTime").Name.Equals(e.ChangedItem.Label)){
									table["LANRITEC.Metrics.Properties.Time.UnitTime"]= "0m" ;
								}else if(table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.TotalTime") != null && table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.TotalTime").Name.Equals(e.ChangedItem.Label) ){
									table["LANRITEC.Metrics.Properties.Time.TotalTime"]= "0m" ;
								}else if(table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.WaitTime") != null && table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.WaitTime").Name.Equals(e.ChangedItem.Label) ){
									table["LANRITEC.Metrics.Properties.Time.WaitTime"]= "0m" ;
								}
								
								grid.Refresh( );
							
							}else{
							
								// Any other rejected text is logged and the edited row gets its
								// previous value back. Returning here keeps a recalculation job
								// from being scheduled.
								String stringReturn = MetricsPlugin.Message.Format("Properties.Time.Error.WrongFormat");
								MetricsPlugin.Log( stringReturn );
								
							    if (table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.UnitTime") != null && table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.UnitTime").Name.Equals(e.ChangedItem.Label))
								    table["LANRITEC.Metrics.Properties.Time.UnitTime"] = oldValue;
								else if (table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.TotalTime") != null && table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.TotalTime").Name.Equals(e.ChangedItem.Label)) 
								    table["LANRITEC.Metrics.Properties.Time.TotalTime"] = oldValue;
								else if (table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.WaitTime") != null && table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Time.WaitTime").Name.Equals(e.ChangedItem.Label))
									table["LANRITEC.Metrics.Properties.Time.WaitTime"] = oldValue;
								
								grid.Refresh( );
								return; 
							
							} 
                        }
                       
                    }

                    if (table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Volume.Percent") != null && table.Properties.GetItemByName("LANRITEC.Metrics.Properties.Volume.Percent").Name.Equals(e.ChangedItem.Label))
                    {
						int result = managerOperations.PercentValidation(selectedObj, Convert.ToDouble(e.ChangedItem.Value));
                        
                        if (result > 0)
                        {
                            switch (result)
                            {
                                case 1:
                                    String stringReturn = MetricsPlugin.Message.Format("Properties.Percent.Error.MoreThan100");
						            MetricsPlugin.Log( stringReturn );
                                    table["LANRITEC.Metrics.Properties.Volume.Percent"] = oldValue;
									grid.Refresh( );
									return;
                                    
							
                                case 2:
                                    stringReturn = MetricsPlugin.Message.Format("Properties.Percent.Warning.Sum");
						            MetricsPlugin.Log( stringReturn );
                                    break;
                            }
                        }
                    }
                    
                    if (table != null)
                    {
                        // JobType 0 marks a recalculation started by a value edit. Only this job
                        // gets the grid, so it can refresh the grid when it finishes. Its runnable
                        // queues and posts the change on the element's tree once the values are
                        // stored, so other listeners read them; this viewer keeps its own table.
                        JobCalculate job = new JobCalculate(new LANRITEC.Core.Runtime.RunnableAdapter(delegate
                        {
                            // Runs when the job runs its runnable, using the element captured from
                            // this edit. An owner that is not a BPObject posts nothing.
                            if (selectedObj is BPObject)
                            {
                                // While posting is true, BPTree_ModifyEvent does not reset the
                                // selection, so a modify event raised by this post leaves the
                                // shown table in place.
                                posting = true;
                                (selectedObj as BPObject).Tree.EnqueueModification(selectedObj as BPObject);
                                (selectedObj as BPObject).Tree.PostChanges();
                                posting = false;
                            }
                        }), selectedObj.ToString());
                        job.ManagerOp = this.managerOperations;
                        job.SelectedObject = selectedObj;
                        job.Grid = this.grid;
                        job.Table = table;
                        job.ManagerMetrics = MetricsManagerHash.Instance.GetMetricsManager(selectedObj);
                        job.JobType = JobCalculate.JobType_INSPECTOR_CHANGE;
                        job.SelectedLabel = e.ChangedItem.Label;
                        job.Schedule();
                        
                    }
                }
            }
        }
        #endregion
		
		
		
        
        /// <summary>
        /// The parameterless constructor wraps a new PropertyGridViewerControl.
        /// </summary>
        public MetricsPropertyGrid()
			: this(new PropertyGridViewerControl())
		{
        }

        private void HandlePropertyValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any PropertyGrid can be passed in. The value-changed handler is subscribed here once,
        /// and this grid is what Control returns.
        /// </summary>
        public MetricsPropertyGrid(PropertyGrid grid)
		{
			this.grid = grid;
			grid.PropertyValueChanged += new PropertyValueChangedEventHandler(PropertyGrid_PropertyValueChanged);
			
			// Listen modification events from system
			HookControl(grid);
		}
		
		#region private field
		
		/// <summary>
		/// The grid whose SelectedObject is the shown PropertyTable; edits and refreshes act on it.
		/// </summary>
		PropertyGrid grid = null;
		/// <summary>
		/// The last selection set. Its first element is the one currently hooked, and it is
		/// unhooked on the next change.
		/// </summary>
		ISelection currentSelection = null;
		/// <summary>
		/// True only while an edit job posts its change to the element's tree; BPTree_ModifyEvent
		/// reads it.
		/// </summary>
		bool posting = false;
		/// <summary>
		/// Shared with the calculation jobs this viewer schedules; it is null until
		/// SetManagerOperations runs.
		/// </summary>
		protected ManagerOperations managerOperations = null;
        #endregion

        /// <summary>
        /// Until this is called, value edits are ignored and added or deleted elements are not
        /// passed to NotifyChangesToParent.
        /// </summary>
        public void SetManagerOperations(ManagerOperations managerOperations)
        {
            this.managerOperations = managerOperations;
        }

        
		#region ContentViewer
		public virtual void Add(object[] elements)
        {
		}
		
		public virtual void Add(object element)
		{
			this.Add(new object[]{element});
		}
		
		protected override object DoFindItem(object element)
		{
			return null;
		}
		
		
		protected override void DoUpdateItem(object item, object element, bool fullMap)
		{
		}
		
		/// <summary>
		/// Return the underlying Control.
		/// </summary>
		public override Control Control
		{
			get { return grid; }
		}
		
		public object GetElementAt(int index)
		{
			return null ;
		}
		
		
		/// <summary>
		/// Get or set the label provider to query for labels for this viewer's element.
		/// </summary>
		public override IBaseLabelProvider LabelProvider
		{
			get { return base.LabelProvider ; }
			set { base.LabelProvider = value ; }
		}
		
		
		/// <summary>Get or set the selection.  Used by updateSelection to get/set the
		/// underlying widget's selection.
		/// </summary>
		protected override object[] ControlSelection
		{
			get { return new object[0];}			
			set 
			{
			}
		}
		
		
		/// <summary>Return the index of the element to find</summary>
		protected int IndexForElement(object element)
		{
			return 0;
		}

		/// <summary>Return the object that we are visually representing from this
		/// selection.
		/// </summary>
		protected static object GetObjectFromSelection(object selection)
		{
			// Only the first element of a structured selection is shown. Any other selection, or
			// null, gives null.
			IStructuredSelection ss = selection as IStructuredSelection;
			return ss != null ? ss.FirstElement : null;
		}
		
		/// <summary>
		/// Subscribes to property changes of a workspace node and to the modify, delete and add
		/// events of a BPObject's tree. A null target, or an object of neither kind, subscribes
		/// nothing.
		/// </summary>
		public void Hook(object target)
		{
			IWorkspaceNode nod = target as IWorkspaceNode;
			if (nod != null)
				nod.PropertyChanged += new LANRITEC.Core.Runtime.PropertyChangedHandler(WorkspaceNode_PropertyChanged);
            
            BPObject bpObj = target as BPObject;
            if (bpObj != null)
            {
                bpObj.Tree.ModifyEvent += new BPModifyEventHandler(BPTree_ModifyEvent);
                bpObj.Tree.DeleteEvent += new BPDeletionEventHandler(BPTree_DeleteEvent);
				bpObj.Tree.AddEvent += new BPAddEventHandler(BPTree_AddEvent);
            }
		}
		
		/// <summary>
		/// Unsubscribing with new delegates works because delegates to the same method on the same
		/// instance compare equal. This removes the handlers that Hook added.
		/// </summary>
		public void Unhook(object target)
		{
			IWorkspaceNode nod = target as IWorkspaceNode;
			if (nod != null)
				nod.PropertyChanged -= new LANRITEC.Core.Runtime.PropertyChangedHandler(WorkspaceNode_PropertyChanged);
			
            BPObject bpObj = target as BPObject;
			if (bpObj != null)
            {
                bpObj.Tree.ModifyEvent -= new BPModifyEventHandler(BPTree_ModifyEvent);
                bpObj.Tree.DeleteEvent -= new BPDeletionEventHandler(BPTree_DeleteEvent);
				bpObj.Tree.AddEvent -= new BPAddEventHandler(BPTree_AddEvent);
				
				
            }
		}
		
		public ISelection CurrentSelection
		{
			set
			{
				// The old element is unhooked before the new one is hooked, so handlers do not
				// build up across selections.
				if(this.currentSelection != null)
				{
					Unhook(GetObjectFromSelection(this.currentSelection));
				}
				
				this.currentSelection = value;
				
				if(this.currentSelection != null)
				{
					object selection = GetObjectFromSelection(this.currentSelection);
					
					Hook(selection);
					
					if(grid != null)
					{
						// Clearing the grid first leaves it empty when one of the early returns
						// below is taken, for example when the element has no metrics manager.
						grid.SelectedObject = null;
						
                        // selection is already the first element, so this returns only when that
                        // element is itself a StructuredSelection of more than one item.
                        if (selection is StructuredSelection && (selection as StructuredSelection).Count > 1)
							return;
						
                        MetricsManager manager = MetricsManagerHash.Instance.GetMetricsManager(selection);
						if (manager == null)
                            return;
						
						PropertyTable table = manager.GetPropertyTable(selection);
                        // The manager's rules are applied before display. Owner links the table
                        // back to the element for the edit and modify handlers.
                        manager.ApplyRools(selection, table);
                        table.Owner = selection;
						grid.SelectedObject = table;
                        
						// Only tables with properties on pools, swimlanes, subprocesses, tasks,
						// diagrams, measure points and events are recalculated. Other elements
						// just show their table.
						if (table.Properties.Count > 0 &&
							(selection is BPD_Pool ||
							selection is BPD_Swimlane ||
							selection is BPD_SubProcess ||
							selection is BPD_Task ||
							selection is BPD_Diagram ||
							selection is BPD_MeasurePoint ||
							selection is BPD_Event))
						{
							//olharVerificacao se o objeto já foi modificado no gráfico
                            BPD_Property modified = null;
                            BPD_Base bpMotive = selection as BPD_Base;
                            // A missing "modified" property, or one set to true, leads to
                            // recalculation. False shows the stored values unchanged.
                            if (bpMotive != null && bpMotive.Property.Contains(MODIFIED))
                                modified = bpMotive.Property[MODIFIED];
                            //recalcula o objeto
                            if ( modified == null || ( modified != null && (bool)modified.Value == true ) )
							{
                                // The shared operations list is cleared and rebuilt for the new
                                // element before the job that uses it is scheduled.
                                managerOperations.Clear();
                                managerOperations.CreateOperationsList(selection, table);
                                
                                // Unlike the edit job, this one gets no runnable and no grid.
                                JobCalculate job = new JobCalculate(null, selection.ToString());
                                job.ManagerOp = this.managerOperations;
                                
                                job.ManagerMetrics = manager;
                                job.SelectedObject = selection;
                                job.Table = table;
                                job.JobType = JobCalculate.JobType_CALCULATE;
                                job.Schedule();
                                
							}
						}
					}
				}
			}
		}
		
		
		protected override void InputChanged(object oldInput, object newInput)
		{
		}
		
        protected override void InternalRefresh(object element, bool updateLabels)
        {
        }
		
		
		private void InternalRemove(object[] elements)
		{
		}
		
		
		public void Remove(object[] elements )
		{
		}
		
		public void Remove(object element)
		{
			object[] elements = new object[]{element};
			Remove(elements);
		}

        public override void EnsureVisible(object element)
        {
        }

		protected override void HookControl(Control control)
		{
			base.HookControl(control);
		}
		#endregion
		
		#region Event handlers
		
		
		//Handle the treeview change event
		protected void TargetChanged(object sender, EventArgs args)
		{
			// Called when a hooked workspace node reports a property change. With a
			// PropertyGridViewerControl, the refresh moves to the grid's thread when needed.
			if (grid != null)
			{
                
					grid.Refresh();
            }
		}
		
		private void WorkspaceNode_PropertyChanged(object sender, LANRITEC.Core.Runtime.PropertyChangedArgs pca)
		{
			TargetChanged(this, EventArgs.Empty);
		}

        private void BPTree_ModifyEvent(BPEventArgs e)
        {            
            // A change of the shown element made elsewhere (the metrics dialog) gives the grid a
            // fresh table of it, as a new selection does.
            if (grid != null && !posting && grid.SelectedObject is PropertyTable && e.BPObj == (grid.SelectedObject as PropertyTable).Owner)
                CurrentSelection = currentSelection;
			
			// Every modified independent subprocess in a hooked tree, shown or not, gets a flow
			// job. The job has no grid, operations or metrics manager and works from the
			// subprocess's own table.
			if(e.BPObj is BPD_SubProcess){
						BPD_SubProcess subproces=e.BPObj as BPD_SubProcess;
				if (subproces!=null && subproces.SubProcessType==BPD_SubProcess.SubProcessTypes.Independent){
                    MetricsManager manager = MetricsManagerHash.Instance.GetMetricsManager(subproces);
                    PropertyTable table = manager.GetPropertyTable(subproces);
                    table.Owner = subproces;
                    
					JobCalculate job = new JobCalculate(null, subproces.ToString());
                    job.ManagerOp = null;
                    job.SelectedObject = subproces;
                    job.Grid = null;
                    job.Table = table;
                    job.ManagerMetrics = null;
                    job.JobType = JobCalculate.JobType_FLOW;
                    job.Schedule();
				}
			}
		}
        
		
		public void BPTree_AddEvent(BPEventArgs e)
		{
			// A new sequence or message flow has the VF operation run on its table at once, and
			// the table is saved. Then a connection-change job is scheduled for the flow itself.
			if(e.BPObj is BPD_SequenceFlow || e.BPObj is BPD_MessageFlow){
				if(e.BPObj as BPD_Connection!=null)
				{
					MetricsManager manager = MetricsManagerHash.Instance.GetMetricsManager(e.BPObj);
					PropertyTable table = manager.GetPropertyTable(e.BPObj);
					table.Owner = e.BPObj;
					managerOperations.Execute(table, new VF());
					manager.SaveMetricsValues(e.BPObj, table);
                    				
                    BPD_Object  bpObj = (e.BPObj as BPD_Connection).Target;
                    
                    JobCalculate job = new JobCalculate(null, e.BPObj.ToString());
                    job.ManagerOp = null;
                    job.SelectedObject = e.BPObj;
                    job.Grid = null;
                    job.Table = table;
                    job.ManagerMetrics = null;
                    job.JobType = JobCalculate.JobType_CONNECTION_CHANGE;
                    job.Schedule();
				}
			}
			// Every added element, flow or not, is passed to NotifyChangesToParent once operations
			// are set.
			if(managerOperations != null )
				managerOperations.NotifyChangesToParent(e.BPObj);
			
        }

		private void BPTree_DeleteEvent(BPDeletionEventArgs e)
		{
			// A deleted flow's extern volume is set to zero and saved first. The flow job then
			// targets the element the flow pointed to, passing the deleted flow as
			// RedistributionObject, with Recalculate and RedistributeFlow set and no table.
			if(e.BPObj is BPD_SequenceFlow || e.BPObj is BPD_MessageFlow){
				MetricsManager manager = MetricsManagerHash.Instance.GetMetricsManager(e.BPObj);
				PropertyTable table = manager.GetPropertyTable(e.BPObj);
				table.Owner = e.BPObj;
				table["LANRITEC.Metrics.Properties.Volume.ExternVolume"]= 0;
				manager.SaveMetricsValues(e.BPObj, table);
                
				BPD_Object  bpObj = (e.BPObj as BPD_Connection).Target;
				
                JobCalculate job = new JobCalculate(null, bpObj.ToString());
                job.ManagerOp = null;
                job.SelectedObject = bpObj;
                job.RedistributionObject = e.BPObj;
                job.Grid = null;
                job.ManagerMetrics = null;
                job.Recalculate = true;
                job.RedistributeFlow = true;
                job.JobType = JobCalculate.JobType_FLOW;
                job.Table = null;
                job.Schedule();
			}
			// As with additions, every deleted element is passed to NotifyChangesToParent once
			// operations are set.
			if(managerOperations != null )
				managerOperations.NotifyChangesToParent(e.BPObj);
        }

        #endregion
    }//------------------------- Fim Classe MetricsPropertyGrid -------------------------------
	
}
