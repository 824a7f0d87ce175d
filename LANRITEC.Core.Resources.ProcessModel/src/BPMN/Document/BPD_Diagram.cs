/*
 * Holds the root diagram of a BPMN model, which stores document metadata (version, author,
 * language, dates, expression and query languages, private settings) and lists of pools and
 * processes. Both constructors call XBPD_Diagram, which creates the lists, stamps the creation
 * time in UTC and sets language "en-us" and version "1". IncrementRevision treats Version as
 * "major.minor" and bumps the minor part. Collecting registers the diagram by ID in the tree's
 * BPMN_Diagrams table. Opening it passes it to the tree's ODController, and CreatePool builds
 * pools that are attached to the diagram.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design; 
using System.Xml.Serialization;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document
{

	/// 
	/// Summary description for BPD_Diagram.
	/// 
     [Serializable]
	public class BPD_Diagram : BPD_Base
	{

        /// <summary>
        /// Shared by all diagrams for default naming and never reset here.
        /// </summary>
        static int fNextSequenceNumber = 1;
		string			fVersion ; 
		string			fAuthor ;
		string			fLanguage ;
		DateTime		fCreationDate ;
		DateTime		fModificationDate ;
		string			fExpressionLanguage ;
		string			fQueryLanguage ;
        /// <summary>
        /// MainPool treats element 0 of this list as the main pool.
        /// </summary>
        protected ArrayList			fPools ;
		ArrayList		fProcesses;

		/// <summary>
		/// Not marked XmlIgnore, so it is serialized, but Browsable(false) hides it from the
		/// property grid.
		/// </summary>
		string			fDocumentSettings ;

        public override void Accept(BP_BaseVisitor visitor)
        {
            this.Accept<BPD_Diagram>(this, visitor);
        }

        #region Document properties
		[Description("Version number"),Category("BPMN Diagram")]
		public string Version
		{
			get { return fVersion; }
			set { fVersion = value; }
		}

		[Description("Author's name"), Category("BPMN Diagram")]
		public string Author
		{
			get 
			{ 
					// Only an empty string is replaced by the current user name, and only on first
					// read; a null author, which is the field's initial value, is returned as
					// null.
					if(fAuthor == "")
						fAuthor = Environment.UserName;
					return fAuthor ; 
			}
			set { fAuthor = value; }
		}

		[Description("Language ID of the diagram"), Category("BPMN Diagram")]
		public string Language
		{
			get { return fLanguage; }
			set { fLanguage = value; }
		}

		[Description("Creation date time of diagram"), Category("BPMN Diagram")]
		public DateTime CreationDate
		{
			get { return fCreationDate; }
			set { fCreationDate = value; }
		}

		[Description("Modification date of diagram"), Category("BPMN Diagram")]
		public DateTime ModificationDate
		{
			get { return fModificationDate; }
			set { fModificationDate = value; }
		}


		[Description("Expression language of the diagram"), Category("BPMN Diagram")]
		public string ExpressionLanguage
		{
			get { return fExpressionLanguage; }
			set { fExpressionLanguage = value; }
		}
		[Description("Query language of the diagram"), Category("BPMN Diagram")]
		public string QueryLanguage
		{
			get { return fQueryLanguage; }
			set { fQueryLanguage = value; }
		}

		/// <summary>
		/// Pools and Processes are XmlIgnore, so XML serialization does not write these lists.
		/// </summary>
		[Description("Pools list"), Category("BPMN Diagram"),XmlIgnore]
		public ArrayList Pools
		{
			get { return fPools; }
			set { fPools = value; } 
		}

		[Description("Processes list"), Category("BPMN Diagram"),XmlIgnore]
		public ArrayList Processes
		{
			get  {  return fProcesses; }
			set  {  fProcesses = value; } 
		}

        [Browsable(false),XmlIgnore]
        public BPD_Pool MainPool
        {
            // Throws if the list is empty, and returns null if the first element is not a
            // BPD_Pool.
            get { return fPools[0] as BPD_Pool;}
        }

		[Description("Private document settings"), Category("BPMN Diagram") ,Browsable(false)]
		public string DocumentSettings
		{
			get { return fDocumentSettings; }
			set { fDocumentSettings = value; }
		}
        #endregion

        #region Base class overrides
        bool frozen = false;
		public BPD_Diagram(BPTree itsTree, string itsID)
		{
			// Tree and ID are set before defaults are applied; the parameterless constructor
			// applies only the defaults.
			Tree = itsTree;
			ID = itsID;
   		XBPD_Diagram();
 		}
        void XBPD_Diagram()
        {
            fPools= new ArrayList();
            Processes= new ArrayList();

			// The creation time is UTC, while ModificationDate keeps whatever value it is given.
			fCreationDate = DateTime.UtcNow;
			Language = "en-us";
			Version = "1";
        }
        #endregion
      public override System.Type[] AllowableParentTypes()
      {
         // The only allowed parent type is a measure point.
         Type[] acceptableParents = { typeof(BPD_MeasurePoint) };
         return (Type[])acceptableParents;
      }
		/// 
		///  Collecting
		///

		public override string UniqueID()
		{
			// Prefixes the base unique ID with "di".
			return "di" + base.UniqueID();
		}

		public override bool IsMoveable()
		{
			return false ; //never!
		}

		public override bool IsCopyable()
		{
			return false; //you cannot copy a diagram from the tree delegate
		}

		public override void OnCollect()
		{
            // Registers only when the ID is absent, so a repeated collect keeps the first entry.
            if ((Tree as BPMNTree).BPMN_Diagrams[ID] == null ) (Tree as BPMNTree).BPMN_Diagrams.Add(ID , this);
		}

		public override void OnUnCollect()
		{
            (Tree as BPMNTree).BPMN_Diagrams.Remove(ID);
		}

		public override bool OnCheckIsDropDestination(BPObject theObject)
		{
			return false; //nothing can be dropped on a diagram.
		}

		public override bool Move(BPObject FromParentObject, BPObject ToParentObject)
		{           
			 return base.Move(FromParentObject,ToParentObject);
		}

		public override LANRITEC.Core.Resources.ProcessModel.BPObjects.BPTree.TreeIconIndex IconIndex() 
		{
			return BPTree.TreeIconIndex.Diagram;
		}

		public BPD_Diagram()
		{
      XBPD_Diagram();
   	}

    /// <summary>
    /// Bumps the minor part of a "major.minor" version. Examples: "1" becomes "1.0" and then "1.1";
    /// "2.9" becomes "2.10"; "1.2.3" becomes "1.3", because parts after the second are dropped. Any
    /// exception, such as a non-numeric part or a null Version, is caught and ignored.
    /// </summary>
    public void IncrementRevision()
    {
      int     Major = 0;
      int     Minor = 0;

      try 
      {
        // Appends ".0" when there is no dot or the dot is the first character.
        if(Version.IndexOf('.') < 1)
          Version += ".0";

        string[] split = Version.Split('.');
        Major = Int32.Parse(split[0]);
        Minor = Int32.Parse(split[1]);

        Minor++;

        string Temp = Major + "." + Minor;

        Version = Temp;
      }
      catch(Exception Ex)
      {
     }
    }

    #region Pool creation helper

		/// <summary>
		/// Builds a pool named itsName, or its default name when itsName is empty. The pool's Tree
		/// is set before its UniqueID is taken, and the pool is attached under this diagram while
		/// ParentID records itsOwner. It is not added to the Pools list here.
		/// </summary>
		public BPD_Pool CreatePool(string itsName, string itsOwner , BPD_Pool.PoolType itsPoolType)
		{
			BPD_Pool newPool = new BPD_Pool();

			if(itsName!="" )
				newPool.Name = itsName;
         else 
            newPool.Name = newPool.DefaultName();

			newPool.Tree = (Tree as BPMNTree);
			newPool.ID = newPool.UniqueID();
			newPool.ParentID = itsOwner;
			newPool.Participant = new BPD_Participant();
            newPool.SetParentEx(this);

			return newPool;
		}

    #endregion


    /// <summary>
    /// Freeze and UnFreeze only set the flag that IsFrozen reports; nothing else in this class
    /// reads it.
    /// </summary>
    public void Freeze()
    {
      frozen = true;
    }

    public void UnFreeze()
    {
      frozen = false;
    }

    public bool IsFrozen()
    {
      return frozen;
    }

      /// <summary>
      /// Returns the values of the Children dictionary, in that dictionary's enumeration order.
      /// </summary>
      public override ArrayList GetTargetList()
      {
          ArrayList targetList = new ArrayList();
         
          foreach (DictionaryEntry e in Children)
          {
              targetList.Add(e.Value);
          }
          return targetList;
      }



    #region BaseClass Overrides
    public override string DefaultName()
    {
      String defName = ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.Diagram");
      return(defName + " " + fNextSequenceNumber++);
    }

    public override string DuplicatedLabel(BPObject potentialParent)
    {
      // Duplicate labels are the name prefixed with "~", whatever the potential parent is.
      return "~" + Name;
    }

		/// 
		/// Serialize in stuff that doesn't get serialized in its part.
		/// 
		public override void OnDeSerialize(BPTree theModel)
		{
		}

    #endregion

        #region Deprecated methods


        //
        // utilize a copy constructor instead
        //
        public virtual void Copy(BPD_Diagram x, BPD_Diagram y)
        {
            // Copies metadata from y into x; pools, processes and DocumentSettings are not copied.
            // Reading y.Author may fill y's author with the user name.
            base.Copy(x, y);
            x.Author = y.Author;
            x.ModificationDate = y.ModificationDate;
            x.Language = y.Language;
            x.QueryLanguage = y.QueryLanguage;
            x.CreationDate = y.CreationDate;
            x.ExpressionLanguage = y.ExpressionLanguage;
            x.Version = y.Version;
        }

        #endregion

        protected override Color getRenderColor()
        {
            return Color.Black;
        }

        protected override string getRenderName()
        {
            return base.getRenderName();
        }

        #region OnOpenRequest Helpers

        public override object OnOpenRequest()
        {
            // Asks the controller, when one exists, to edit this diagram, and returns the
            // controller, which may be null.
            if ((Tree as BPMNTree).ODController != null)
                (Tree as BPMNTree).ODController.OnEditDiagram(this);
            return ((Tree as BPMNTree).ODController);
        }

        #endregion

	}
}
