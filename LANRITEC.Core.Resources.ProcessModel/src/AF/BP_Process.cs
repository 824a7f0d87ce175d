/*
 * Represents a process model node. It loads, saves and deletes its row in the AM_Process table
 * through ADODB, and it gives the tree its children, icon, name and move rules.
 * PersistFromDatabase with a null id rebuilds the tree's whole process collection, starting with a
 * built-in ProcessRoot entry; a non-null id replaces one entry. Add wraps a map in a new child
 * node of kind kProcItemMap and moves the map under it. The ID "ProcessRoot" is special
 * throughout: it fixes the icon, blocks moving and copying, and changes how the name is shown.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

using ADODB;

using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF
{
	/// <summary>
	/// A node in the process model tree. Kind holds a ProcItemKind value stored as a short, and a
	/// non-empty MapID makes the node a proxy for that map.
	/// </summary>
	[Serializable()]
		public class BP_Process : BPObject
	{
		/// <summary>
		/// Kind is stored as a short cast from these members, so the implicit numbering is what the
		/// Kind column holds. kProcItemModel is 0 and each member after it is one more:
		/// kProcItemActivity is 3, kProcItemInvalid is 8 and kProcItemMapSeries is 10. Inserting or
		/// reordering members changes the meaning of rows already stored.
		/// </summary>
		public enum ProcItemKind
		{
			kProcItemModel=0,
			kProcItemMap,
			kProcItemMapSetMember,
			kProcItemActivity,
			kProcItemResources,
			kProcItemCandidates,
			kProcItemPlugIn,
			kProcItemRoot,
			kProcItemInvalid,
			kProcItemProcessCall,
			kProcItemMapSeries,
		}
		/// <summary>
		/// One counter for every BP_Process, so default names keep counting across all instances
		/// and trees; nothing in this class resets it.
		/// </summary>
		private static int fNextSequenceNumber=1;
		private short m_Kind;
		private string m_szSuperID;
		private string m_szMapID;
		private string m_szBindID;
		[XmlIgnore]
		private BP_MapCollection	m_Maps;
		private double m_dActivityCount;		// Number of activities in this map
		private double m_dProcessCount;			// Number of processes so far that pass through this activity (or any member of this set)
		private double m_dProcessTime;			// Elapsed time to this activity(or any member of this set)
		private double m_dPeriod;				// Period of this process
		private double m_dConformIndex;			// Conformance index for instances
		private double m_dBPPeriod;				// BP period of this process
		private double m_dCost;					// Cost for this process
		private double m_dAvgTime;				// Average elapsed time for processes that pass through this map
		private double m_dAvgCost;				// Average cost of processes that pass through this map
		/// <summary>
		/// The counter is post-incremented, so the first call returns "Process 1" and the next
		/// "Process 2". Each call uses up a number even when the name is discarded.
		/// </summary>
		public override string DefaultName()
		{
			return("Process "+fNextSequenceNumber++);
		}
		/// <summary>
		/// Add uses this to give each map wrapper node its ID: the base identifier with "P" in
		/// front.
		/// </summary>
		public override string UniqueID()
		{
			return "P"+base.UniqueID();
		}
		/// <summary>
		/// Copies from y into x: the base part first, then every process field, including Period,
		/// which is neither saved nor loaded by the database methods here.
		/// </summary>
		public virtual void Copy(BP_Process x,BP_Process y)
		{
			base.Copy(x,y);
			x.ActivityCount=y.ActivityCount;
			x.AverageCost=y.AverageCost;
			x.AverageTime=y.AverageTime;
			x.BindID=y.BindID;
			x.BPPeriod=y.BPPeriod;
			x.ConformIndex=y.ConformIndex;
			x.Cost=y.Cost;
			x.Kind=y.Kind;
			x.MapID=y.MapID;
			x.m_Maps=y.m_Maps;
			x.Period=y.Period;
			x.ProcessCount=y.ProcessCount;
			x.ProcessTime=y.ProcessTime;
			x.SuperID=y.SuperID;
		}
		/// <summary>
		/// Returns null for every process node instead of calling the base.
		/// </summary>
		public override object OnOpenRequest()
		{
			return null;
		}
		/// <summary>
		/// Adds to the caller's list and returns it, based on the tree's walking style. In workflow
		/// style it adds each tree workflow whose ID equals this node's ID, then each direct child
		/// whose exact type is BP_Workflow or BP_WorkflowProcess. In BP tree style it adds this
		/// node's maps when bit 8 of the visibility mask is set, then each child flagged AFInclude.
		/// Every other style adds nothing.
		/// </summary>
		public override ArrayList OnGetVisualChildren(ArrayList itsChildren)
		{
			switch(Tree.WalkingStyle)
			{
				case BPTree.CollectionWalkingStyle.WalkWorkflow:
					foreach(stringBP_WorkflowEntry wef in Tree.Workflows)
					{
						DictionaryEntry de=(DictionaryEntry)wef;
						BP_Workflow itsWf=(BP_Workflow)de.Value;
						if(itsWf != null && itsWf.ID==ID)
							itsChildren.Add(itsWf);
					}
					foreach(stringBPObjectEntry se1 in Children)
					{
						DictionaryEntry de1=(DictionaryEntry)se1;
						BPObject o1=(BPObject)de1.Value;
						Type itsType1=o1.GetType();
						// Compares exact types, so subclasses of these two types are not added.
						if(itsType1==typeof(BP_Workflow) || itsType1==typeof(BP_WorkflowProcess))
							itsChildren.Add(o1);
					}
					break;
				case BPTree.CollectionWalkingStyle.WalkNoWhere:
					break;
				case BPTree.CollectionWalkingStyle.WalkOrganization:
					break;
				case BPTree.CollectionWalkingStyle.WalkBPTree:
					// Maps are added before ordinary children, so they come first under the node.
					// Clearing bit 8 hides the maps but still shows the AFInclude children.
					if((Tree.VisibilityMask & 8L)!=0)
					{
						foreach(stringBP_MapEntry me in Maps)
						{
							DictionaryEntry de=(DictionaryEntry)me;
							BP_Map m=de.Value as BP_Map;
							if(m!=null)
								itsChildren.Add(m);
						}
					}
					foreach(stringBPObjectEntry se in Children)
					{
						DictionaryEntry de=(DictionaryEntry)se;
						BPObject o=de.Value as BPObject;
						if(o!=null && o.AFInclude)
							itsChildren.Add(o);
					}
					break;
				case BPTree.CollectionWalkingStyle.WalkActivities:
					break;
			}
			return itsChildren;
		}
		/// <summary>
		/// Creates a temporary node only to reach the instance loader with the given tree. A null
		/// id reloads the whole table; any other id reloads one row.
		/// </summary>
		public static bool PersistFromDatabase(BPTree tree,string id)
		{
			BP_Process p=new BP_Process(tree,"");
			return p.PersistFromDatabase(id);
		}
		/// <summary>
		/// Loads rows into Tree.Processes, not into this object. A null id clears the collection
		/// and seeds it with the ProcessRoot node, named Model, before reading every row. Otherwise
		/// the entry with that id is removed and only its row is queried, with single quotes
		/// doubled so that a'b becomes a''b inside the SQL literal.
		/// </summary>
		public override bool PersistFromDatabase(string id)
		{
			string szQuery="";
			string szCols=" * ";
			BP_Process p=null;
			if(id==null)
			{
				Tree.Processes.Clear();				// New process collection
				p=new BP_Process(Tree,"ProcessRoot");
				p.Name="Model";
				p.Description="The root of this process model";
				Tree.Processes.Add(p.ID,p);
				szQuery="SELECT"+szCols+"FROM AM_Process";
			}
			else
			{
				Tree.Processes.Remove(id);
				szQuery="SELECT"+szCols+"FROM AM_Process WHERE ID='"+id.Replace("'","''")+"'";
			}
			Recordset itsRs=new RecordsetClass();
			try
			{
				itsRs.Open(szQuery,Tree.Settings.ConnectionString,
					CursorTypeEnum.adOpenDynamic,
					LockTypeEnum.adLockOptimistic,1);
				while(!itsRs.EOF)
				{
					p=new BP_Process(Tree,"");
					p.ID=(string)rsField(itsRs, "ID");
					p.Name=(string)rsField(itsRs, "Name");
					// The (double) and (string) casts need the field value to be exactly that
					// type, or they throw. A throw sends control to the catch, which returns false
					// and leaves the rows read so far in the collection.
					p.ActivityCount=(double)rsField(itsRs, "ActivityCount");
					p.AverageCost=(double)rsField(itsRs, "AvgCost");
					p.AverageTime=(double)rsField(itsRs, "AvgTime");
					p.BindID=(string)rsField(itsRs, "BindID");
					p.BPPeriod=(double)rsField(itsRs, "BPPeriod");
					// Convert is used for ConformIndex, Cost and Kind, so any numeric column type
					// is accepted for these three.
					p.ConformIndex=Convert.ToDouble(rsField(itsRs, "ConformIndex"));
					p.Cost=Convert.ToDouble(rsField(itsRs, "Cost"));
					p.Description=(string)rsField(itsRs, "Description");
					p.MapID=(string)rsField(itsRs, "MapID");
					p.Kind=Convert.ToInt16(rsField(itsRs, "Kind"));
					p.ProcessCount=(double)rsField(itsRs,"ProcessCount");
					p.SuperID=(string)rsField(itsRs,"SuperID");
					p.ProcessTime=(double)rsField(itsRs,"ProcessTime");
					Tree.Processes.Add(p.ID,p);
					itsRs.MoveNext();
				}
			}
			catch(Exception e)
			{
				ShowException(e);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Builds column and value lists and lets GenerateUpdateSQL make an update for the
		/// AM_Process row with this ID. It returns false when no statement is produced, and
		/// otherwise returns what ExecuteSQL returns.
		/// </summary>
		public override bool PersistToDatabase()
		{
			ArrayList itsColumns;
			ArrayList itsValues;
			try
			{
				itsColumns = new ArrayList();
				itsValues = new ArrayList();
				// Each column name must be added next to its value, because the two lists are
				// matched by position.
				itsColumns.Add("ID");
				itsValues.Add(ID);
				itsColumns.Add("Name");
				itsValues.Add(Name);
				itsColumns.Add("ActivityCount");
				itsValues.Add(ActivityCount);
				itsColumns.Add("AvgCost");
				itsValues.Add(AverageCost);
				itsColumns.Add("AvgTime");
				itsValues.Add(AverageTime);
				itsColumns.Add("BindID");
				itsValues.Add(BindID);
				itsColumns.Add("BPPeriod");
				itsValues.Add(BPPeriod);
				itsColumns.Add("ConformIndex");
				itsValues.Add(ConformIndex);
				itsColumns.Add("Cost");
				itsValues.Add(Cost);
				itsColumns.Add("Description");
				itsValues.Add(Description);
				itsColumns.Add("MapID");
				itsValues.Add(MapID);
				itsColumns.Add("Kind");
				itsValues.Add(Kind);
				itsColumns.Add("ProcessCount");
				itsValues.Add(ProcessCount);
				itsColumns.Add("SuperID");
				itsValues.Add(SuperID);
				itsColumns.Add("ProcessTime");
				itsValues.Add(ProcessTime);
				string sql = GenerateUpdateSQL("AM_Process","ID",ID,itsColumns,itsValues);
				if(sql==null)
				{
					return false;
				}
				return ExecuteSQL(sql);
			}
			catch(Exception e)
			{
				ShowException(e);
			}
			return false;
		}
		/// <summary>
		/// Returns the tree root's name when the base name is null, or when it is empty on the
		/// ProcessRoot node. Otherwise it returns the m_Name field rather than the base result.
		/// </summary>
		protected override string getName()
		{
			string s=base.getName();
			if(s==null || (s=="" && ID=="ProcessRoot"))
				return Tree.Root.Name;
			else
				return m_Name;
		}
		/// <summary>
		/// A node with a proxy and a BindID is shown with the bound activity's name in brackets.
		/// For example, activity Review and name Draft give "[Review] Draft". If the activity is
		/// not found, the method goes on to the next checks. An unnamed ProcessRoot is shown as
		/// ICompanyUnknown, and any other node shows its base name.
		/// </summary>
		protected override string getRenderName()
		{
			if((Proxy!=null && BindID!=null))
			{
				BP_Activity itsParent=Tree.FindActivity(BindID);
				if(itsParent!=null)
					return("["+itsParent.Name+"] "+base.Name);
			}
			if((base.Name==null || base.Name=="") && ID=="ProcessRoot")
				return("ICompanyUnknown");
			else
				return(base.Name);
		}
		/// <summary>
		/// Returns null for a node that is not a proxy; otherwise it looks up the map by MapID. A
		/// node that is a proxy only through base.IsProxy, with an empty MapID, still reaches the
		/// lookup with that empty ID.
		/// </summary>
		protected override BPObject GetProxy()
		{
			if(!IsProxy())
				return null;
			return Tree.FindMap(MapID);
		}
		/// <summary>
		/// A null or empty MapID does not count, as Map treats an empty MapID as no map.
		/// </summary>
		public override bool IsProxy()
		{
			if(MapID!=null && MapID!="")
				return true;
			return base.IsProxy();
		}
		/// <summary>
		/// ProcessRoot gets the Model icon whatever its Kind. For other nodes Kind picks the icon,
		/// and the two map kinds ask the linked map for its own icon. kProcItemPlugIn keeps the
		/// Error icon. kProcItemInvalid and any value outside the enum use the base icon.
		/// </summary>
		public override BPTree.TreeIconIndex IconIndex()
		{
			BPTree.TreeIconIndex theIndex=BPTree.TreeIconIndex.Error;
			if(ID=="ProcessRoot")
				return BPTree.TreeIconIndex.Model;
			switch((ProcItemKind)Kind)
			{
				case ProcItemKind.kProcItemRoot:
					theIndex=BPTree.TreeIconIndex.Model;
					break;
				case ProcItemKind.kProcItemModel:
					theIndex=BPTree.TreeIconIndex.BPFolder;
					break;
				case ProcItemKind.kProcItemMap:
				case ProcItemKind.kProcItemMapSetMember:
					theIndex=Map.IconIndex();
					break;
				case ProcItemKind.kProcItemProcessCall:
					theIndex=BPTree.TreeIconIndex.AsisMapSeries;
					break;
				case ProcItemKind.kProcItemActivity:
					theIndex=BPTree.TreeIconIndex.AsisActivity;
					break;
				case ProcItemKind.kProcItemCandidates:
					theIndex=BPTree.TreeIconIndex.Candidate;
					break;
				case ProcItemKind.kProcItemResources:
					theIndex=BPTree.TreeIconIndex.Candidate;
					break;
				case ProcItemKind.kProcItemPlugIn:
					break;
				case ProcItemKind.kProcItemMapSeries:
					theIndex=BPTree.TreeIconIndex.AsisMapSeries;
					break;
				default:
					theIndex=base.IconIndex();
					break;
			}
			return theIndex;
		}
		/// <summary>
		/// The root, and any node bound to an activity through a non-empty BindID, cannot be moved.
		/// </summary>
		public override bool IsMoveable()
		{
			if(ID=="ProcessRoot")
				return false;
			if(BindID!=null && BindID.Length>0)		// can't move these
				return false;
			return true;
		}
		/// <summary>
		/// Uses the same two rules as IsMoveable, so moving and copying are always allowed or
		/// refused together.
		/// </summary>
		public override bool IsCopyable()
		{
			if(ID=="ProcessRoot")
				return false;
			if(BindID!=null && BindID.Length>0)
				return false;
			return true;
		}
		/// <summary>
		/// Deletes only this node's row by ID. It opens its own connection from the tree's
		/// connection string and doubles quotes as the loader does. A null ID is written as an
		/// empty literal. Errors go to ShowException and return false.
		/// </summary>
		public override bool DeleteFromStore()
		{
			Connection cn=new ConnectionClass();
			cn.ConnectionString=Tree.Settings.ConnectionString;
			string sQuery="DELETE FROM AM_Process WHERE ID='"+(ID==null?"":ID.Replace("'","''"))+"'";
			try
			{
				object i;
				cn.Open(cn.ConnectionString,null,null,0);
				Recordset rs=cn.Execute(sQuery,out i,(int)CommandTypeEnum.adCmdText);
				cn.Close();
			}
			catch(Exception e)
			{
				ShowException(e);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Does nothing more if the base move fails. Otherwise it moves the node between the
		/// children lists, updates Parent, removes this node's ID from the moved node's children,
		/// and marks both sides changed. It then queues a removal and an addition, each sent by its
		/// own PostChanges call.
		/// </summary>
		public override bool Move(BPObject Moved, BPObject destination)
		{
			if(!base.Move(Moved,destination))
				return false;
			// The old parent must be read here, before Parent is reassigned two lines below.
			Moved.Parent.Children.Remove(Moved.ID);
			destination.Children.Add(Moved.ID,Moved);
			Moved.Parent=destination;
			Moved.Children.Remove(this.ID);
			Moved.Changed=true;
			destination.Changed=true;
			Tree.EnqueueRemoval(Moved);
			Tree.PostChanges();
			Tree.EnqueueAddition(Moved);
			Tree.PostChanges();
			return true;
		}
		/// <summary>
		/// A node whose MapID resolves to a map refuses every drop; any other process node accepts
		/// every draggee.
		/// </summary>
		public override bool OnCheckIsDropDestination(BPObject theDraggee)
		{
			if(this.Map!=null)
				return false;
			return true;
		}
		/// <summary>
		/// Removes the map entry whose key is this node's own ID, then runs the base delete.
		/// </summary>
		public override bool Delete()
		{
			Maps.Remove(ID);
			return base.Delete();
		}
		/// <summary>
		/// Every node starts as kProcItemInvalid with an empty map collection. Add and the loader
		/// then set the real Kind.
		/// </summary>
		public BP_Process()
		{
			m_Maps=new BP_MapCollection();
			m_Kind=(short)ProcItemKind.kProcItemInvalid;
		}
		/// <summary>
		/// The loader calls this with an empty ID and then sets the real one from the row.
		/// </summary>
		public BP_Process(BPTree itsTree,string itsID)
		{
			m_Maps=new BP_MapCollection();
			m_Kind=(short)ProcItemKind.kProcItemInvalid;
			Tree=itsTree;
			ID=itsID;
		}
		#region Properties
		[XmlIgnore]
		public BP_MapCollection Maps
		{
			get{return m_Maps;}
			set{m_Maps=value;}
		}
		[Category("Identification"),Description("ID of parent object")]
		public string SuperID
		{
			get{return m_szSuperID;}
			set{m_szSuperID=value;}
		}
		[Category("Identification"),Description("Submap callthrough Activity ID")]
		public string BindID
		{
			get{return m_szBindID;}
			set{m_szBindID=value;}
		}
		[Category("Identification"),Description("Process map ID")]
		public string MapID
		{
			get{return m_szMapID;}
			set{m_szMapID=value;}
		}
		[Category("Metrics"),Description("Count of activities in the map")]
		public double ActivityCount
		{
			get{return m_dActivityCount;}
			set{m_dActivityCount=value;}
		}
		[Category("Metrics"),Description("Count of processes to this point in model")]
		public double ProcessCount
		{
			get{return m_dProcessCount;}
			set{m_dProcessCount=value;}
		}
		[Category("Metrics"),Description("Duration of this process")]
		public double ProcessTime
		{
			get{return m_dProcessTime;}
			set{m_dProcessTime=value;}
		}
		[Category("Metrics"),Description("Period of this process")]
		public double Period
		{
			get{return m_dPeriod;}
			set{m_dPeriod=value;}
		}
		[Category("Metrics"),Description("BP Period of this process")]
		public double BPPeriod
		{
			get{return m_dBPPeriod;}
			set{m_dBPPeriod=value;}
		}
		[Category("Metrics"),Description("Conform index of this process")]
		public double ConformIndex
		{
			get{return m_dConformIndex;}
			set{m_dConformIndex=value;}
		}
		[Category("Metrics"),Description("Cost of this process")]
		public double Cost
		{
			get{return m_dCost;}
			set{m_dCost=value;}
		}
		[Category("Metrics"),Description("Average time of this process")]
		public double AverageTime
		{
			get{return m_dAvgTime;}
			set{m_dAvgTime=value;}
		}
		[Category("Metrics"),Description("Average cost of this process")]
		public double AverageCost
		{
			get{return m_dAvgCost;}
			set{m_dAvgCost=value;}
		}
		[Category("Identification"),Description("Disposition of this process")]
		public short Kind
		{
			get{return m_Kind;}
			set{m_Kind=value;}
		}
		/// <summary>
		/// Looked up again on each access rather than cached, so it follows later changes to MapID.
		/// A null or empty MapID gives null.
		/// </summary>
		[XmlIgnore]
		public	BP_Map Map
		{
			get
			{
				if(MapID!=null && MapID!="")
					return Tree.FindMap(MapID);
				return null;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Checks the map in this order: name, parent, path, ID. Each failed check throws a
		/// BPTreeException. It then creates a kProcItemMap wrapper node that takes the map's name,
		/// has the map's ID as MapID and gets its own unique ID with a "P" prefix. The wrapper is
		/// added under this node, the map is moved under the wrapper, and all three objects are
		/// marked changed. The wrapper is returned.
		/// </summary>
		public BP_Process Add(BP_Map m)					// Activity with kind kProcItemMap added
		{
			BP_Process foundActivity=null;
			if(m.Name=="")
			{
				throw new BPTreeException(new Status(StatusSeverities.Error,
					"LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process.Add",0,"Map "+m.ID+" doesn't have a name",null));
			}
			if(m.Parent==null)
			{
				throw new BPTreeException(new Status(StatusSeverities.Error,
					"LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process.Add",0,"Map "+m.ID+" doesn't have a parent",null));
			}
			if(m.Path=="")
			{
				throw new BPTreeException(new Status(StatusSeverities.Error,
					"LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process.Add",0,"Map "+m.ID+" doesn't have a path",null));
			}
			if(m.ID=="")
			{
				throw new BPTreeException(new Status(StatusSeverities.Error,
					"LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process.Add",0,"Map doesn't have an ID",null));
			}
			foundActivity=new BP_Process();
			foundActivity.Tree=Tree;
			foundActivity.ID=foundActivity.UniqueID();
			foundActivity.Kind=(short)BP_Process.ProcItemKind.kProcItemMap;
			foundActivity.Parent=this;
			foundActivity.MapID=m.ID;
			foundActivity.Name=m.Name;
			Children.Add(foundActivity.ID,foundActivity);
			m.Parent=foundActivity;				// Assume this is a member of a map set
			foundActivity.Children.Add(m.ID,m);
			foundActivity.Changed=true;
			m.Changed=true;
			Changed=true;
			return foundActivity;				// The activity
		}										// Add
		#endregion
	}											// BP_Process
}												// NameSpace
