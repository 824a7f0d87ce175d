/*
 * Holds settings objects stored in a process-model tree and the tree's exception type.
 * ExtensionSettings registers itself in the BPMN tree's BPMN_Settings under its ID when collected
 * and removes that ID when uncollected. BPTreeSettings keeps tree-wide options in its own fields,
 * while TreeID and StorageModel read and write through the owning tree. BPTreeException builds an
 * error status from a message and a fixed identifier.
 */
using System;
using System.ComponentModel;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
	public class ExtensionSettings : BPObjects.BPMN.BPD_Base
	{
		private bool rooted=false;
		public ExtensionSettings(BPTree itsTree)
		{
			Tree=itsTree;
		}
		public ExtensionSettings()
		{
		}
		[Browsable(false)]
			public bool Rooted
		{
			get{return rooted;}
			set{rooted=value;}
		}
		public override void OnCollect()
		{
			// Adds only when nothing is found under ID, so collecting again with the same ID
			// leaves the first entry in place; the as-cast yields null if Tree is not a BPMNTree,
			// and the access then throws NullReferenceException.
			if((Tree as BPObjects.BPMN.BPMNTree).BPMN_Settings[ID]==null)
				(Tree as BPObjects.BPMN.BPMNTree).BPMN_Settings.Add(ID,this);
			base.OnCollect ();
		}
		/// <summary>
		/// Removes whatever entry is stored under ID, even one added by another object with the
		/// same ID.
		/// </summary>
		public override void OnUnCollect()
		{
			(Tree as BPObjects.BPMN.BPMNTree).BPMN_Settings.Remove(ID);
		}
		public override BPTree.TreeIconIndex IconIndex()
		{
			return BPTree.TreeIconIndex.Property;
		}
		public override void SetParentEx(BPObject itsParent)
		{
			base.SetParentEx (itsParent);
		}
	}

	public class BPTreeSettings : LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base
	{
		/// <summary>
		/// Copies y's values into x; both must be BPTreeSettings, since a failed as-cast gives null
		/// and the access throws NullReferenceException. Copying TreeID writes y's tree identifier
		/// into x's tree.
		/// </summary>
		public override void Copy(BPObject x, BPObject y)
		{
			base.Copy (x, y);

			(x as BPTreeSettings).ConnectionString =(y as BPTreeSettings).ConnectionString;
			(x as BPTreeSettings).TimeOfExport =(y as BPTreeSettings).TimeOfExport;
			(x as BPTreeSettings).DatabaseEnabled =(y as BPTreeSettings).DatabaseEnabled;
			(x as BPTreeSettings).BackupGenerations =(y as BPTreeSettings).BackupGenerations;
			(x as BPTreeSettings).VisibilityMask =(y as BPTreeSettings).VisibilityMask;
			(x as BPTreeSettings).PersistenceOptions=(y as BPTreeSettings).PersistenceOptions;
			(x as BPTreeSettings).TreeID=(y as BPTreeSettings).TreeID;
		}

		/// <summary>
		/// persistenceOptions has no initializer, so it starts as XmlOnly, the first member.
		/// </summary>
		public enum LoadingOptions{XmlOnly,OneShotReadDB,AlwaysReadDB,ReadAndWriteDB};

		private string fConnectionString=null;
		/// <summary>
		/// -1 has all 64 bits set, so every flag in the mask starts on.
		/// </summary>
		private long visibilitymask= -1;
		private int fBackupGenerations=5;
		private LoadingOptions persistenceOptions;
		protected LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_MetricsSettings fMetricsSettings=null;

		public BPTreeSettings(BPTree itsTree)
		{
			Tree=itsTree;
		}
		public BPTreeSettings()
		{
		}


		private void LoadPreferenceSettings()
		{
		}
		public override BPTree.TreeIconIndex IconIndex()
		{
			return (BPTree.TreeIconIndex.Property);
		}
		[Browsable(false)]
			public DateTime TimeOfExport
		{
			// Returns the current UTC time on every read and discards assigned values, so the
			// property never holds a stored time.
			get{ return DateTime.UtcNow;}
			set{}
		}

		[Browsable(false), ReadOnly(true)]
			public string TreeID
		{
			// Gives an empty string when the settings have no tree; the setter does nothing in
			// that case.
			get{ if(Tree!=null) return Tree.Identifier;else return ""; }
			set{ if(Tree!=null) Tree.Identifier=value;}
		}
        
		[Category("Process model settings"), Description("Bit mask controlling what objects are shown in the Navigator view"), Browsable(false)]
			public long VisibilityMask
		{
			get{return visibilitymask;}
			set{visibilitymask=value;}
		}
        
		[Category("Process model settings"), Description("Defines the number of backup generations kept. Zero disables backup")]
			public int BackupGenerations
		{
			get{return fBackupGenerations;}
			set{fBackupGenerations=value;}		
		}

		[Category("Process model settings"), Description("How the process model data is archived (to an Xml file or to a database)"), Browsable(false), System.Xml.Serialization.XmlIgnore]
			public ModelPersistence StorageModel
		{
			// Goes through Tree.ProcessModel, so it needs an owning tree.
			get{return Tree.ProcessModel.Storage;}
			set{Tree.ProcessModel.Storage=value;}		
		}
        
		[Category("Process model settings"), Description("Metrics engine settings"), Browsable(false), System.Xml.Serialization.XmlIgnore]
			public LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_MetricsSettings Metrics
		{
			get{return fMetricsSettings;}
			set{fMetricsSettings=value;}		
		}

		[Category("Process model settings"), Description("Database connection string"), Browsable(false)]
			public string ConnectionString
		{
			get{return fConnectionString;}
			set{fConnectionString=value;}		
		}
        
		[Category("Process model settings"), Description("How the model is persisted. Note: Database options not applicable to BPMN objects, but can be used with ActiveFlow objects"), Browsable(false)]
			public LoadingOptions PersistenceOptions
		{
			get{return persistenceOptions;}
			set{persistenceOptions=value;}		
		}


		private bool fDatabaseEnabled=false;
		[Browsable(false)]
			public bool DatabaseEnabled
		{
			get{return fDatabaseEnabled;}
			set{fDatabaseEnabled=value;}
		}
        
        
		/// <summary>
		/// Re-exposes the base members with Browsable(false) so they are hidden from the property
		/// grid.
		/// </summary>
		[Browsable(false)]
			public string CanonicalName
		{
			get { return base.CanonicalName;}
		}
		[Browsable(false)]
			public string[] Categories
		{
			get { return base.Categories;}
			set { base.Categories=value;}
		}
		[Browsable(false)]
			public string ID 
		{
			get { return base.ID; }	
			set { base.ID=value; } 
		}
		[Browsable(false)]
			public string ParentID 
		{
			get { return base.ParentID; }	
			set { base.ParentID=value; } 
		}
	}

	public class BPTreeException : Runtime.CoreException
	{
		/// <summary>
		/// Both message constructors wrap the text in an Error-severity status with code 0 and the
		/// fixed BPTreeID, with or without an inner exception.
		/// </summary>
		public BPTreeException(string message) : this(new Runtime.Status(Runtime.StatusSeverities.Error,BPTreeID,0,message,null)) {}

		public BPTreeException(string message, Exception exception) : this(new Runtime.Status(Runtime.StatusSeverities.Error,BPTreeID,0,message,exception)) {}

		public BPTreeException(Runtime.IStatus status) : base(status) {}

		private BPObject fErrorObject=null;
		public BPObject BPObject{get {return fErrorObject;}}
		private const string BPTreeID = "LANRITEC.Core.Resources.ProcessModel";
	}
}
