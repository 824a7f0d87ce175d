using System;
using System.Drawing;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using ADODB;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF
{
	/// <summary>
	/// An activity of a process map. Identity and metrics come from columns of AM_Activities, while
	/// workflow settings, precedents, antecedents and split/join modes come from the XML held in
	/// its MemFile column.
	/// </summary>
	[Serializable]
	public class BP_Activity : BPObject
	{
		#region Private fields

		private string fMapID;
		private string fRoleID;
		private string fDeptID;
		private string fSubMapID;

		private double m_dHeadCount;
		private double m_dVolume;
		private double m_dUnitTime;
		private double m_dTotalTime;
		private double m_dUnitCost;
		private double m_dTotalCost;
		private double m_dMaterialsCost;
		private string fCatID;

		private double m_dAvgWaitTime;
		private double m_dAvgQSize;
		private double m_dAvgTransRate;
		private double m_dUtilization;
		private double m_dLeadTime;

		private BP_Category m_Category;
		private string fWorkflowForm;
		[XmlIgnore]private CandidatesCollection m_Candidates;
		
		private string fPrecedents;
		private string fAntecedents;

		private string fSplitMode;
		private string fJoinMode;

		#endregion

		#region BPObject interface

		/// <summary>
		/// Get the default name
		/// </summary>
		/// <returns></returns>
		public override string DefaultName()
		{
			// The resource string is the localized prefix, and the number makes each new default
			// name distinct within the session.
			string s = ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.Activity");

			// The counter is static and shared by every activity, so the first call gives
			// "<prefix> 1", the next "<prefix> 2", and so on. It is never reset and the increment
			// is not synchronized.
			return s + " " + fNextSequenceNumber++;
		}

		/// <summary>
		/// Starts at 1 so the first default name ends in 1, not 0.
		/// </summary>
		static int fNextSequenceNumber = 1;

		/// <summary>
		/// Copy properties from oen to another
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		protected virtual void Copy(BP_Activity x, BP_Activity y)
		{
			// Base fields are copied first, then the activity fields. x is the target and y the
			// source.
			base.Copy(x, y);

			x.AverageQueueSize = y.AverageQueueSize;
			x.AverageTransactionRate = y.AverageTransactionRate;
			x.AverageWaitingTime = y.AverageWaitingTime;		
			x.CategoryID = y.CategoryID;
			x.Mirror = y.Mirror;
			x.DepartmentID = y.DepartmentID;
			x.HeadCount = y.HeadCount;
			x.LeadTime = y.LeadTime;
			x.MapID = y.MapID;
			x.RoleID = y.RoleID;
			x.SubMapID = y.SubMapID;
			x.TotalCost = y.TotalCost;
			x.TotalTime = y.TotalTime;
			x.UnitCost = y.UnitCost;
			x.Utilization = y.Utilization;
			x.Volume = y.Volume;
			x.WorkflowForm = y.WorkflowForm;
		}

		/// <summary>
		/// Is this moveable?
		/// </summary>
		/// <returns></returns>
		public override bool IsMoveable()
		{
			return false;
		}

		/// <summary>
		/// Is this copyable?
		/// </summary>
		/// <returns></returns>
		public override bool IsCopyable()
		{
			return false;
		}

		/// <summary>
		/// Is the current legit parent?
		/// </summary>
		/// <param name="theObject"></param>
		/// <returns></returns>
		public override bool OnCheckIsDropDestination(BPObject theObject)
		{
			return false;
		}

		/// <summary>
		/// Get the parent object from store
		/// </summary>
		/// <returns></returns>
		protected override BPObject getParent()
		{
			// The parent is looked up from MapID on every call rather than cached, so changing
			// MapID changes the parent.
			return Tree.FindMap(MapID);
		}

		/// <summary>
		/// Get the background color
		/// </summary>
		/// <returns></returns>
		public override System.Drawing.Color BackgroundColor()
		{
			// The category color is used only while the tree has category colors switched on.
			// Otherwise, or with no category, the base color is returned.
			if (m_Category != null && Tree.ShowCategoryColors)
				return m_Category.CategoryColor;
			else
				return base.BackgroundColor();
		}

		/// <summary>
		/// Get the editing/rendering object
		/// </summary>
		/// <returns></returns>
		public override object OnOpenRequest()
		{
			return null;
		}

		/// <summary>
		/// The parent map
		/// </summary>
		[XmlIgnore]public BP_Map Map
		{
			get
			{
				// Resolved on every access, so the result follows the current MapID.
				return Tree.FindMap(MapID);
			}
		}

		/// <summary>
		/// Submap if exists
		/// </summary>
		[XmlIgnore]public BP_Map SubMap
		{
			get
			{
				return Tree.FindMap(SubMapID);
			}
		}

		/// <summary>
		/// Static load one activity
		/// </summary>
		/// <param name="tree"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		public static bool PersistFromDatabase(BPTree tree, string id)
		{
			// A throwaway instance is created only to run the instance loader, which fills
			// Tree.Activities itself.
			BP_Activity act = new BP_Activity(tree, "");
			return act.PersistFromDatabase(id);
		}

		/// <summary>
		/// Get corrected visual children, workflow processes are added as clones parented to the map
		/// </summary>
		/// <param name="itsChildren"></param>
		/// <returns></returns>
		public override ArrayList OnGetVisualChildren(ArrayList itsChildren)
		{
			BPObject pr = null;
			// Workflow process children are replaced by shallow clones whose parent is the map, so
			// the visual tree shows them under the map without re-parenting the stored child. All
			// other children are added as they are.
			foreach(DictionaryEntry kvp in Children)
			{
				BPObject theChild = kvp.Value as BPObject;
				if (theChild is BP_WorkflowProcess)
				{
					pr = theChild.ShallowClone();
					pr.Parent = Map;
					itsChildren.Add(pr);
				}
				else
					itsChildren.Add(theChild);
			}
			// The list passed in is filled and returned, so the caller's list is changed in place.
			return itsChildren;
		}

		/// <summary>
		/// Interprets XML data
		/// </summary>
		/// <param name="elementName"></param>
		/// <param name="reader"></param>
		/// <param name="theActivity"></param>
		private void ParseName(string elementName, XmlTextReader reader, BP_Activity theActivity)
		{
			// reader is already on the text node after the element, so reader.Value is the
			// element's text. Unknown element names are ignored.
			switch ( elementName )
			{
				case "JoinMode":
					theActivity.JoinMode = (reader.Value);
					break;

				case "SplitMode":
					theActivity.SplitMode = (reader.Value);
					break;

				case "Rules" :
					theActivity.Rules = reader.Value;
					// An element holding only a line break is taken as empty.
					if (theActivity.Rules == Environment.NewLine) theActivity.Rules = "";
					break;

				case "WorkflowForm":
					theActivity.WorkflowForm = reader.Value;
					if (theActivity.WorkflowForm == Environment.NewLine) theActivity.WorkflowForm = "";
					break;

				case "Precedents":
					theActivity.fPrecedents = reader.Value;
					break;

				case "Antecedents":
					theActivity.fAntecedents = reader.Value;
					break;

				// Convert throws on text that is not a number, and ReadXMLSettings then returns
				// false, leaving the elements after this one unread.
				case "MakerLevel":
					theActivity.MakerLevel = Convert.ToInt32(reader.Value);
					break;

				case "IsGroup":
					theActivity.IsAFGroup = Convert.ToBoolean (reader.Value);
					break;

				// The element name is matched exactly as spelled here, so stored XML must use the
				// same spelling.
				case "Rectractable":
					theActivity.IsRetractable = Convert.ToBoolean (reader.Value);
					break;

				case "PreConditionBatch":
					theActivity.PreConditionBatch = reader.Value;
					break;

				case "TransitionConditionBatch":
					theActivity.TransitionConditionBatch = reader.Value;
					break;

				case "PostConditionBatch":
					theActivity.PostConditionBatch = reader.Value;
					break;

				case "AllowBatchOperation":
					theActivity.AllowBatchOperation = Convert.ToBoolean (reader.Value);
					break;

				case "RetractFiles":
					theActivity.RetractFiles = reader.Value;
					break;

				case "DepartmentAFBubbleUp":
					theActivity.DepartmentBubbleUpInfo = reader.Value;
					// Department settings are applied only if DepartmentID resolves to a
					// department when this element is read.
					if (theActivity.Department != null) 
						BP_Department.ReadXMLSettings (theActivity.DepartmentBubbleUpInfo, theActivity.Department);
					break;

				case "DiagramAFExtras":
					 
					theActivity.MapStuff = reader.Value;
					// Map settings are applied only when the parent is already set to a map. While
					// loading from the database the parent is null, so only the raw text is kept
					// in MapStuff.
					if (theActivity.Parent != null && theActivity.Parent is BP_Map)
						BP_Map.ReadXMLSettings (theActivity.MapStuff, theActivity.Parent as BP_Map);
					
					break;

			}


		}

		/// <summary>
		/// Interprets XML data
		/// </summary>
		/// <param name="theXML"></param>
		public static bool ReadXMLSettings(string theXML, BP_Activity theActivity)
		{
			try
			{
				// The context has no name table, namespace manager or language, so the string is
				// parsed as a standalone document.
				XmlParserContext oXmlParserContext = new XmlParserContext( null, null, null, XmlSpace.None );
				XmlTextReader reader = new XmlTextReader(theXML, XmlNodeType.Document, oXmlParserContext);

				if(reader != null)
				{
					// With no resolver, external entities and DTDs are not fetched while parsing.
					reader.XmlResolver = null;
					// Only element starts are handled. Each is followed by one extra Read so
					// ParseName sees the element's content node.
					while(reader.Read())
					{
						if(reader.NodeType == XmlNodeType.Element)
						{
							String elementName = reader.Name;
							// An empty element has no content to step to, so ParseName then sees
							// the element itself and an empty value.
							if (!reader.IsEmptyElement)
								reader.Read();
							theActivity.ParseName (elementName, reader, theActivity);
						}
					}               
					reader.Close();
				}
			}
			catch
			{
				// Any parse or conversion error ends the read early and returns false. Values
				// already set on the activity stay set.
				return false;
			}
			return true;
		}

		/// <summary>
		/// Persist this object from the database
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public override bool PersistFromDatabase(string id)
		{
			// A null id reloads every activity. Any other id reloads just that one row.
			bool isAll = (id==null);
			string q="";
			Recordset rs = new RecordsetClass();
			try
			{
				if ( isAll)
				{
					// The whole cache is cleared before the query runs, so a failed query leaves
					// it empty.
					Tree.Activities.Clear();
					q = "SELECT * FROM AM_Activities";
				}
				else
				{
					// The old entry is removed first so the Add below does not clash on a
					// duplicate key. If the row is gone, the activity just disappears from the
					// cache.
					Tree.Activities.Remove(id);
					// Single quotes are doubled so the id stays inside the SQL string literal.
					q = "SELECT * FROM AM_Activities WHERE ID ='" + id.Replace("'", "''") + "'";
				}
                rs.Open(q, Tree.Settings.ConnectionString, CursorTypeEnum.adOpenDynamic, LockTypeEnum.adLockOptimistic, 1);
				while(!rs.EOF)
				{
					BP_Activity aB = new BP_Activity(Tree, "");
					aB.Parent = null;

					// The casts expect the columns to have exactly these types. A null numeric
					// column makes the cast throw, and the whole load then stops with false.
					aB.ID = (string)rsField(rs, "ID");	
					aB.Name = (string)rsField(rs, "Name");	
					aB.Description = (string)rsField(rs, "Description");
					aB.AverageQueueSize = (double)rsField(rs, "AvgQSize");
					aB.AverageTransactionRate = (double)rsField(rs, "AvgTransRate");
					aB.AverageWaitingTime = (double)rsField(rs, "AvgWaitTime");
					aB.HeadCount = (double)rsField(rs, "HeadCount");
					aB.LeadTime = (double)rsField(rs, "LeadTime");
					aB.MaterialsCost = (double)rsField(rs, "MaterialsCost");
					aB.TotalCost = (double)rsField(rs, "TotalCost");
					aB.TotalTime = (double)rsField(rs, "TotalTime");
					aB.UnitCost = (double)rsField(rs, "UnitCost");
					aB.UnitTime = (double)rsField(rs, "UnitTime");
					aB.Utilization = (double)rsField(rs, "Utilization");
					aB.Volume = (double)rsField(rs, "Volume");
					aB.CategoryID = (string)rsField(rs, "CatID");
					aB.DepartmentID = (string)rsField(rs, "DeptID");
					aB.MapID = (string)rsField(rs, "MapID");
					aB.RoleID = (string)rsField(rs, "RoleID");
					aB.SubMapID = (string)rsField(rs, "SubMapID");
					string t = (string) rsField(rs, "MemFile");
					try
					{
						// Bad MemFile XML is ignored so that one damaged row does not stop the
						// load.
						if (t != null && t != "") ReadXMLSettings(t, aB);
					}
					catch
					{
					}
					// The category is resolved by CategoryID here, after the XML settings are
					// read.
					aB.Category = Tree.Categories[aB.CategoryID];
					Tree.Activities.Add(aB.ID, aB);
					rs.MoveNext();
				}
				rs.Close();

			}
			catch (Exception e)
			{
				ShowException(e);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Persist object to store
		/// </summary>
		/// <returns></returns>
		public override bool PersistToDatabase()
		{
			// Column names and values are paired by index, so both lists must grow together.
			ArrayList fn = new ArrayList();
			ArrayList fv = new ArrayList();

			fn.Add("ID"); fv.Add(ID);
			fn.Add("Name"); fv.Add(Name);
			fn.Add("Description"); fv.Add(Description);
			fn.Add("AvgQSize"); fv.Add(AverageQueueSize);
			fn.Add("AvgTransRate"); fv.Add(AverageTransactionRate);
			fn.Add("AvgWaitTime"); fv.Add(AverageWaitingTime);
			fn.Add("HeadCount"); fv.Add(HeadCount);
			fn.Add("LeadTime"); fv.Add(LeadTime);
			fn.Add("MaterialsCost"); fv.Add(MaterialsCost);
			fn.Add("TotalCost"); fv.Add(TotalCost);
			fn.Add("TotalTime"); fv.Add(TotalTime);
			fn.Add("RoleID"); fv.Add(RoleID);
			fn.Add("UnitCost"); fv.Add(UnitCost);
			fn.Add("UnitTime"); fv.Add(UnitTime);
			fn.Add("Utilization"); fv.Add(Utilization);
			fn.Add("Volume"); fv.Add(Volume);
			fn.Add("CatID"); fv.Add(CategoryID);
			fn.Add("DeptID"); fv.Add(DepartmentID);
			fn.Add("MapID"); fv.Add(MapID);
			fn.Add("SubMapID"); fv.Add(SubMapID);
			fn.Add("MemFile"); fv.Add(WorkflowForm);

			string q = GenerateUpdateSQL("AM_Activities", "ID", ID, fn, fv);
			ExecuteSQL(q);

			// The base class persists after this row has been written.
			base.PersistToDatabase();

			return true;
		}

		/// <summary>
		/// Get name fro rendering
		/// </summary>
		/// <returns></returns>
		protected override string getRenderName()
		{
			return base.getRenderName();
		}

		/// <summary>
		/// It's a proxy to the submap
		/// </summary>
		/// <returns></returns>
		protected override BPObject GetProxy()
		{
			// Returns null for non-proxies. A null or empty SubMapID does not count as a proxy.
			if (!IsProxy())
				return null;
			return Tree.FindMap(SubMapID);
		}

		/// <summary>
		/// Is this a proxy?
		/// </summary>
		/// <returns></returns>
		public override bool IsProxy()
		{
			// The constructor sets SubMapID to "", so a new activity reports false until
			// SubMapID is set to a map id.
			return (SubMapID!=null && SubMapID!="");
		}

		/// <summary>
		/// The icon index
		/// </summary>
		/// <param name="theObject"></param>
		/// <returns></returns>
		public static BPTree.TreeIconIndex IconIndex (BPObject theObject)
		{
			return theObject.IconIndex();
		}

		/// <summary>
		/// Whuc icon to use for rendering
		/// </summary>
		/// <returns></returns>
		public override BPTree.TreeIconIndex IconIndex()
		{
			// The as-is icon is the fallback when the map is missing or of any other type.
			BPTree.TreeIconIndex Index = BPTree.TreeIconIndex.AsisActivity;
			
			if (Map == null) return Index;
			switch (Map.Type)
			{							
				// As-is activity
				case (int)BP_Map.Disposition.AsIs:
					Index = BPTree.TreeIconIndex.AsisActivity;
					break;

				// To-be activity
				case (int)BP_Map.Disposition.ToBe:
					Index = BPTree.TreeIconIndex.ToBeActivity;
					break;

				// Automated activity
				case (int)BP_Map.Disposition.Automated:
					Index = BPTree.TreeIconIndex.AutomatedActivity;
					break;
			}
			return Index;
		}

		/// <summary>
		/// Delete from store
		/// </summary>
		/// <returns></returns>
		public override bool DeleteFromStore()
		{
			ADODB.Connection cn = new ADODB.ConnectionClass();
			cn.ConnectionString = Tree.Settings.ConnectionString;
			// A null ID gives a delete on ID = '', and quotes are doubled for the literal.
			string q = "DELETE FROM AM_Activities WHERE ID='" + (ID == null ? "" : ID.Replace("'", "''")) + "'";
			try
			{
				object d = null;
				// The connection is opened and closed on each call. If Execute throws, it is not
				// closed here.
				cn.Open(cn.ConnectionString, null, null, 0);
				ADODB.Recordset rs = cn.Execute(q, out d, 1);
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
		/// Move from one place to another
		/// </summary>
		/// <param name="FromParentObject"></param>
		/// <param name="ToParentObject"></param>
		/// <returns></returns>
		public override bool Move(BPObject FromParentObject, BPObject ToParentObject)
		{  
			return base.Move(FromParentObject, ToParentObject);
		}
		private int makerlevel=10;
		private bool isAFGroup=false;
		private bool isRetractable=false;
		private string preconditionbatch="";
		private string postconditionbatch="";
		private string transitionconditionbatch="";
		private bool allowbatchoperation=false;
		private string retractfiles="";
		private string departmentstuff="";
		private string mapstuff="";
		#endregion

		#region Constructor

		/// <summary>
		/// Default constructor
		/// </summary>
		public BP_Activity()
		{			
			// The parameterless constructor leaves Tree and ID unset. Callers set them afterwards,
			// as the two-argument constructor does.
			XActivity();	
		}

		/// <summary>
		/// Init rest
		/// </summary>
		private void XActivity()
		{
			// The category starts null, so the Category getter resolves it lazily on first use.
			m_Category = null;
			m_Candidates = new CandidatesCollection();
		
			// ID fields start as empty strings, which the Role and Department getters treat as
			// unassigned.
			fMapID = "";
			fRoleID = "";
			fDeptID = "";
			fSubMapID = "";

			m_dHeadCount = 0;
			m_dVolume = 0;
			m_dUnitTime = 0;
			m_dTotalTime = 0;
			m_dUnitCost = 0;
			m_dTotalCost = 0;
			m_dMaterialsCost = 0;
			fCatID = "";

			m_dAvgWaitTime = 0;
			m_dAvgQSize = 0;
			m_dAvgTransRate = 0;
			m_dUtilization = 0;
			m_dLeadTime = 0;
		}
		
		/// <summary>
		/// Constructor to allow tree and ID override
		/// </summary>
		/// <param name="itsTree"></param>
		/// <param name="itsID"></param>
		public BP_Activity(BPTree itsTree, string itsID) : this()
		{
			// ID is set before Tree. Both are assigned only after this() has reset every field.
			ID = itsID;
			Tree = itsTree;
		}


		#endregion
		#region Active Flow settings
		[Category("ActiveFlow settings"), Description("Maker level necessary for this task")]
		public int MakerLevel
		{
			get{return makerlevel;}
			set{makerlevel=value;}

		}

		[Category("ActiveFlow settings"), Description("Represents a group")]
		public bool IsAFGroup
		{
			get{return isAFGroup;}
			set{isAFGroup=value;}
	
		}

		[Category("ActiveFlow settings"), Description("The activity can be retracted (compensated)")]
		public bool IsRetractable
		{
			get{return isRetractable;}
			set{isRetractable=value;}
		}

		[Category("ActiveFlow settings"), Description("Precondition handler for batch transactions")]
		public string PreConditionBatch
		{
			get{return preconditionbatch ;}
			set{preconditionbatch =value;}
		}

		[Category("ActiveFlow settings"), Description("Postcondition handler for batch transactions")]
		public string PostConditionBatch
		{
			get{return postconditionbatch ;}
			set{postconditionbatch =value;}
		}

		[Category("ActiveFlow settings"), Description("Transition handler for batch transactions")]
		public string TransitionConditionBatch
		{
			get{return transitionconditionbatch ;}
			set{transitionconditionbatch =value;}
		}

		[Category("ActiveFlow settings"), Description("Batch operations are allowed")]
		public bool  AllowBatchOperation
		{
			get{return allowbatchoperation ;}
			set{allowbatchoperation =value;}
		}

		[Category("ActiveFlow settings"), Description("Files associated with the retraction")]
		public string RetractFiles
		{
			get{return retractfiles;}
			set{retractfiles=value;}
		}

		/// <summary>
		/// Bubble up info
		/// </summary>
		public string DepartmentBubbleUpInfo
		{
			get{return departmentstuff;}
			set{departmentstuff=value;}
		}

		/// <summary>
		/// Bubble up info from within the activity
		/// </summary>
		public string MapStuff
		{
			get{return mapstuff;}
			set{mapstuff=value;}
		}
		#endregion
		#region Accessors

		/// <summary>
		/// ID of map (parent) 
		/// </summary>
		[Category("Identification"), Description("ID of container process map")]
		public string MapID
		{
			get { return fMapID; }
			set { fMapID = value; }
		}

		/// <summary>
		/// ID of role
		/// </summary>
		[Category("Identification"), Description("ID of assigned role")]
		public string RoleID
		{
			get { return fRoleID; }
			set { fRoleID = value; }
		}

		/// <summary>
		/// The corresponding department
		/// </summary>
		[XmlIgnore]public BP_Department Department
		{
			get
			{
				// Null or empty means no department. Otherwise the result is whatever the tree's
				// department lookup returns for the id.
				if (DepartmentID != null && DepartmentID != "")
					return Tree.Departments[DepartmentID];
				else
					return null;
			}
		}
		
		/// <summary>
		/// Corresponding role or null
		/// </summary>
		[XmlIgnore]public BP_Role Role
		{
			get
			{
				if (RoleID != null && RoleID != "")
					return Tree.Roles[RoleID];
				else
					return null;
			}
		}
		/// <summary>
		/// ID of department
		/// </summary>
		[Category("Identification"), Description("ID of assigned department")]
		public string DepartmentID
		{
			get { return fDeptID; }
			set { fDeptID = value; }
		}

		/// <summary>
		/// SubMap ID
		/// </summary>
		[Category("Identification"), Description("ID of connected submap")]
		public string SubMapID
		{
			get { return fSubMapID; }
			set { fSubMapID = value; }
		}
		/// <summary>
		/// Headcount per month
		/// </summary>
		[Category("Metrics"), Description("Monthly headcount")]
		public double HeadCount
		{
			get { return m_dHeadCount; }
			set { m_dHeadCount = value; }
		}
		
		/// <summary>
		/// Volume in this activity
		/// </summary>
		[Category("Metrics"), Description("Monthly volume (transactions)")]
		public double Volume
		{
			get { return m_dVolume; }
			set { m_dVolume = value; }

		}
		/// <summary>
		/// Working unit time per transaction
		/// </summary>
		[Category("Metrics"), Description("Per transaction time")]
		public double UnitTime
		{
			get { return m_dUnitTime; }
			set { m_dUnitTime = value; }

		}
		/// <summary>
		/// Total average working time
		/// </summary>
		[Category("Metrics"), Description("Total time")]
		public double TotalTime
		{
			get { return m_dTotalTime; }
			set { m_dTotalTime = value; }

		}

		/// <summary>
		/// Unit cost
		/// </summary>
		[Category("Metrics"), Description("Per transaction cost")]
		public double UnitCost
		{
			get { return m_dUnitCost; }
			set { m_dUnitCost = value; }

		}
		
		/// <summary>
		/// Total cost
		/// </summary>
		[Category("Metrics"), Description("Total cost")]
		public double TotalCost
		{
			get { return m_dTotalCost; }
			set { m_dTotalCost = value; }

		}
		
		/// <summary>
		/// Material cost
		/// </summary>
		[Category("Metrics"), Description("Material cost")]
		public double MaterialsCost
		{
			get { return m_dMaterialsCost; }
			set { m_dMaterialsCost = value; }

		}
		
		/// <summary>
		/// Category ID
		/// </summary>
		[Category("Identification"), Description("Category ID")]
		public string CategoryID
		{
			get { return fCatID; }
			set { fCatID = value; }
		}

		/// <summary>
		/// Average waiting time in this activity
		/// </summary>
		[Category("Metrics:Simulation"), Description("Simulated average wating time")]
		public double AverageWaitingTime
		{
			get { return m_dAvgWaitTime; }
			set { m_dAvgWaitTime = value; }

		}
		
		/// <summary>
		/// Average queue size while waiting
		/// </summary>
		[Category("Metrics:Simulation"), Description("Average simulated waiting queue size")]
		public double AverageQueueSize
		{
			get { return m_dAvgQSize;}
			set { m_dAvgQSize = value; }

		}

		/// <summary>
		/// Transaction rate in this activity
		/// </summary>
		[Category("Metrics:Simulation"), Description("Simulated transaction rate")]
		public double AverageTransactionRate
		{
			get { return m_dAvgTransRate; }
			set { m_dAvgTransRate = value; }

		}
		
		/// <summary>
		/// Utilization of this activity
		/// </summary>
		[Category("Metrics:Simulation"), Description("Utilization of the activity")]
		public double Utilization
		{
			get { return m_dUtilization; }
			set { m_dUtilization = value; }

		}

		/// <summary>
		/// Lead time
		/// </summary>
		[Category("Metrics"), Description("Lead time (delay before starting)")]
		public double LeadTime
		{
			get { return m_dLeadTime; }
			set { m_dLeadTime = value; }

		}
				
		/// <summary>
		/// Category as a BP_Category
		/// </summary>
		[Category("Identification"), Description("Category of the activity")]
		[XmlIgnore]public BP_Category Category
		{
			get
			{
				// A cached category is returned without checking whether CategoryID has changed
				// since.
				if (m_Category != null)
					return m_Category;
				// This lookup uses CategoryID as the key.
				m_Category = Tree.Categories[CategoryID];
				return m_Category;
			}
			set { m_Category=value; }

		}

		/// <summary>
		/// Candidates
		/// </summary>
		[XmlIgnore]public object Candidates
		{
			get
			{
				return m_Candidates;
			}
			set
			{
				// The setter casts, so assigning anything but a CandidatesCollection, or null,
				// throws InvalidCastException.
				m_Candidates = (CandidatesCollection) value;
			}
		}

		/// <summary>
		/// The macro form
		/// </summary>
		public string WorkflowForm
		{
			get
			{
				return fWorkflowForm;
			}
			set
			{
				fWorkflowForm = value;
			}
		}

		/// <summary>
		/// Field for rules
		/// </summary>
		[Category("ActiveFlow"), Description("ActiveFlow rules")]
		public string Rules
		{
			get
			{
				return fRules;
			}
			set
			{
				fRules = value;
			}
		}
		#endregion
		#region Precedents and Antecedents
		
		private string fRules="";

		/// <summary>
		/// Comma separated list of activities that have to be completed before this one can be started
		/// </summary>
		public string PrecendentIDs
		{
			get 
			{
				return fPrecedents;
			}
			set
			{
				fPrecedents = value;
			}
		}

		/// <summary>
		/// These activities have to be complete before
		/// </summary>
		public string[] Precedents
		{
			get 
			{
				// Null, empty or a bare CRLF gives an empty array. Otherwise "a,b" gives
				// {"a","b"}; spaces are not trimmed and ",," keeps empty entries.
				if (fPrecedents == null || fPrecedents== "" || fPrecedents == "\r\n") return new string[0];
				else return this.fPrecedents.Split(',');
			}
		}

		/// <summary>
		/// Comma separated list of activity IDs that depend on this activity
		/// </summary>
		public string AntecedentIDs
		{
			get 
			{
				return fAntecedents;
			}
			set
			{
				fAntecedents = value;
			}
		}
		
		/// <summary>
		/// These activities depend on completion of this one
		/// </summary>
		public string[] Antecedents
		{
			get 
			{
				// Same rule as Precedents: "x, y" gives {"x"," y"} with the leading space kept.
				if (fAntecedents == null || fAntecedents== "" || fAntecedents == "\r\n") return new string[0];
				else return this.fAntecedents.Split(',');
			}
		}
		
		/// <summary>
		/// Parallel/Exclusive splitting
		/// </summary>
		public string SplitMode
		{
			get
			{
				return fSplitMode;
			}
			set
			{
				fSplitMode = value;
			}
		}

		/// <summary>
		/// Parallel/Exclusive joining
		/// </summary>
		public string JoinMode
		{
			get
			{
				return fJoinMode;
			}
			set
			{
				fJoinMode = value;
			}
		}
		#endregion
		#region Imported from BPNTree2
		#region Linking submaps
		/// <summary>
		/// Link to specified submap (with automatic fixing). Note that it is currently not possible 
		/// to link beyond the root of the tree, therefore the parent of the current process map
		/// is used to place the map.
		/// </summary>
		/// <param name="SubMapToBe">The specified submap. For new maps, the map ID has to be present already (use Tree.CreateMapID)</param>
		/// <returns></returns>
		public bool LinkToSubmap(BP_Map SubMapToBe)
		{
			//
			// Create a process
			//
			BP_Process p = new BP_Process();
			// The new process is bound to this activity by ID and placed under the map's parent,
			// not the map, so Map must be non-null.
			p.Tree = Tree;
			p.Description = SubMapToBe.Path;
			p.Name = SubMapToBe.Name;
			p.BindID = ID ;
			p.Parent = Map.Parent;
			//
			// Fix it!
			//
			p.Changed = true;
			// Marking both objects changed flags them for a later save. Nothing is written to the
			// database here.
			Map.Changed = true;
			//
			// Return true
			//
			return true;
		}

		/// <summary>
		/// Unlink from submap
		/// </summary>
		/// <returns></returns>
		public bool UnlinkFromSubmap()
		{
			return true;
		}

		#endregion
		#endregion

		/// <summary>
		/// Collection of candidates
		/// </summary>
		public class CandidatesCollection : DictionaryBase
		{
			/// <summary>
			/// A dictionary without typed members. Entries go through the inherited DictionaryBase
			/// interface.
			/// </summary>
			public CandidatesCollection()
			{
			}
		}
	}
}
