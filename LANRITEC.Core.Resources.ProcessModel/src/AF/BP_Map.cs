/*
 * Models one process map as a tree object that carries identity, project and cost metrics, a set
 * of workflow settings, and an Activities collection. Maps come from the AM_Maps table, either all
 * at once or by ID into the tree's Maps cache, or for one process into that process's Maps. Each
 * loaded map picks up the cached activities whose MapID equals its ID. LoadMapsBelongingTo links
 * an already cached map and its activities to a process by setting their Parent. Workflow settings
 * come only from an XML string read by ReadXMLSettings through ParseName, and PersistToDatabase
 * writes back only the table columns.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;

using LANRITEC.Core.Runtime;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF
{
	/// <summary>
	/// Summary description for BP_Map.
	/// </summary>
	[Serializable]
	public class BP_Map : BPObject
	{
		// *** PROTECTED MEMBERS *** //
	
        protected string m_szPath;
		protected string m_szVersion;
		/// <summary>
		/// Holds a Disposition value (0 AsIs, 1 ToBe, 2 Automated) that IconIndex turns into an
		/// icon; both loaders fill it with Convert.ToInt16.
		/// </summary>
		protected short m_lType;
		/// <summary>
		/// Declared long, but both loaders fill it with Convert.ToInt16, so a loaded code always
		/// lies in -32768..32767.
		/// </summary>
		protected long m_lFunction;
		protected string m_szMemFile;
		protected string m_szAgentGUID;
		protected double m_dHeadCount;
		protected double m_dTotalTime;
		protected double m_dTotalCost;
		protected double m_dMonthlyCost;
		protected double m_dPaperTouch;
		protected double m_dMaterialsCost;
		protected double m_dTransactionRate;
		protected double m_dToBeTransactionRate;
		protected double m_dAutomatedRate;
		protected string m_szMapGUID;
		protected string m_szElderPath;
		protected string m_szAuthor;
		protected DateTime m_dtLastChanged;
		protected DateTime m_dtElderLastChanged;
		protected string m_szTitle;
		
		#region workflow Settings properties -- BEGIN
		
		/// <summary>
		/// Workflow settings: only ParseName fills them, from XML; the database loaders do not read
		/// them, PersistToDatabase does not write them and Copy does not copy them.
		/// </summary>
		private string amrootwebdir = "";
		private string amroutingtype = "";
		private string amapplicationname = "";
		private string amworkflowname = "";
		private string ammenupageurl = "";
		private string pretretractscript = "";
		private string postretractscript = "";
		private string retractfiles = "";
		/// <summary>
		/// Stays 0 until an XML SessionTimeout element sets it.
		/// </summary>
		private int sessiontimeout = 0;
		private bool isretractable = false;

		[System.ComponentModel.CategoryAttribute("ActiveFlow settings")]
		[System.ComponentModel.DescriptionAttribute("Root web directory of the workflow")]
		public string AMRootWebDir
		{
			get{	return amrootwebdir;		}
			set{	amrootwebdir = value;		}
		}

		[System.ComponentModel.CategoryAttribute("ActiveFlow settings")]
		[System.ComponentModel.DescriptionAttribute("Workflow's application name")]
		public string AMApplicationName
		{
			get{	return amapplicationname;		}
			set{	amapplicationname = value;		}
		}

		[System.ComponentModel.CategoryAttribute("ActiveFlow settings")]
		[System.ComponentModel.DescriptionAttribute("Menu page URL of this workflow")]
		public string AMMenuPageUrl
		{
			get{	return ammenupageurl;		}
			set{	ammenupageurl = value;		}
		}

		[System.ComponentModel.CategoryAttribute("ActiveFlow settings")]
		[System.ComponentModel.DescriptionAttribute("ASP session timeout for this workflow")]
		public int SessionTimeout
		{
			get{	return sessiontimeout;		}
			set{	sessiontimeout = value;		}
		}

		[System.ComponentModel.CategoryAttribute("ActiveFlow settings")]
		[System.ComponentModel.DescriptionAttribute("The workflow name")]
		public string AMWorkflowName
		{
			get{	return amworkflowname;		}
			set{	amworkflowname = value;		}
		}

		[System.ComponentModel.CategoryAttribute("ActiveFlow settings"),
		System.ComponentModel.DescriptionAttribute("Workflow routing type")]
		public string AMRoutingType
		{
			get{	return amroutingtype;		}
			set{	amroutingtype = value;		}
		}

		[System.ComponentModel.CategoryAttribute("ActiveFlow settings")]
		[System.ComponentModel.DescriptionAttribute("Is this workflow retractable")]
		public bool IsRetractable
		{
			get{	return isretractable;		}
			set{	isretractable = value;		}
		}

		[System.ComponentModel.CategoryAttribute("ActiveFlow settings")]
		[System.ComponentModel.DescriptionAttribute("Pre Retract compensation handler")]
		public string PreRetractScript
		{
			get{	return pretretractscript;		}
			set{	pretretractscript = value;		}
		}

		[System.ComponentModel.CategoryAttribute("ActiveFlow settings")]
		[System.ComponentModel.DescriptionAttribute("Post retract compensation handler")]
		public string PostRetractScript
		{
			get{	return postretractscript;		}
			set{	postretractscript = value;		}
		}

		[System.ComponentModel.CategoryAttribute("ActiveFlow settings")]
		[System.ComponentModel.DescriptionAttribute("Files associated with a retraction")]
		public string RetractFiles
		{
			get{	return retractfiles;		}
			set{	retractfiles = value;		}
		}

		#endregion	-- END

        [System.ComponentModel.CategoryAttribute("Project"),
		System.ComponentModel.DescriptionAttribute("Project relative path to process map file")]
        public string Path
		{
			get{ return m_szPath; }
			set{ m_szPath = value; }
		}

		[System.ComponentModel.CategoryAttribute("Misc"),
		System.ComponentModel.DescriptionAttribute("File version")]
		public string Version
		{
			get{ return m_szVersion; }
			set{ m_szVersion = value; }
		}

		[System.ComponentModel.CategoryAttribute("Identification"),
		System.ComponentModel.DescriptionAttribute("Type of process map")]
		public short Type
		{
			get{ return m_lType; }
			set{ m_lType = value; }
		}

		[System.ComponentModel.CategoryAttribute("Metrics"),
		System.ComponentModel.DescriptionAttribute("BP function")]
		public long Function
		{
			get{ return m_lFunction; }
			set{ m_lFunction = value; }
		}

		public string MemFile
		{
			get{ return m_szMemFile; }
			set{ m_szMemFile = value; }
		}

		[System.ComponentModel.CategoryAttribute("Identification"),
		System.ComponentModel.DescriptionAttribute("GUID of plug-in agent")]
		public string AgentGUID
		{
			get{ return m_szAgentGUID; }
			set{ m_szAgentGUID = value; }
		}

		[System.ComponentModel.CategoryAttribute("Metrics"),
		System.ComponentModel.DescriptionAttribute("HeadCount generated by this map")]
		public double HeadCount
		{
			get{ return m_dHeadCount; }
			set{ m_dHeadCount = value; }
		}

		[System.ComponentModel.CategoryAttribute("Metrics"),
		System.ComponentModel.DescriptionAttribute("Total process time of this map")]
		public double TotalTime
		{
			get{ return m_dTotalTime; }
			set{ m_dTotalTime = value; }
		}

		[System.ComponentModel.CategoryAttribute("Metrics"),
		System.ComponentModel.DescriptionAttribute("Total cost of this map")]
		public double TotalCost
		{
			get{ return m_dTotalCost; }
			set{ m_dTotalCost = value; }
		}

		[System.ComponentModel.CategoryAttribute("Metrics"),
		System.ComponentModel.DescriptionAttribute("Monthly cost of this map")]
		public double MonthlyCost
		{
			get{ return m_dMonthlyCost; }
			set{ m_dMonthlyCost = value; }
		}

		[System.ComponentModel.CategoryAttribute("Metrics"),
		System.ComponentModel.DescriptionAttribute("Value of paper work in process")]
		public double PaperTouch
		{
			get{ return m_dPaperTouch; }
			set{ m_dPaperTouch = value; }
		}

		[System.ComponentModel.CategoryAttribute("Metrics"),
		System.ComponentModel.DescriptionAttribute("Materials cost")]
		public double MaterialsCost
		{
			get{ return m_dMaterialsCost; }
			set{ m_dMaterialsCost = value; }
		}

		[System.ComponentModel.CategoryAttribute("Metrics"),
		System.ComponentModel.DescriptionAttribute("Transactions per month")]
		public double TransactionRate
		{
			get{ return m_dTransactionRate; }
			set{ m_dTransactionRate = value; }
		}

		[System.ComponentModel.CategoryAttribute("Metrics"),
		System.ComponentModel.DescriptionAttribute("Target transactions per month")]
		public double ToBeTransactionRate
		{
			get{ return m_dToBeTransactionRate; }
			set{ m_dToBeTransactionRate = value; }
		}

		[System.ComponentModel.CategoryAttribute("Metrics"),
		System.ComponentModel.DescriptionAttribute("Actual measured transactions per month")]
		public double AutomatedRate
		{
			get{ return m_dAutomatedRate; }
			set{ m_dAutomatedRate = value; }
		}

		[System.ComponentModel.CategoryAttribute("Identification"),
		System.ComponentModel.DescriptionAttribute("")]
		public string MapGUID
		{
			get{ return m_szMapGUID; }
			set{ m_szMapGUID = value; }
		}

		[System.ComponentModel.CategoryAttribute("Project"),
		System.ComponentModel.DescriptionAttribute("Path of previously saved version")]
		public string ElderPath
		{
			get{ return m_szElderPath; }
			set{ m_szElderPath = value; }
		}

		[System.ComponentModel.CategoryAttribute("Project"),
		System.ComponentModel.DescriptionAttribute("Author of the map")]
		public string Author
		{
			get{ return m_szAuthor; }
			set{ m_szAuthor = value; }
		}

		[System.ComponentModel.CategoryAttribute("Project"),
		System.ComponentModel.DescriptionAttribute("When the map was last modified")]
		public DateTime LastChanged
		{
			get{ return m_dtLastChanged; }
			set{ m_dtLastChanged = value; }
		}

		[System.ComponentModel.CategoryAttribute("Project"),
		System.ComponentModel.DescriptionAttribute("When the backup map was created")]
		public DateTime ElderLastChanged
		{
			get{ return m_dtElderLastChanged; }
			set{ m_dtElderLastChanged = value; }
		}

		[System.ComponentModel.CategoryAttribute("Identification"),
		System.ComponentModel.DescriptionAttribute("The title of the process")]
		public string Title
		{
			get{ return m_szTitle; }
			set{ m_szTitle = value; }
		}

		public enum Disposition { AsIs, ToBe, Automated };
		/// <summary>
		/// Shared by every BP_Map and only changed by DefaultName, so numbering runs on across
		/// trees: the first call gives "Map 1", the next "Map 2".
		/// </summary>
		private static int fNextSequenceNumber = 1;
		
		// use the string...Entry structures in BPObjects.AF.Collections.cs
		[XmlIgnore()]
		private BPObjects.AF.Collections.BP_ActivityCollection m_Activities = null;
		
		// *** CONSTRUCTORS *** //
		public BP_Map()
		{
			// Each map starts with an empty, non-null activity collection, so OnGetVisualChildren
			// and Delete can enumerate and clear it at once.
			m_Activities = new BPObjects.AF.Collections.BP_ActivityCollection();
			Parent = null;
		} 

		/// <summary>
		/// Binds the map to a tree; the database methods, ParentProcess and OnGetVisualChildren all
		/// reach their data through Tree.
		/// </summary>
		public BP_Map(BPTree itsTree, string itsID)
		{
			m_Activities = new BPObjects.AF.Collections.BP_ActivityCollection();
			Parent = null;
			Tree = itsTree;
			ID = itsID;
		} 

		[XmlIgnore()]
		public BPObjects.AF.Collections.BP_ActivityCollection Activities
		{
			get{	return m_Activities;   }
			set{	m_Activities = value;  }
		}

		
		public override string DefaultName()
		{
			return "Map " + fNextSequenceNumber++;
		}

		/// <summary>
		/// Prefixes the base unique ID with "M"; a base ID of "17" would become "M17".
		/// </summary>
		public override string UniqueID()
		{
			return "M" + base.UniqueID();
		}

		/// <summary>
		/// Copies from y into x: base fields first, then the map columns; Path and the workflow
		/// settings of x keep their old values.
		/// </summary>
		public virtual void Copy(BP_Map x, BP_Map y)
		{
			base.Copy(x, y);
			
			x.AgentGUID = y.AgentGUID;
			x.Author = y.Author;
			x.AutomatedRate = y.AutomatedRate;
			x.ElderLastChanged = y.ElderLastChanged;
			x.ElderPath = y.ElderPath;
			x.Function = y.Function;
			x.HeadCount = y.HeadCount;
			x.LastChanged = y.LastChanged;
			x.MapGUID = y.MapGUID;
			x.MaterialsCost = y.MaterialsCost;
			x.MemFile = y.MemFile;
			x.MonthlyCost = y.MonthlyCost;
			x.PaperTouch = y.PaperTouch;
			x.Title = y.Title;
			x.ToBeTransactionRate = y.ToBeTransactionRate;
			x.TotalCost = y.TotalCost;
			x.TotalTime = y.TotalTime;
			x.TransactionRate = y.TransactionRate;
			x.Type = y.Type;
			x.Version = y.Version;
		}

		public override bool IsMoveable()
		{
			return true;
		}

		public override bool IsCopyable()
		{
			return true;
		}

		public override bool OnCheckIsDropDestination(BPObject theObject)
		{
			return false;
		}

		public override ArrayList OnGetVisualChildren(ArrayList itsChildren)
		{
			// When the tree hides activities, the caller's list comes back untouched; otherwise
			// non-null activities are appended to that same list, which is then returned.
			if ((Tree.VisibilityMask & BPTree.SHOW_ACTIVITIES) == 0)
				return itsChildren;

			foreach (BPObjects.AF.Collections.stringBP_ActivityEntry e in Activities)
			{
				DictionaryEntry entry = (DictionaryEntry)e;
				BP_Activity BP_Activity = (BP_Activity)entry.Value;
				if (BP_Activity != null)
					itsChildren.Add(BP_Activity);
			}

			return itsChildren;
		}

		[XmlIgnore()]
		public BP_Process ParentProcess
		{
			// Scans Tree.Processes in order and returns the first process whose MapID equals this
			// map's ID, or null if none does; every read repeats the scan.
			get
			{
				foreach (BPObjects.AF.Collections.stringBP_ProcessEntry e in Tree.Processes)
				{
					DictionaryEntry entry = (DictionaryEntry)e;
					BP_Process BP_Process = entry.Value as BP_Process;
					if(BP_Process.MapID == ID)
						return BP_Process;
				};
				return null;
			}
		}        

		// Only display if they follow file output option
		protected override bool getVisibleInTree()
		{
			if (Parent != null)
			{
				// Comparing GetType() for equality matches BP_Process itself only, not types
				// derived from it.
				Type t = Parent.GetType();

				if (t == typeof(BP_Process))
				{
					BP_Process itsParent = (BP_Process)Parent;
					// A process of Kind kProcItemMapSetMember that has a map hides that map in the tree.
					if (itsParent.MapID != null && itsParent.Kind == (short)BP_Process.ProcItemKind.kProcItemMapSetMember)
						return false;
				}
			}

			return base.getVisibleInTree();
		}

		public override object OnOpenRequest()
		{
			return base.OnOpenRequest ();
		}

		/// <summary>
		/// Builds a throwaway map only to reach the instance loader with the given tree; a null id
		/// reloads every map.
		/// </summary>
		public static bool PersistFromDatabase(BPTree tree, string id)
		{
			BP_Map map = new BP_Map(tree, "");
			return map.PersistFromDatabase(id);
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a '...' SQL literal: it's becomes
		/// it''s; null passes through as null.
		/// </summary>
		private static string QuoteSql(string value)
		{
			return value == null ? value : value.Replace("'", "''");
		}

		public override bool PersistFromDatabase(string id)
		{
			#region Connect and retrieve map table data -- BEGIN
			
			// A null id means reload every map; any other value reloads just that ID.
			bool fetchAll = (id == null);
			string firstFields = "*";
			string sql;

			if (fetchAll)
			{
				// The cache is emptied before the query runs, so if the query fails the tree keeps
				// only the rows added before the failure.
				Tree.Maps.Clear();
				sql = "SELECT " + firstFields + " FROM AM_Maps";
			}
			else
			{
				// The old cached entry is dropped first; if no row matches the ID, the map stays
				// out of the cache.
				Tree.Maps.Remove(id);
				sql = "SELECT " + firstFields + " FROM AM_Maps WHERE ID='" + QuoteSql(id) + "'";
			}

			ADODB.Recordset rs = new ADODB.RecordsetClass();
			try
			{
				// Opens with the tree's connection string and visits every row the query matches.
				rs.Open(sql, Tree.Settings.ConnectionString,
					ADODB.CursorTypeEnum.adOpenDynamic, ADODB.LockTypeEnum.adLockOptimistic, (int)ADODB.CommandTypeEnum.adCmdText);

				while (!rs.EOF)
				{
					// Each row yields a new map filled field by field; FunctionCode and Type are
					// converted to short.
					BP_Map newMap = new BP_Map(Tree, "");

					// non-normal fields -- no "/" signs -- do not create table fields
					newMap.ID = (string)rsField(rs, "ID");
					newMap.Name = (string)rsField(rs, "Name");
					newMap.AgentGUID = (string)rsField(rs, "AgentGUID");
					newMap.Author = (string)rsField(rs, "Author");
					newMap.AutomatedRate = (double)rsField(rs, "AutomatedRate");
					newMap.Description = (string)rsField(rs, "Description");
					newMap.ElderLastChanged = (DateTime)rsField(rs, "ElderLastChanged");
					newMap.ElderPath = (string)rsField(rs, "ElderPath");
					// Convert.ToInt16 throws OverflowException for a code outside short range, and
					// the catch below then ends the load.
					newMap.Function = System.Convert.ToInt16(rsField(rs, "FunctionCode"));
					newMap.HeadCount = (double)rsField(rs, "HeadCount");
					newMap.LastChanged = (DateTime)rsField(rs, "LastChanged");
					newMap.MapGUID =(string) rsField(rs, "MapGUID");
					newMap.MaterialsCost = (double)rsField(rs, "MaterialsCost");
					newMap.MonthlyCost = (double)rsField(rs, "MonthlyCost");
					newMap.PaperTouch = (double)rsField(rs, "PaperTouch");
					newMap.Path = (string)rsField(rs, "Path");
					newMap.Title = (string)rsField(rs, "Title");
					newMap.ToBeTransactionRate = (double)rsField(rs, "ToBeTransactionRate");
					newMap.TotalCost = (double)rsField(rs, "TotalCost");
					newMap.TotalTime = (double)rsField(rs, "TotalTime");
					newMap.TransactionRate = (double)rsField(rs, "TransactionRate");
					newMap.Type = System.Convert.ToInt16(rsField(rs, "Type"));

					// Maps loaded here get no parent; LoadMapsBelongingTo is what links a cached
					// map to its process.
					newMap.Parent = null;
					Tree.Maps.Add(newMap.ID, newMap);

					// Each cached activity is attached to the loaded map it belongs to.
					foreach (BPObjects.AF.Collections.stringBP_ActivityEntry e1 in Tree.Activities)
					{
						DictionaryEntry entry1 = (DictionaryEntry)e1;
						BP_Activity BP_Activity = (BP_Activity)entry1.Value;
						if (BP_Activity != null && BP_Activity.MapID == newMap.ID)
							newMap.Activities.Add(BP_Activity.ID,BP_Activity);
					}

					// Without this step the loop would read the same row forever.
					rs.MoveNext();
				}
				
			}
			catch (Exception x)
			{
				// Maps, and activities attached to them, that were added before the failing row
				// stay in the cache.
				ShowException(x);
				return false;
			}
			
			#endregion -- END

			return true;
		}


		public override BPTree.TreeIconIndex IconIndex()
		{
			// Any Type outside 0..2 falls through to the Error icon; for example Type 1 returns
			// ToBeMap and Type 5 returns Error.
			BPTree.TreeIconIndex index = BPTree.TreeIconIndex.Error;
		
			switch (Type)
			{
				case (int)BP_Map.Disposition.AsIs:		return BPTree.TreeIconIndex.AsisMap;
				case (int)BP_Map.Disposition.ToBe:		return BPTree.TreeIconIndex.ToBeMap;
				case (int)BP_Map.Disposition.Automated: return BPTree.TreeIconIndex.AutomatedMap;
			}

			return index;
		}

		public enum DeleteOptions { kCacheOnly, kCacheAndDatabase };

		// See virtual method in base class
		public override bool DeleteFromStore()
		{
			// Removes only the AM_Maps row, on a connection of its own; Delete is the method that
			// handles the cached object and its links.
			ADODB.Connection conn = new ADODB.ConnectionClass();
			conn.ConnectionString = Tree.Settings.ConnectionString;

			string sqlDeleteMap = "DELETE FROM AM_Maps WHERE ID='" + QuoteSql(ID) + "'";

			try
			{
				object oRecordsAffected = null;
				conn.Open( conn.ConnectionString, null, null, 0);
				// A delete that matches no row still ends in the return of true.
				ADODB.Recordset oRs = conn.Execute(sqlDeleteMap,	out oRecordsAffected, (int)ADODB.CommandTypeEnum.adCmdText);
				conn.Close();
			}
			catch(Exception x)
			{
				ShowException(x);
				return false;
			}
			
			return true;
		}

		public override bool Delete()
		{
			// Parent is cast to BP_Process, so a parent of any other type throws
			// InvalidCastException here.
			if (Parent != null)
			{
				BP_Process proc = (BP_Process)Parent;
				proc.Maps.Remove(this.ID);
				
			}
			
			
			// Empties this map's own activity list before the base deletion runs.
			Activities.Clear();
			return base.Delete();
		}

		public override bool Move(BPObject FromParentObject, BPObject ToParentObject)
		{
			// The base check runs first; only when it succeeds is the map moved between the two
			// parents' Children and all three objects marked Changed.
			if (!base.Move(FromParentObject, ToParentObject))
				return false;

			FromParentObject.Children.Remove(this.ID);
			ToParentObject.Children.Add(this.ID, this);
			this.Parent = ToParentObject;

			FromParentObject.Changed = true;
			ToParentObject.Changed = true;
			this.Changed = true;

			return true;
		}
		
		
		#region workflow settings functions -- BEGIN

		/// <summary>
		/// Sets one workflow setting from the reader's current Value. Names match case-sensitively,
		/// and any unknown name, the root element's included, does nothing.
		/// </summary>
		private void ParseName( string elementName, System.Xml.XmlTextReader reader,  BP_Map theMap )
		{
			switch( elementName )
			{
				case "AMWorkflowName":
					theMap.AMWorkflowName	= reader.Value;
					break;
				
				case "AMApplicationName":
					theMap.AMApplicationName	= reader.Value;
					break;
				
				case "AMMenuPageURL":
					theMap.AMMenuPageUrl		= reader.Value;
					break;
				
				case "AMRootWebDir":
					theMap.AMRootWebDir		= reader.Value;
					break;
				
				case "AMRoutingType":
					theMap.AMRoutingType		= reader.Value;
					break;
					
				case "SessionTimeout":
					// Convert.ToInt32 throws FormatException for text such as "abc" or an empty
					// value; ReadXMLSettings catches it and returns false.
					theMap.SessionTimeout		= Convert.ToInt32 (reader.Value);
					break;
					
				case "PreRetractScript":
					theMap.PreRetractScript	= reader.Value;
					break;

				case "PostRetractScript":
					theMap.PostRetractScript	= reader.Value;
					break;
				
				case "RetractFiles":
					theMap.RetractFiles		= reader.Value;
					break;
				
				case "IsRetractable":
					// Convert.ToBoolean accepts "true" or "false" in any letter case; "1" throws
					// FormatException.
					theMap.IsRetractable		= Convert.ToBoolean (reader.Value);
					break;
			}
		}

		/// <summary>
		/// Parses theXML as document text, not as a file name or URL, and applies every element it
		/// meets, at any depth, to theMap. It returns false on the first parse or conversion error,
		/// and the settings read before that error stay set.
		/// </summary>
		public static bool ReadXMLSettings( string theXML, BP_Map theMap )
		{
			try
			{
				System.Xml.XmlParserContext parserWorkFlowSettingsContext = new System.Xml.XmlParserContext( null, null, null, System.Xml.XmlSpace.None );
				System.Xml.XmlTextReader	workFlowSettingsReader			 = new System.Xml.XmlTextReader( theXML, System.Xml.XmlNodeType.Document, parserWorkFlowSettingsContext );

				if( workFlowSettingsReader != null )
				{
					// A null resolver stops the reader from fetching external resources that the
					// XML refers to, such as a DTD.
					workFlowSettingsReader.XmlResolver = null;

					while( workFlowSettingsReader.Read( ) )
					{
						if( workFlowSettingsReader.NodeType == System.Xml.XmlNodeType.Element )
						{
							string xmlElement	=  workFlowSettingsReader.Name;
							// Steps to the element's text node; an empty element gives ParseName
							// an empty value.
							if( !workFlowSettingsReader.IsEmptyElement )
								workFlowSettingsReader.Read( );
							theMap.ParseName( xmlElement, workFlowSettingsReader, theMap );
						}
					}
					
					workFlowSettingsReader.Close( );
	
				}
			}
			catch
			{
				return false;
			}
			
			return true;
		}

		#endregion -- END -- workflow setting functions


		/// <summary>
		/// Links the cached map whose ID equals the process's MapID to that process. Each cached
		/// activity with that MapID gets the map as its parent and joins the map's list unless its
		/// ID is already there. Returns false when MapID is null or the tree caches no maps.
		/// </summary>
		public static bool LoadMapsBelongingTo(BP_Process itsProcess)
		{
			bool loaded = false;

			if (itsProcess.MapID != null)
			{
				foreach (BPObjects.AF.Collections.stringBP_MapEntry e in itsProcess.Tree.Maps)
				{
					DictionaryEntry entry = (DictionaryEntry)e;
					BP_Map map = (BP_Map)entry.Value;
					if (map != null && map.ID == itsProcess.MapID)
					{
						map.Parent = itsProcess;
						itsProcess.Maps.Add(map.ID, map);

						foreach (BPObjects.AF.Collections.stringBP_ActivityEntry e1 in itsProcess.Tree.Activities)
						{
							DictionaryEntry entry1 = (DictionaryEntry)e1;
							BP_Activity activity = (BP_Activity)entry1.Value;
							if (activity != null && activity.MapID == map.ID)
							{
								activity.Parent = map;
								// An ID already present in the list is not added again, so a
								// repeated call does not duplicate activities.
								if (map.Activities[activity.ID] == null)
									map.Activities.Add(activity.ID, activity);
							}
						}
					}
					loaded = true;
				}
			}

			return loaded;
		}

		protected bool LoadFromDatabase(BP_Process itsProcess)
		{
		
			#region Connect and retrieve map table data

			// These are the same 22 columns that PersistToDatabase writes; a new column must be
			// added here, in both loaders' field copies and in PersistToDatabase.
			string firstFields = "ID,Name,AgentGUID,Author,AutomatedRate,Description,ElderLastChanged,ElderPath,FunctionCode,HeadCount,LastChanged,MapGUID,MaterialsCost,MonthlyCost,PaperTouch,Path,Title,ToBeTransactionRate,TotalCost,TotalTime,TransactionRate,Type";
			// Selects only the process's own map, with QuoteSql escaping the MapID inside the
			// quotes.
			string sql = "SELECT " + firstFields + " FROM AM_Maps WHERE ID='" + QuoteSql(itsProcess.MapID) + "'";

			ADODB.Recordset rs = new ADODB.RecordsetClass();
			try
			{
				rs.Open(sql, itsProcess.Tree.Settings.ConnectionString,
					ADODB.CursorTypeEnum.adOpenDynamic, ADODB.LockTypeEnum.adLockOptimistic, (int)ADODB.CommandTypeEnum.adCmdText);

				while (!rs.EOF)
				{
					// The ID passed here is overwritten by the row's ID field just below.
					BP_Map newMap = new BP_Map(itsProcess.Tree, itsProcess.MapID);

					// non-normal fields -- no "/" signs -- do not create table fields
					newMap.ID = (string)rsField(rs, "ID");
					newMap.Name = (string)rsField(rs, "Name");
					newMap.AgentGUID = (string)rsField(rs, "AgentGUID");
					newMap.Author = (string)rsField(rs, "Author");
					newMap.AutomatedRate = (double)rsField(rs, "AutomatedRate");
					newMap.Description = (string)rsField(rs, "Description");
					newMap.ElderLastChanged = (DateTime)rsField(rs, "ElderLastChanged");
					newMap.ElderPath = (string)rsField(rs, "ElderPath");
					newMap.Function = System.Convert.ToInt16( rsField(rs, "FunctionCode") );
					newMap.HeadCount = (double)rsField(rs, "HeadCount");
					newMap.LastChanged = (DateTime)rsField(rs, "LastChanged");
					newMap.MapGUID = (string)rsField(rs, "MapGUID");
					newMap.MaterialsCost = (double)rsField(rs, "MaterialsCost");
					newMap.MonthlyCost = (double)rsField(rs, "MonthlyCost");
					newMap.PaperTouch = (double)rsField(rs, "PaperTouch");
					newMap.Path = (string)rsField(rs, "Path");
					newMap.Title = (string)rsField(rs, "Title");
					newMap.ToBeTransactionRate = (double)rsField(rs, "ToBeTransactionRate");
					newMap.TotalCost = (double)rsField(rs, "TotalCost");
					newMap.TotalTime = (double)rsField(rs, "TotalTime");
					newMap.TransactionRate = (double)rsField(rs, "TransactionRate");
					newMap.Type = System.Convert.ToInt16( rsField(rs, "Type") );

					// Unlike the full reload, maps loaded here are parented to the process and go
					// into its Maps, not into Tree.Maps.
					newMap.Parent = itsProcess;
					itsProcess.Maps.Add(newMap.ID, newMap);

					rs.MoveNext();
				}
				
			}
			catch (Exception x)
			{
				ShowException(x);
				return false;
			}
			
			#endregion

			// Attaches each cached activity to the map loaded for the process that it belongs
			// to, as the full reload does.
			foreach (BPObjects.AF.Collections.stringBP_MapEntry e in itsProcess.Maps)
			{
				DictionaryEntry entry = (DictionaryEntry)e;
				BP_Map BP_Map = (BP_Map)entry.Value;
				if (BP_Map != null)
				{
					foreach (BPObjects.AF.Collections.stringBP_ActivityEntry e1 in Tree.Activities)
					{
						DictionaryEntry entry1 = (DictionaryEntry)e1;
						BP_Activity BP_Activity = (BP_Activity)entry1.Value;
						if (BP_Activity != null && BP_Activity.MapID == BP_Map.ID && BP_Map.Activities[BP_Activity.ID] == null)
							BP_Map.Activities.Add(BP_Activity.ID, BP_Activity);
					}
				}
			};
			return true;
		}

		public override bool PersistToDatabase()
		{
			#region Set fields array lists
			
			// f and v are parallel lists: v[i] is the value for column f[i], so entries must be
			// added in pairs and in the same order.
			System.Collections.ArrayList f = new ArrayList();
			System.Collections.ArrayList v = new ArrayList();

			f.Add("ID");					v.Add(ID);
			f.Add("Name");					v.Add(Name);
			f.Add("AgentGUID");		 		v.Add(AgentGUID);
			f.Add("Author");				v.Add(Author);
			f.Add("AutomatedRate");			v.Add(AutomatedRate);
			f.Add("Description");			v.Add(Description);
			f.Add("ElderLastChanged");		v.Add(ElderLastChanged);
			f.Add("ElderPath");				v.Add(ElderPath);
			f.Add("FunctionCode");			v.Add(Function);
			f.Add("HeadCount");				v.Add(HeadCount);
			f.Add("LastChanged");			v.Add(LastChanged);
			f.Add("MapGUID");				v.Add(MapGUID);
			f.Add("MaterialsCost");			v.Add(MaterialsCost);
			f.Add("MonthlyCost");			v.Add(MonthlyCost);
			f.Add("PaperTouch");			v.Add(PaperTouch);
			f.Add("Path");					v.Add(Path);
			f.Add("Title");					v.Add(Title);
			f.Add("ToBeTransactionRate");	v.Add(ToBeTransactionRate);
			f.Add("TotalCost");				v.Add(TotalCost);
			f.Add("TotalTime");				v.Add(TotalTime);
			f.Add("TransactionRate");		v.Add(TransactionRate);
			f.Add("Type");					v.Add(Type);

			#endregion - Set fields array lists
			
			// Builds an update of the AM_Maps row keyed by ID from those pairs; the workflow
			// settings are not among them.
			string sqlUpdateMap = GenerateUpdateSQL("AM_Maps", "ID", ID, f, v);
			ExecuteSQL(sqlUpdateMap);

		// Persist child object tables to cache or database
			base.PersistToDatabase();
					
			return true;
		}

	}
}
