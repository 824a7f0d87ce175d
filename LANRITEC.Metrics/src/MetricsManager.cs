/*
 * Keeps a tree of metric property items grouped under nested managers, and moves their values
 * between a property grid table and an XML string stored on the selected model object.
 * GetPropertyTable reads the stored string (or the defaults) into a PropertyTable, ApplyRools can
 * lock cells for the selection, and SaveMetricsValues writes the edited table back through
 * ExportPropertiesToXMLString. Where the string is stored depends on the selection: a workspace
 * node's persistent property, a BPMN object's property dictionary, or a BPMN tree property whose
 * ParentID matches a department or role. Fire_UpdateMetrics calls Clear and then notifies
 * subscribers so they can rebuild for a new selection.
 */
namespace LANRITEC.Metrics
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using LANRITEC.GUI.Viewers;
	using LANRITEC.Core.Resources.Workspace;
	using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF;
	using System.IO;

	/// <summary>
	/// Summary description for MetricsManager.
	/// </summary>
	public class MetricsManager:ContributionPropertyManager,IMetricsManager
	{

		/// <summary>
		/// Separator for FindUsingPath; each character of this string splits a path into segments,
		/// so "a/b" gives two segments.
		/// </summary>
		public	 const		string	pathDelimiter		= "/";
	
		private	IContributionPropertyManager	parent					= null;
		private	string							name				= null;
		private	string							identifier			= null;
		

		internal	string							Path
		{
			get{return path;}
			set{path	= value;}
		}

		/// <summary>
		/// Key under which the serialized metrics string is stored on workspace nodes and BPMN
		/// objects.
		/// </summary>
		protected		string	tagMetricProperty	= "metrics";
		/// <summary>
		/// Root element name of the XML string; GetPropertyTable reads attributes only when the
		/// stored string starts with this element.
		/// </summary>
		protected		string	tagPropertyValues	= "propertyvalues";
		private		string	path				= null;

		public MetricsManager():this("",""){}


		public MetricsManager(string identifier,string name)
		{
			this.identifier		= identifier;
			this.name			= name;
		}

		/// <summary>
		/// Runs the non-recursive update; UpdateAll runs the recursive one.
		/// </summary>
		public override void Update(bool force)
		{
			Update(force,false);
		}


		/// <summary>
		/// Empty hook that subclasses override; recursive is true only when called from UpdateAll.
		/// </summary>
		protected virtual void Update(bool force,bool recursive)
		{

		}
    

		public string Name
		{
			get {return this.name;}
			set {this.name=value;}
		}

		/// <summary>
		/// A null path gives null and an empty path gives this manager. Each segment is looked up
		/// in the current manager, and the walk goes on only while the item found is itself a
		/// manager. The result counts only if every segment was used: for "a/b/c" where b is a
		/// leaf, the loop stops with i = 2 and returns null. An unknown last segment also gives
		/// null, because Find's result is returned as it is.
		/// </summary>
		public IContributionPropertyItem FindUsingPath(string path)
		{
			if ( path == null )		return null;
			if ( path == String.Empty )	return this;

			string[] found = path.Split(pathDelimiter.ToCharArray());            

			IContributionPropertyItem		n = null;
			IContributionPropertyManager	m = this;
			
			int i = 0;
			for( ;i<found.Length && m != null;i++ )	
			{
				n = m.Find(found[i]);
				m = n as IContributionPropertyManager;
			}
			return i == found.Length ? n : null;	
		}

		/// <summary>
		/// Gives null when the path fails or the item found is not an IMetricsManager.
		/// </summary>
		public IMetricsManager FindMenuUsingPath(string path)
		{
			return this.FindUsingPath(path) as IMetricsManager;	
		}

		public void UpdateAll(bool force)
		{
			Update(force,true);
		}
		
		/// <summary>
		/// Does nothing if the table or its Properties list is null.
		/// </summary>
		public void ClearProperties(PropertyTable bag)
		{
			if(bag != null)
				if(bag.Properties != null)
					bag.Properties.Clear();
			
		}
		
		/// <summary>
		/// Clear runs before the event, so a call with no subscribers still clears.
		/// </summary>
		public void Fire_UpdateMetrics(LANRITEC.GUI.Viewers.ISelection selection)
		{
			Clear();
			if(updateMetrics != null)
				updateMetrics(this, new MetricsUpdateEventArgs(this, selection));
		}
		
		/// <summary>
		/// Backing delegate for UpdateMetrics; add and remove are synchronized on the instance so
		/// that concurrent subscriptions do not lose handlers.
		/// </summary>
		private MetricsUpdateHandler	updateMetrics;
		public event MetricsUpdateHandler	UpdateMetrics
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{updateMetrics+=value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{updateMetrics-=value;}
		}
        
		/// <summary>
		/// The XML is built first, so it is produced even when the selection type matches no branch
		/// and nothing is stored.
		/// </summary>
		public virtual void SaveMetricsValues(object selectionObject,PropertyTable bag)
		{
			string							currentValue		= ExportPropertiesToXMLString(bag);

			if(selectionObject is IWorkspaceNode)
				(selectionObject as IWorkspaceNode).SetPersistentProperty(tagMetricProperty, currentValue);
			else
			{
                LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base baseObject = selectionObject as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base;
                if (baseObject != null)
				{
					if (baseObject.Property.ContainsKey(tagMetricProperty))
						baseObject.Property[tagMetricProperty].Value = currentValue;
					else
					{
                        // Creates a hidden string property under the object, because the object
                        // has no metrics entry yet; it is added to the tree only when that tree is
                        // a BPMNTree.
                        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property property = new LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property();
						property.ID = property.UniqueID();
						property.SetParentEx(baseObject);
						property.Tree = baseObject.Tree;
						property.VisibleInTree = false;
						property.Name = tagMetricProperty;
						property.Type = TypeCode.String;
						property.Value = currentValue;

						LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree tree = baseObject.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree;
						if(tree != null)
						{
							tree.EnqueueAddition(property);
							tree.PostChanges();
						}
					}
				}
				else
				{
                    if (selectionObject is LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Department || selectionObject is LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Role)
					{
						// For a cloned root department the value is stored on its Mirror, so the
						// clone and its source share one entry.
						LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject parent = selectionObject as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject;
						if(parent is BP_Department)
						{
							if( (parent as BP_Department).IsClonedRoot() )
								parent = parent.Mirror;
						}

						if(parent != null)
						{
							// Updates the first tree property whose ParentID equals the object's
							// ID, and stops there.
							bool has = false;
							foreach (DictionaryEntry entry in (parent.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree).BPMN_Properties)
                                if ((entry.Value as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property).ParentID == parent.ID)
								{
									(entry.Value as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property).Value = currentValue;
									has = true;
									break;
								}

								if(!has)
								{
                                    LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property p = new LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property();
									p.ID = p.UniqueID();
									p.Tree = parent.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree; 

									// The new property is attached as a child only if nothing is
									// registered under its new ID yet.
									if( parent.Children[ p.ID ] == null )
									{
										p.ParentID = parent.ID;
										p.Parent = parent;
										p.Parent.Children[p.ID] = p;
										p.Parent.Changed = true;
										p.Changed = true;
										p.CollectChildren(); 
									}

									p.Name = tagMetricProperty;
									p.Value = currentValue;
									p.Type = TypeCode.String;
									p.VisibleInTree = false;

									(parent.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree).EnqueueAddition(p);
									(parent.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree).PostChanges();
								}
						}
					}
				}

			}
		}

		/// <summary>
		/// Removes every space character, but not tabs or other whitespace, so identifiers can be
		/// used as XML attribute names: "Cycle Time" becomes "CycleTime". Null or empty input is
		/// returned unchanged.
		/// </summary>
		protected string TrimAll(string source)
		{
			if(source != null && source.Length > 0)
			{
				int					index	= source.IndexOf(" ");
				while(index >= 0)
				{
					source					= source.Remove(index, 1);
					index					= source.IndexOf(" ");
				}
			}
			return source;
		}

		/// <summary>
		/// Only PropertyItems inside child MetricsManagers are written, one level deep; group
		/// markers are skipped. Each bag value is parsed with a null culture and written with the
		/// invariant culture, so stored numbers do not depend on the user's locale.
		/// </summary>
		public virtual string ExportPropertiesToXMLString(PropertyTable bag)
		{
			StringWriter			stringWriter	= new StringWriter();
			System.Xml.XmlTextWriter xmlWriter		= new System.Xml.XmlTextWriter(stringWriter);
			xmlWriter.WriteStartElement(tagPropertyValues);
			foreach(IContributionPropertyItem item in Items)
			{
				if(item is GroupMarkerPropertyItem) continue;
				
				if(item is MetricsManager)
				{
					foreach (ContributionPropertyItem subItem in (item as MetricsManager).Items)
						if(subItem is PropertyItem)
						{
							PropertyItem			p		= subItem as PropertyItem;
							WrappedMetrics			wrap	= p.WrappedProperty.Metrics;

							wrap.Value						= wrap.FromStoredData(bag[p.Identifier].ToString(), null);															
							xmlWriter.WriteAttributeString(TrimAll(p.WrappedProperty.Identifier), wrap.ToStoredData(System.Globalization.CultureInfo.InvariantCulture));
						}
				}
			}
			          
			xmlWriter.WriteEndElement();
			xmlWriter.Close();
			
			return stringWriter.ToString();
		}

		/// <summary>
		/// Makes the percent volume of a sequence or message flow read-only when the flow leaves an
		/// AND gateway.
		/// </summary>
		public void ApplyRools(object selectionObject, PropertyTable bag)
		{
			if(	selectionObject is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_SequenceFlow || selectionObject is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_MessageFlow)
			{
                if ((selectionObject as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_Connection).Source is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_AND)
				{
					PropertySpec percent = bag.Properties.GetItemByName("LANRITEC.Metrics.Properties.Volume.Percent");
					if(percent != null)
						percent.Attributes = new Attribute[] {ReadOnlyAttribute.Yes};
				}
			}

            if (selectionObject is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Task || selectionObject is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_Event)
			{

			}

		}

		/// <summary>
		/// Finds the stored string in the same places SaveMetricsValues writes it, using the Mirror
		/// for cloned root departments. It then builds one PropertySpec for each PropertyItem
		/// inside a child manager, in the same order as the export.
		/// </summary>
		public virtual PropertyTable GetPropertyTable(object selectionObject)
		{

			PropertyTable				newTable			= new PropertyTable();
			string						propertyValue		= "";

			if(selectionObject is IWorkspaceNode)
				propertyValue = (selectionObject as IWorkspaceNode).GetPersistentProperty(tagMetricProperty, string.Empty);
			else
			{
				
                if (selectionObject is LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base && (selectionObject as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base).Property.ContainsKey(tagMetricProperty))
					propertyValue = (selectionObject as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base).Property[tagMetricProperty].Value.ToString();
				else
				{
                    if (selectionObject is LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Department || selectionObject is LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Role)
					{
						LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject parent = selectionObject as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject;
						if(selectionObject is BP_Department)
						{
							if( (parent as BP_Department).IsClonedRoot() )
								parent = parent.Mirror;
						}

						foreach (DictionaryEntry entry in (parent.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree).BPMN_Properties)
              if((entry.Value as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property).ParentID == parent.ID)
							{
								propertyValue = (entry.Value as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property).Value.ToString();
								break;
							}
					}
				}
			}

			StringReader					stringReader		= null;
			System.Xml.XmlTextReader		xmlReader			= null;
			bool							tableExist			= false;
            
			// An empty or missing string leaves tableExist false, so every property falls back to
			// its Default.
			if(propertyValue != null && propertyValue.Length > 0)
			{
				stringReader		= new StringReader(propertyValue);
				xmlReader			= new System.Xml.XmlTextReader(stringReader);
				if(xmlReader != null)
				{
					// A null resolver stops the reader from fetching external entities or DTDs
					// named in the stored text.
					xmlReader.XmlResolver	= null;
					// Moves to the first content node and checks its name; any other root element
					// means no stored values are read.
					if(xmlReader.IsStartElement(tagPropertyValues))
						tableExist = true;
				}
			}

			foreach(IContributionPropertyItem item in Items)
			{
				if(item is GroupMarkerPropertyItem) continue;

				if(item is MetricsManager)
				{
					foreach (ContributionPropertyItem subItem in (item as MetricsManager).Items)
						if(subItem is PropertyItem)
						{
							PropertyItem		p						= subItem as PropertyItem;
							WrappedMetrics		wrap					= p.WrappedProperty.Metrics;
							string				value					= null;

							// Attribute names are the identifiers with spaces removed, matching
							// the names ExportPropertiesToXMLString writes.
							if(tableExist)
								value				= xmlReader.GetAttribute(TrimAll(p.WrappedProperty.Identifier));

							object				val						= null;

							if(value != null && value.Length > 0)
							{
								// Stored text is parsed with the invariant culture and turned back
								// into a display value with a null culture, which undoes the
								// export's conversion.
								wrap.Value			= wrap.FromStoredData(value, System.Globalization.CultureInfo.InvariantCulture);
								val					= wrap.ToStoredData(null);
							}
							else
							{
								wrap.Value			= wrap.FromStoredData(p.WrappedProperty.Default, System.Globalization.CultureInfo.InvariantCulture);
								val					= wrap.ToStoredData(null);
							}
							
							// The category is the child manager's identifier, so the grid groups
							// properties by manager.
							PropertySpec		ps			=	new PropertySpec(	p.WrappedProperty.Identifier,
									p.WrappedProperty.Name,
									wrap.Type,
									item.Identifier,
									p.WrappedProperty.Description,
									val);
							
							// Disabled metrics appear as read-only cells.
							if(!p.WrappedProperty.Enabled)
								ps.Attributes	= new System.Attribute[]{ReadOnlyAttribute.Yes};

							newTable.Properties.Add(ps);
							newTable[p.WrappedProperty.Identifier]		= val;							
						}
				}
			}
			
			return newTable;
		}

		#region IMetricsManager Members
		public string Identifier
		{
			get
			{
				return identifier;
			}
		}

		/// <summary>
		/// Always reports enabled; values assigned to it are ignored.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		public bool IsDynamic
		{
			get
			{
				return false;
			}
		}

		public bool IsGroupMarker
		{
			get
			{
				return false;
			}
		}

		public bool Separator
		{
			get
			{
				return false;
			}
		}

		public IContributionPropertyManager Parent
		{
			get
			{
				return parent;
			}
			set
			{
				parent = value;
			}
		}

		public void Update()
		{
		}
		/// <summary>
		/// Disposes each child item through the IContributionPropertyItem interface.
		/// </summary>
		public virtual void Dispose()
		{
			foreach(IContributionPropertyItem item in Items)
				item.Dispose();
		}

		#endregion
	}

}
