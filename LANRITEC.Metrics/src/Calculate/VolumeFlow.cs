/*
 * Propagates volume figures through a BPMN process model stored in per-object metrics property
 * tables. Flow dispatches each element to an Analyze method by type. That method computes the
 * element's volume from the sequence and message flows in its supplier list, writes it with
 * SetValue, and then calls Flow on the element's outgoing links, which compute their own
 * FlowVolume from their source and move on to their target. A shared visit table keyed by model
 * object, stamped with a growing level counter, closes nodes while they are being processed and
 * reopens them afterwards. This stops cycles from recursing endlessly while still letting later
 * passes recompute nodes.
 */
namespace LANRITEC.Metrics.Calculate
{
	using System;
	using System.Collections;
	using LANRITEC.Metrics;
	using LANRITEC.GUI.Editors.BPMN.FlatModel;
	using Volume = LANRITEC.Metrics.Properties.Volume;
	using LANRITEC.Core.Runtime;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;

	/// <summary>
	/// Walks the model recursively from any changed element, writing ExternVolume on tasks and
	/// events, FlowVolume on links and gateways, and Percent on links split by
	/// DistributeSequenceFlow.
	/// </summary>
	public class VolumeFlow : WrappedMetricsFlow
	{
		#region attributes and constructors

		/// <summary>
		/// Maps a model object to its FlowNode visit record; read and written only by CanBeVisited,
		/// Visit and ReOpenForVisit.
		/// </summary>
		protected Hashtable nodes;
		/// <summary>
		/// Level stamp given to visited nodes; starts at 1 and is only ever increased, by
		/// ReOpenForVisit.
		/// </summary>
		protected int level;
		/// <summary>
		/// Shared by SetValue and AnalyzeSubProcess to run recalculations and to notify parent
		/// objects of changes.
		/// </summary>
		protected ManagerOperations managerOperations = null;
		public VolumeFlow()
		{
			nodes = new Hashtable();
			level = 1;
			managerOperations = new ManagerOperations();
		}
		#endregion

		#region new methods

		/// <summary>
		/// Splits the source's volume across its sequence and message flows, then re-propagates
		/// through each of them. Links with a condition get 100 divided by the number of
		/// conditional links, or 100 if the source is an AND gateway; links without a condition
		/// always get 100. For example, an XOR with four conditional links gives each one 25.
		/// </summary>
		public void DistributeSequenceFlow(Object selectedObject)
		{
			if ( ! ( selectedObject is BPD_SequenceFlow ||
				selectedObject is BPD_MessageFlow) )
				return;
			
			BPD_Connection flow = selectedObject as BPD_Connection;
			if(flow == null)
				return;

			BPD_Object source = flow.Source;
			if(source == null)
				return;

			BPD_Object obj = source as BPD_Object;

			MultiTypeFilterEnumerator linkEnum		= new MultiTypeFilterEnumerator(obj,new Type[] {typeof(BPD_SequenceFlow),typeof(BPD_MessageFlow)});
			// ControlledOutputs never returns less than 1, so the division below cannot be by
			// zero; with no conditional links each link gets 100.
			int numberOfControlledOutputs = ControlledOutputs(linkEnum);
			string valuetemp = ((source is BPD_AND)?100.0:100.0/numberOfControlledOutputs).ToString();
			// ControlledOutputs leaves the enumerator exhausted, so it must be rewound before the
			// links are assigned.
			linkEnum.Reset();
			while(linkEnum.MoveNext())
			{
				BPD_Connection link = linkEnum.Current as BPD_Connection;
				if(link == null)
				{
					continue;
				}
				if(IsControlledOutput(link))
					SetValue(link,"LANRITEC.Metrics.Properties.Volume.Percent",valuetemp);
				else
					SetValue(link,"LANRITEC.Metrics.Properties.Volume.Percent","100");
				// Passing true makes the link's FlowVolume be recomputed from the new percent
				// before its target is visited.
				Flow(link,true);
			}
		}

		/// <summary>
		/// Only a sequence flow whose ConditionType is not None counts as controlled; message flows
		/// never do.
		/// </summary>
		public bool IsControlledOutput(BPD_Connection conn)
		{
			if( conn is BPD_SequenceFlow)
				return ((conn as BPD_SequenceFlow).ConditionType != BPD_SequenceFlow.FlowCondition.None);
			return false;
		}

		/// <summary>
		/// Rewinds the enumerator first and leaves it at the end; returns 1 instead of 0 so callers
		/// can divide by the result.
		/// </summary>
		public int ControlledOutputs(MultiTypeFilterEnumerator links)
		{	
			int count =0;
			links.Reset();
			while(links.MoveNext())
			{
				BPD_Connection	link = links.Current as BPD_Connection;
				if(link is BPD_SequenceFlow)
					if(IsControlledOutput(link))
						count++;
			}
			if(count == 0) return 1; else return count;
		}

		/// <summary>
		/// Writes one field into the object's property table. For tasks and events it first reruns
		/// dependent metrics and notifies the parent, and it saves the table last so the stored
		/// values include those results.
		/// </summary>
		protected void SetValue(BPD_Object objValue, string field, string fieldValue)
		{

			MetricsManager manager = MetricsManagerHash.Instance.GetMetricsManager(objValue);
			PropertyTable table = manager.GetPropertyTable(objValue);
			table.Owner = objValue;
			table[field] = fieldValue;
			if(objValue is BPD_Task || objValue is BPD_Event)
			{
				// Runs UT when GetLastAccessed reports LAST__TOTAL_TIME and TT otherwise. The
				// remaining operations always follow in this fixed order.
				if(managerOperations.GetLastAccessed(objValue) == ManagerOperations.LAST__TOTAL_TIME)
					managerOperations.Execute(table, new UT());
				else
					managerOperations.Execute(table, new TT());
				managerOperations.Execute(table, new VTC());
				managerOperations.Execute(table, new TBUC());
				managerOperations.Execute(table, new WTTC());
				managerOperations.Execute(table, new TBTC());
				managerOperations.Execute(table, new TC());
				managerOperations.NotifyChangesToParent(objValue);
			}
			manager.SaveMetricsValues(objValue,table);
		}

		/// <summary>
		/// Returns the raw table entry cast to string; callers treat null as no value.
		/// </summary>
		protected string GetValue(BPD_Object objValue, string field)
		{

			MetricsManager manager = MetricsManagerHash.Instance.GetMetricsManager(objValue);
			PropertyTable table = manager.GetPropertyTable(objValue);
			return (string)table[field];
		}

		/// <summary>
		/// Volume carried by a link equals the source's volume times the link's Percent divided by
		/// 100. For example, a task with ExternVolume 80 and InternVolume 20 and a link at 25
		/// percent gives 25. Sources that are not events, tasks, gateways or subprocesses give 0.
		/// </summary>
		protected double GetExternalVolume(BPD_Connection link)
		{
			double extValue = 0.0;

			if(link == null) return extValue;

			BPD_Object source = link.Source;

			if(source == null) return extValue;
			MetricsManager managerLink =MetricsManagerHash.Instance.GetMetricsManager(link);
			PropertyTable tableLink = managerLink.GetPropertyTable(link);

			MetricsManager manager = MetricsManagerHash.Instance.GetMetricsManager(source);
			PropertyTable table = manager.GetPropertyTable(source);
			if(source is BPD_Event)
			{
				if((source as BPD_Event).IsBoundaryEvent)
				{ 
					// A boundary event's volume is read from its host's table, but the percent
					// still comes from the link's own table.
					manager = MetricsManagerHash.Instance.GetMetricsManager(source.Parent);
					table = manager.GetPropertyTable(source.Parent);
				}
				double vol = (double)new Volume.ExternVolume().FromStoredData(table["LANRITEC.Metrics.Properties.Volume.ExternVolume"].ToString(), null);
				vol += (double)new Volume.InternVolume().FromStoredData(table["LANRITEC.Metrics.Properties.Volume.InternVolume"].ToString(), null);
				double percent = (double)new Volume.Percent().FromStoredData(tableLink["LANRITEC.Metrics.Properties.Volume.Percent"].ToString(), null);
				extValue = (vol*percent)/100.0;
			}
			else
				if(source is BPD_Task)
				{
					double vol = (double)new Volume.ExternVolume().FromStoredData(table["LANRITEC.Metrics.Properties.Volume.ExternVolume"].ToString(), null);
					vol += (double)new Volume.InternVolume().FromStoredData(table["LANRITEC.Metrics.Properties.Volume.InternVolume"].ToString(), null);
					double percent = (double)new Volume.Percent().FromStoredData(tableLink["LANRITEC.Metrics.Properties.Volume.Percent"].ToString(), null);
					extValue = (vol*percent)/100.0;
				}
				else
					if(source is BPD_Gateway)
					{
						// Gateways keep their volume in FlowVolume rather than in extern and
						// intern parts, though it is parsed with the ExternVolume reader.
						double vol = (double)new Volume.ExternVolume().FromStoredData(table["LANRITEC.Metrics.Properties.Volume.FlowVolume"].ToString(), null);
						double percent = (double)new Volume.Percent().FromStoredData(tableLink["LANRITEC.Metrics.Properties.Volume.Percent"].ToString(), null);
						extValue = (vol*percent)/100.0;
					}
					else
						if(source is BPD_SubProcess)
						{
							double volume = 0.0;
							// Sums extern plus intern volume over every end event found under the
							// subprocess.
							TypeFilterEnumerator endEventEnum = new TypeFilterEnumerator(new SubProcessChildrenEnumerator(source as BPD_SubProcess),typeof(BPD_EndEvent));
							MetricsManager endEventManager = null;
							int countEndEvents = 0;
							while(endEventEnum.MoveNext())
							{
								BPD_EndEvent endEvent = endEventEnum.Current as BPD_EndEvent;
								if(endEvent != null)
								{
									countEndEvents++;
									// The manager fetched for the first end event is reused for
									// all later ones.
									if(endEventManager == null)
										endEventManager = MetricsManagerHash.Instance.GetMetricsManager(endEvent);

									PropertyTable tableEndEvent = endEventManager.GetPropertyTable(endEvent);
									double auxVol = (double)new Volume.ExternVolume().FromStoredData(tableEndEvent["LANRITEC.Metrics.Properties.Volume.ExternVolume"].ToString(), null);
									auxVol += (double)new Volume.InternVolume().FromStoredData(tableEndEvent["LANRITEC.Metrics.Properties.Volume.InternVolume"].ToString(), null);
									volume += auxVol;
								}
							}
							// Cleared so that the fallback below fetches its manager from a task
							// instead of reusing one from an end event.
							endEventManager = null;
							if(countEndEvents == 0)
							{
								// With no end events, takes the largest volume among child tasks
								// that have no links, not their sum; tasks at 30 and 50 give 50.
								TypeFilterEnumerator taskEnum = new TypeFilterEnumerator(new SubProcessChildrenEnumerator(source as BPD_SubProcess),typeof(BPD_Task));
								while(taskEnum.MoveNext())
								{
									BPD_Task task = taskEnum.Current as BPD_Task;
									if(task != null)
									{
										MultiTypeFilterEnumerator outputLinksEnum		= new MultiTypeFilterEnumerator(task,new Type[] {typeof(BPD_SequenceFlow),typeof(BPD_MessageFlow)});
										if(!outputLinksEnum.MoveNext())
										{
											if(endEventManager == null)
												endEventManager = MetricsManagerHash.Instance.GetMetricsManager(task);

											PropertyTable tableEndEvent = endEventManager.GetPropertyTable(task);
											double auxVol = (double)new Volume.ExternVolume().FromStoredData(tableEndEvent["LANRITEC.Metrics.Properties.Volume.ExternVolume"].ToString(), null);
											auxVol += (double)new Volume.InternVolume().FromStoredData(tableEndEvent["LANRITEC.Metrics.Properties.Volume.InternVolume"].ToString(), null);
											if(auxVol > volume)
												volume = auxVol;
											
										}
									}
								}
							}
							
							double percent = (double)new Volume.Percent().FromStoredData(tableLink["LANRITEC.Metrics.Properties.Volume.Percent"].ToString(), null);
							extValue = (volume*percent)/100.0;
						}
			return extValue;
		}

		/// <summary>
		/// Sums FlowVolume over the sequence and message flows in the supplier list, skipping
		/// entries with no value; for example, 40 and 60 give 100. Returns 0 when the list is null
		/// or empty.
		/// </summary>
		protected double GetExternalVolume(BPD_Base objBase)
		{
			double extValue = 0.0;

			if(objBase == null) return extValue;
			ArrayList supplierList = objBase.GetSupplierList();

			if(supplierList == null) return extValue;
			if(supplierList.Count == 0) return extValue;

			for(int i=0;i<supplierList.Count;i++)
			{
				if(supplierList[i] is BPD_SequenceFlow || supplierList[i] is BPD_MessageFlow)
				{
					string value = GetValue(supplierList[i] as BPD_Connection,"LANRITEC.Metrics.Properties.Volume.FlowVolume");
					if(value != null)
						extValue += Convert.ToDouble(value);
				}
			}

			return extValue;
		}

		/// <summary>
		/// For an AND gateway, returns the smallest FlowVolume among supplier flows; 40 and 60 give
		/// 40. Returns 0 for a null or empty list, but double.MaxValue when no flow in a non-empty
		/// list has a value.
		/// </summary>
		protected double GetExternalVolume(BPD_AND objBase)
		{
			double extValue = double.MaxValue;
			if(objBase == null) return 0.0;
			ArrayList supplierList = objBase.GetSupplierList();

			if(supplierList == null) return 0.0;
			if(supplierList.Count == 0) return 0.0;
			
			for(int i=0;i<supplierList.Count;i++)
			{
				if(supplierList[i] is BPD_SequenceFlow || supplierList[i] is BPD_MessageFlow)
				{
					string value = GetValue(supplierList[i] as BPD_Connection,"LANRITEC.Metrics.Properties.Volume.FlowVolume");
					if(value != null)
					{
						double valueAux = Convert.ToDouble(value);
						if(valueAux < extValue)
							extValue = valueAux;
					}
				}
			}
			
			return extValue;
		}


		/// <summary>
		/// When modifyValue is false the stored ExternVolume is kept, as when AnalyzeSubProcess has
		/// seeded it; either way propagation continues downstream.
		/// </summary>
		protected void AnalyzeTask( BPD_Task task, bool modifyValue)
		{
			if(task == null)
				return;

			if ( modifyValue == true )
			{
				// The cast selects the summing overload rather than the per-link one.
				double valueAux = GetExternalVolume((BPD_Base)task);
				if( valueAux >= 0.0 )
				{
					SetValue(task, "LANRITEC.Metrics.Properties.Volume.ExternVolume", valueAux.ToString());
				}
			}
			FlowThroughOutputLinks(task);

		}

		/// <summary>
		/// Computes the link's FlowVolume from its source, then continues at its target. Targets of
		/// any other type end the walk here.
		/// </summary>
		protected void AnalyzeSeqMessFlow(BPD_Connection objFlow)
		{
			if(objFlow == null)
				return;

			object nextObject = objFlow.Target;
			if(nextObject == null)
				return;

			double value = GetExternalVolume(objFlow);
			SetValue(objFlow,"LANRITEC.Metrics.Properties.Volume.FlowVolume", value.ToString());

			if(nextObject is BPD_Task)
			{
				Flow(nextObject as BPD_Task,true);
			}
			else
				if(nextObject is BPD_SubProcess)
			{
				Flow(nextObject as BPD_SubProcess,true);
			}
			else
				if(nextObject is BPD_EndEvent)
			{
				Flow(nextObject as BPD_EndEvent,true);
			}
			else
				if( nextObject is BPD_AND || nextObject is BPD_Complex ||
					nextObject is BPD_OR || nextObject is BPD_XOR	)
			{
				// Gateways and intermediate events are analyzed directly, without going through
				// Flow's visit check.
				AnalyzeGateway(nextObject as BPD_Gateway);
			}
			else
				if(nextObject is BPD_IntermediateEvent)
			{
				AnalyzeIntermediateEvent(nextObject as BPD_IntermediateEvent);
			}

		}


		/// <summary>
		/// Start event volumes are never recomputed here, so modifyValue has no effect; the stored
		/// value is only pushed downstream.
		/// </summary>
		protected void AnalyzeStartEvent( BPD_StartEvent startEvent, bool modifyValue)
		{
			if(startEvent == null)
				return;
			
			FlowThroughOutputLinks(startEvent);
		}

		/// <summary>
		/// Flows each outgoing link, then reopens the object so that a later path reaching it can
		/// recompute it.
		/// </summary>
		protected void FlowThroughOutputLinks(BPD_Object selectedObject)
		{
			int countOutputLinks = 0;
			Type[] types = {typeof(BPD_SequenceFlow),typeof(BPD_MessageFlow)};
			MultiTypeFilterEnumerator linkEnum		= new MultiTypeFilterEnumerator(selectedObject,types);
			linkEnum.Reset();
			while(linkEnum.MoveNext())
			{
				countOutputLinks++;
				BPD_Connection link = linkEnum.Current as BPD_Connection;
				Flow(link,true);
			}
			// A task with no links inside a subprocess hands control to the subprocess without
			// recomputing its values; Flow's visit check decides whether it is analyzed.
			if(selectedObject is BPD_Task && countOutputLinks == 0)
			{
				if((selectedObject as BPD_Task).Parent is BPD_SubProcess)
				{
					Flow( (selectedObject as BPD_Task).Parent,false);
				}
			}
			ReOpenForVisit(selectedObject);
		}

		/// <summary>
		/// Sets the end event's volume from its suppliers. Inside a subprocess it then continues
		/// directly through the subprocess's outgoing links, without re-running AnalyzeSubProcess.
		/// </summary>
		protected void AnalyzeEndEvent(BPD_EndEvent endEvent)
		{
			if(endEvent == null)
				return;

			double value = GetExternalVolume((BPD_Base)endEvent);
			SetValue(endEvent,"LANRITEC.Metrics.Properties.Volume.ExternVolume", value.ToString());
			object endEventParent = endEvent.Parent;
			if(endEventParent is BPD_SubProcess)
			{
				FlowThroughOutputLinks(endEventParent as BPD_Object);
			}
			ReOpenForVisit(endEvent);
		}

		/// <summary>
		/// Feeds the subprocess's incoming volume into its entry points and walks the inner graph
		/// with modifyValue false so the seeded values stand. It then marks the subprocess
		/// modified, notifies its parent and continues outward.
		/// </summary>
		protected void AnalyzeSubProcess(BPD_SubProcess subProcess)
		{
			if(subProcess == null)
				return;

			double volume = GetExternalVolume((BPD_Base)subProcess);
			
			int countStartEvents = 0;
			TypeFilterEnumerator startEventEnum = new TypeFilterEnumerator(subProcess,typeof(BPD_StartEvent));
			startEventEnum.Reset();
			while(startEventEnum.MoveNext())
			{
				BPD_StartEvent startEvent = startEventEnum.Current as BPD_StartEvent;
				if(startEvent != null)
				{
					countStartEvents++;
					SetValue(startEvent,"LANRITEC.Metrics.Properties.Volume.ExternVolume",volume.ToString());
					Flow(startEvent,false);
				}
			}
			
			// Also seeds start events reached through SubProcessChildrenEnumerator; both loops add
			// to the same count.
			TypeFilterEnumerator startEventExtendedEnum = new TypeFilterEnumerator(new SubProcessChildrenEnumerator(subProcess),typeof(BPD_StartEvent));
			while(startEventExtendedEnum.MoveNext())
			{
				BPD_StartEvent startEvent = startEventExtendedEnum.Current as BPD_StartEvent;
				if(startEvent != null)
				{
					countStartEvents++;
					SetValue(startEvent,"LANRITEC.Metrics.Properties.Volume.ExternVolume",volume.ToString());
					Flow(startEvent,false);
				}
			}
			
			// With no start events, every child task that has no sequence or message flow in its
			// supplier list is treated as an entry and seeded with the volume.
			if(countStartEvents == 0)
			{
				TypeFilterEnumerator taskEnum = new TypeFilterEnumerator(new SubProcessChildrenEnumerator(subProcess),typeof(BPD_Task));
				while(taskEnum.MoveNext())
				{
					BPD_Task task = taskEnum.Current as BPD_Task;
					if(task != null)
					{
						int countOutputLinks = 0;
						ArrayList arlLink = task.GetSupplierList();
						if(arlLink != null)
						{
							foreach(BPD_Object link in arlLink )
							{
								if(link is BPD_SequenceFlow || link is BPD_MessageFlow)
								{
									countOutputLinks++;
								}
							}
						}
						if(countOutputLinks == 0)
						{
							SetValue(task,"LANRITEC.Metrics.Properties.Volume.ExternVolume",volume.ToString());
							Flow(task,false);
						}
					}
				}
			}
			managerOperations.SetModified(subProcess, true);
			managerOperations.NotifyChangesToParent(subProcess);
			FlowThroughOutputLinks(subProcess);
		}

		/// <summary>
		/// Like AnalyzeEndEvent, but it always continues through the event's own outgoing links.
		/// </summary>
		protected void AnalyzeIntermediateEvent(BPD_IntermediateEvent intermEvent)
		{
			if(intermEvent == null)
				return;

			double value = GetExternalVolume((BPD_Base)intermEvent);
			SetValue(intermEvent,"LANRITEC.Metrics.Properties.Volume.ExternVolume", value.ToString());

			FlowThroughOutputLinks(intermEvent);
		}
		
		/// <summary>
		/// AND gateways take the minimum of their supplier volumes; Complex, OR and XOR take the
		/// sum. Any other gateway type keeps 0. The result is stored as FlowVolume, which
		/// GetExternalVolume reads for links leaving a gateway.
		/// </summary>
		protected void AnalyzeGateway(BPD_Gateway gateway)
		{
			double volume = 0;
			if(gateway == null)
				return;

			if(gateway is BPD_AND)
			{
				volume = GetExternalVolume(gateway as BPD_AND);
			}
			else
				if(gateway is BPD_Complex)
			{
				volume = GetExternalVolume(gateway as BPD_Base);
			}
			else
				if(gateway is BPD_OR)
			{
				volume = GetExternalVolume(gateway as BPD_Base);
			}
			else
				if(gateway is BPD_XOR)
			{
				volume = GetExternalVolume(gateway as BPD_Base);
			}
			if(volume >= 0.0)
			{
				SetValue(gateway,"LANRITEC.Metrics.Properties.Volume.FlowVolume", volume.ToString());
			}
			
			FlowThroughOutputLinks(gateway);
		}

		//Adapted Black list algorithm
		protected bool CanBeVisited(object objModified)
		{
			// Null is never visited. An object with no record, or whose record is not a FlowNode,
			// is always allowed.
			if(objModified == null)
				return false;

			if(!nodes.ContainsKey(objModified))
				return true;

			if(!(nodes[objModified] is FlowNode))
				return true;

			// After Visit closes a node it can be entered again only once ReOpenForVisit has set
			// Open; this is what stops cycles.
			if( (nodes[objModified] as FlowNode).Visited > level || (nodes[objModified] as FlowNode).Open == true )
				return true;

			return false;

		}

		/// <summary>
		/// Must run before a node's analysis so that re-entering it during its own recursion is
		/// refused.
		/// </summary>
		protected void Visit(object objModified)
		{
			if(!nodes.ContainsKey(objModified)) nodes[objModified] = new FlowNode();
			(nodes[objModified] as FlowNode).Open = false;
			(nodes[objModified] as FlowNode).Visited = level;

		}

		//Adapted Black list algorithm
		protected void ReOpenForVisit(object objModified)
		{
			// Objects never visited are ignored. Otherwise the node is reopened and stamped with a
			// new, incremented shared level.
			if(objModified == null)
				return;
			

			if(!nodes.ContainsKey(objModified))
				return;

			(nodes[objModified] as FlowNode).Open = true;
			
			(nodes[objModified] as FlowNode).Visited = ++level;
		}


		#endregion

		#region overriding methods
		/// <summary>
		/// Entry point for all propagation, including recursion from every Analyze method. Links
		/// skip the visit check, so a link is recomputed every time it is reached. Other elements
		/// are refused while closed. The dispatch order matters where one element matches more than
		/// one type test.
		/// </summary>
		override public void Flow(object objModified, bool modifyValue)
		{
			while(objModified != null)
			{

				if ( !( objModified is BPD_SequenceFlow ||
					objModified is BPD_MessageFlow) )
				{
					if(CanBeVisited(objModified))
					{
						Visit(objModified);
					}
					else
					{
						return;
					}
				}
			
				if(objModified is BPD_Task)
				{
					AnalyzeTask(objModified as BPD_Task,modifyValue);
				}
				else
					if ( objModified is BPD_SequenceFlow ||
					objModified is BPD_MessageFlow )
				{
					AnalyzeSeqMessFlow(objModified as BPD_Connection);
				}
				else
					if ( objModified is BPD_StartEvent)
				{
					AnalyzeStartEvent(objModified as BPD_StartEvent,modifyValue);
				}
				else
					if ( objModified is BPD_EndEvent)
				{
					AnalyzeEndEvent(objModified as BPD_EndEvent);
				}
				else
					if(objModified is BPD_SubProcess)
				{
					AnalyzeSubProcess(objModified as BPD_SubProcess);
				}
				else
					if( objModified is BPD_AND || objModified is BPD_Complex ||
					objModified is BPD_OR || objModified is BPD_XOR	)
				{
					AnalyzeGateway(objModified as BPD_Gateway);
				}
				else
					if(objModified is BPD_IntermediateEvent)
				{
					AnalyzeIntermediateEvent(objModified as BPD_IntermediateEvent);
				}
				// Setting this to null makes the loop body run exactly once per call.
				objModified = null;
			}

		}
		#endregion

		#region inner class FlowNode
		/// <summary>
		/// Visit record kept in nodes: the level at which a node was last visited or reopened, and
		/// whether it may currently be entered.
		/// </summary>
		class FlowNode
		{
			#region attributes and constructors
			protected int visited = 0;
			protected bool open = false;

			public int Visited 
			{
				get
				{
					return visited;
				}
				set
				{
					visited = value;
				}
			}
			
			public bool Open 
			{
				get
				{
					return open;
				}
				set
				{
					open = value;
				}
			}
			#endregion
						
		}
		#endregion
	}
}
