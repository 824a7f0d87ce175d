using System;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;
using ADODB;
using System.Drawing;
using System.ComponentModel;
using System.Data.OleDb;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
	/// <summary>
	/// Provides the basic services for all objects in a BPTree instance.
	/// </summary>

	[Serializable,XmlInclude(typeof(BPTreeSerializer)),XmlInclude(typeof(BPTreeSettings)),XmlInclude(typeof(BP_Section)),XmlInclude(typeof(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Map)),XmlInclude(typeof(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Process)),XmlInclude(typeof(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Category)),XmlInclude(typeof(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Workflow)),XmlInclude(typeof(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Department)),XmlInclude(typeof(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Activity)),XmlInclude(typeof(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Role)),XmlInclude(typeof(LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_WorkflowProcess)),
	DefaultProperty("Name"),
	] 
  
  public abstract class BPObject : LANRITEC.Core.Runtime.IAdaptable, LANRITEC.Core.Runtime.Properties.ISessionPropertiesHolder, LANRITEC.Core.Runtime.Properties.IPersistentPropertiesHolder
	{
		/// <summary>
		/// Created only by SetSessionProperty on the first non-null value, so an object that never
		/// stores a session value carries no holder.
		/// </summary>
		LANRITEC.Core.Runtime.Properties.SessionPropertiesHolder sessionProperties = null;

		/// <summary>
		/// Gets and sets a runtime property by name
		/// </summary>
		/// <param name="propertyName">The property's name</param>
		/// <returns>The value of the property, or null if the property wasn't found</returns>
		public object GetSessionProperty(string propertyName)
		{
			// With no holder nothing was ever stored, so every name reads as null.
			if (sessionProperties == null)
				return null;

			return sessionProperties.GetSessionProperty(propertyName);
		}

		/// <summary>
		/// Gets and sets a runtime property by name
		/// </summary>
		/// <param name="propertyName">The property's name</param>
		/// <param name="value">The value to assign to the property</param>
		public void SetSessionProperty(string propertyName, object value)
		{
			if (sessionProperties == null)
			{
				// Storing null before any holder exists does nothing, so clearing an unset
				// property never allocates a holder.
				if (value == null)
					return;

				sessionProperties = new LANRITEC.Core.Runtime.Properties.SessionPropertiesHolder();
			}

			sessionProperties.SetSessionProperty(propertyName, value);
		}


		#region Persistent Properties

		/// <summary>
		/// Scans every property in the tree. A match needs both this object's ID as owner and the
		/// exact name, and the first match wins. Returns null when the tree is not a BPMNTree or
		/// holds no properties.
		/// </summary>
		LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property GetBPDProperty(string propertyName)
		{
			var bpdPropertyCollection = ((Tree as BPMN.BPMNTree)?.BPMN_Properties);
			if (bpdPropertyCollection == null || 
				(bpdPropertyCollection.Count == 0))
			{
				return null;
			}

			string id = this.ID;
			foreach(var p in bpdPropertyCollection)
			{
				var bpdProperty = p.Value;
				if ((bpdProperty.ParentID == id) && (bpdProperty.Name == propertyName))
				{
					return bpdProperty;
				}
			}

			return null;
		}

		/// <summary>
		/// Gets the collection of persistent properties as an n<see cref="System.Collections.Hashtable"/>
		/// </summary>
		/// <returns><see cref="System.Collections.Hashtable"/></returns>
		public virtual System.Collections.Hashtable GetPersistentPropertiesTable()
		{
			return null;
		}

		/// <summary>
		/// Shared empty result, so callers always get a non-null array and no array is allocated
		/// when nothing matches.
		/// </summary>
		static readonly string[] EmptyStrings = new string[] {};

		/// <summary>
		/// Gets the names of the persistent properties.
		/// </summary>
		/// <returns>An array of the names of the persistent properties in this object.</returns>
		[System.ComponentModel.Browsable(false)]
		public virtual string[] PersistentPropertyNames
		{
			get
			{
				// Names come from the tree-wide property collection, filtered by this object's ID.
				// An object outside a BPMNTree reports no names.
				var bpdPropertyCollection = ((Tree as BPMN.BPMNTree)?.BPMN_Properties);
				if (bpdPropertyCollection == null || 
					(bpdPropertyCollection.Count == 0))
				{
					return EmptyStrings;
				}

				string id = this.ID;
				var names = new List<string>();
				foreach(var p in bpdPropertyCollection)
				{
					var bpdProperty = p.Value;
					if (bpdProperty.ParentID == id)
					{
						names.Add(bpdProperty.Name);
					}
				}

				if (names.Count > 0)
				{
					return names.ToArray();
				}

				return EmptyStrings;				
			}
		}
		/// <summary>
		/// Gets a persistent property of type <see cref="System.Byte[]"/>.
		/// </summary>
		/// <param name="propertyName">The name of the property to retrieve.</param>
		/// <param name="defaultValue">The default value of the property if there isn't a value available.</param>
		/// <returns>The value of the property.</returns>
		public virtual byte[] GetPersistentProperty(string propertyName, byte[] defaultValue)
		{
			object o = this.GetPersistentProperty(propertyName);

			// The default is returned both when the property is missing and when it holds another
			// type. For example, a stored string "1.5" read through the double overload yields the
			// default, not 1.5.
			if (o is Byte[])
				return (byte[]) o;
			
			return defaultValue;
		}

		/// <summary>
		/// Gets a persistent property of type <see cref="System.Double"/>.
		/// </summary>
		/// <param name="propertyName">The name of the property to retrieve.</param>
		/// <param name="defaultValue">The default value of the property if there isn't a value available.</param>
		/// <returns>The value of the property.</returns>
		public virtual double GetPersistentProperty(string propertyName, double defaultValue)
		{
			object o = this.GetPersistentProperty(propertyName);

			if (o is double)
				return (double) o;
			
			return defaultValue;
		}

		/// <summary>
		/// Gets a persistent property of type <see cref="System.Boolean"/>.
		/// </summary>
		/// <param name="propertyName">The name of the property to retrieve.</param>
		/// <param name="defaultValue">The default value of the property if there isn't a value available.</param>
		/// <returns>The value of the property.</returns>
		public virtual bool GetPersistentProperty(string propertyName, bool defaultValue)
		{
			object o = this.GetPersistentProperty(propertyName);

			if (o is bool)
				return (bool) o;
			
			return defaultValue;
		}
		/// <summary>
		/// Gets a persistent property of type <see cref="System.String"/>.
		/// </summary>
		/// <param name="propertyName">The name of the property to retrieve.</param>
		/// <param name="defaultValue">The default value of the property if there isn't a value available.</param>
		/// <returns>The value of the property.</returns>
		public virtual string GetPersistentProperty(string propertyName, string defaultValue)
		{
			object o = this.GetPersistentProperty(propertyName);

			if (o is string)
				return (string) o;
			
			return defaultValue;
		}

		/// <summary>
		/// Gets a persistent property
		/// </summary>
		/// <param name="propertyName">The property's name</param>
		/// <returns>The property's value or null if the property wasn't found</returns>
		public virtual object GetPersistentProperty(string propertyName)
		{
			LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property bpdProperty = GetBPDProperty(propertyName);
			return (bpdProperty != null) ? bpdProperty.Value : null;
		}

		/// <summary>
		/// Sets a persistent property of type <see cref="System.Byte[]"/>
		/// </summary>
		/// <param name="propertyName">The property's name</param>
		/// <param name="value">The value to set this property.</param>
		public virtual void SetPersistentProperty(string propertyName, byte[] value)
		{
			this.SetPersistentProperty(propertyName, (object) value);
		}

		/// <summary>
		/// Sets a persistent property of type <see cref="System.Double"/>
		/// </summary>
		/// <param name="propertyName">The property's name</param>
		/// <param name="value">The value to set this property.</param>
		public virtual void SetPersistentProperty(string propertyName, double value)
		{
			this.SetPersistentProperty(propertyName, (object) value);
		}

		/// <summary>
		/// Sets a persistent property of type <see cref="System.Boolean"/>
		/// </summary>
		/// <param name="propertyName">The property's name</param>
		/// <param name="value">The value to set this property.</param>
		public virtual void SetPersistentProperty(string propertyName, bool value)
		{
			this.SetPersistentProperty(propertyName, (object) value);
		}

		/// <summary>
		/// Sets a persistent property of type <see cref="System.String"/>
		/// </summary>
		/// <param name="propertyName">The property's name</param>
		/// <param name="value">The value to set this property.</param>
		public virtual void SetPersistentProperty(string propertyName, string value)
		{
			this.SetPersistentProperty(propertyName, (object) value);
		}

		/// <summary>
		/// Sets a persistent property.
		/// </summary>
		/// <param name="propertyName">The property's name.</param>
		/// <param name="value">The value to set this property.</param>
		public virtual void SetPersistentProperty(string propertyName, object value)
		{
			// Persistent properties exist only in a BPMNTree. With any other tree, or no tree, the
			// call is silently ignored.
			var tree = Tree as BPMN.BPMNTree;
			if (tree == null)
			{
				return;
			}
			LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property bpdProperty = GetBPDProperty(propertyName);
			if (bpdProperty != null)
			{
				// Assigning null deletes an existing property. The removal is queued and posted,
				// and the tree is marked dirty.
				if (value == null)
				{
					tree.BPMN_Properties.Remove(bpdProperty.ID);
					tree.EnqueueRemoval(bpdProperty);
					tree.PostChanges();
					tree.Dirty = true;
				}
				else
				{
					// An equal value is skipped, so re-assigning the same value queues nothing and
					// leaves Dirty untouched.
					if (value.Equals(bpdProperty.Value) == false)
					{
						bpdProperty.Value = value;

						tree.EnqueueModification(bpdProperty);
						tree.PostChanges();
						tree.Dirty = true;
					}
				}
			}
			else
			{
				// Setting null on a property that does not exist does nothing.
				if (value != null)
				{					
					bpdProperty = new LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property.BPD_Property();
					// A null or empty name leaves the new property's Name at its default.
					if ((propertyName != null) && (propertyName != string.Empty))
					{
						bpdProperty.Name = propertyName;
					}
					bpdProperty.Tree = tree;
					// The ID must be set before SetParentEx, which keys this object's Children by
					// it. SetParentEx does nothing if that key is already taken.
					bpdProperty.ID = bpdProperty.UniqueID();
					bpdProperty.VisibleInTree = false;
					bpdProperty.SetParentEx(this);
					bpdProperty.OnCollect();
					// The value is set before the addition is queued, so the queued entry carries
					// it.
					bpdProperty.Value = value;
					tree.EnqueueAddition(bpdProperty);
					tree.PostChanges();
					tree.Dirty = true;
				}
			}
		}

		#endregion

		[XmlIgnore,Browsable(false)]
		public IProcessModel Model
		{
			get
			{
				// Throws NullReferenceException when the object has no tree.
				return Tree.ProcessModel;
			}
		}

		/// <summary>
		/// Provides a table of components which should be displayed in the DOM tree, for this object as root node
		/// </summary>
		/// <remarks>The default implementation of OnGetVisualChildren simply lists all the visible children. If desired, the descendant can request otherwise by overriding this routine.</remarks>
		/// <param name="itsChildren">A reference to a ArrayList type, to which visible components are added.</param>
		/// <returns>A populated ArrayList of visible components. The function can return null in the case of a complete filtering of all components in contrast to an empty ArrayList, which implies no contained components at all.</returns>
		public virtual System.Collections.ArrayList OnGetVisualChildren(System.Collections.ArrayList itsChildren)
		{
			// Only direct children are listed. Entries that are not BPObjects, and hidden ones,
			// are skipped.
			foreach (System.Collections.DictionaryEntry Entry in Children)
			{
				BPObject it = Entry.Value as BPObject;
				if (it != null)
				{
					if (it.VisibleInTree)
					{
						itsChildren.Add(it);
					}
				}
			}
			return itsChildren;
		}
		
		/// <summary>
		/// Gets a list of child components, which are visible in the DOM tree.
		/// </summary>
		/// <remarks>Both component types, graphical and non-graphical share this property</remarks> 
		[XmlIgnore,Browsable(false)]
		public System.Collections.ArrayList VisualObjects
		{
			get
			{
				// A fresh list is built on each read, so callers may change the result freely.
				System.Collections.ArrayList itsChildren = new System.Collections.ArrayList();
				return OnGetVisualChildren(itsChildren);
			}
		}

		/// <summary>
		/// A collection of object associated with this component. Such objects are inseparable from this element. For example, a Document component associated with an object representing a Project. Some subclasses may offer strongly typed properties instead of using this generic one.
		/// </summary>
		/// <remarks>When accessing UserObjects, you are usually getting back a reference to a BPObjectCollection. However, the official API (as opposed to the implementation details) presents you with only an expected object.</remarks>
		[XmlIgnore,Browsable(false)]
		public object UserObjects
		{
			get
			{
				return fClientObjects;
			}
			set
			{
				// Any value that is not a BPObjectCollection is stored as null.
				fClientObjects = value as BPObjectCollection;
			}
		}

		/// <summary>
		/// Override this to provide alogirthm for generating new UIDs
		/// </summary>
		/// <returns>A globally unique string representing the object</returns>
		public virtual string UniqueID()
		{
			// Produces 32 hex digits with no dashes. For example,
			// "3f2504e0-4f89-11d3-9a0c-0305e82c3301" becomes "3f2504e04f8911d39a0c0305e82c3301".
			return System.Guid.NewGuid().ToString().Replace("-", "");
		}

		/// <summary>
		/// Indicates whether the object's children are expanded in the DOM viewer
		/// </summary>
		[XmlIgnore,Browsable(false)]
		public bool Expanded
		{
			set
			{
				m_bExpanded = value;
			}
			get
			{
				return m_bExpanded;
			}
		}		

		/// <summary>
		/// Returns null both for DBNull and for any failure reading the field, such as an unknown
		/// field name. A missing column and a null column therefore look the same to callers.
		/// </summary>
		public object rsField(Recordset rs, string fieldName)
		{
			try
			{
				object rsValue = ((_Recordset) rs).Fields[fieldName].Value;
				if (rsValue == System.DBNull.Value)
				{
					return null;
				}
				return rsValue;
			}
			catch
			{
			}
		
			return null;
		}

		/// <summary>
		/// Handles the boilerplate when an object is to be detached from its parent
		/// </summary>
		/// <remarks>Specialized descendants must override this method to generate the underlying DDL or SQL (i.e. in terms of the physical model) for detaching objects from their parents.</remarks>
		public virtual void DetachFromParent()
		{
			// OnUnCollect runs on this object and its whole subtree before the link to the parent
			// is cut. Both sides are marked changed only when a parent existed.
			UnCollectChildren();
			if (this.Parent != null)
			{
				this.Parent.Children.Remove(ID);
				Parent.Changed = true;
				Changed = true;
			}
		}

		/// <summary>
		/// Post-order: descendants are added before their parent, so the list always ends with this
		/// object. For example, A with child B, which has child C, gives C, B, A.
		/// </summary>
		protected virtual void DetachHelper(System.Collections.ArrayList todoList)
		{
			foreach (System.Collections.DictionaryEntry it in Children)
			{
				BPObject o = it.Value as BPObject;
				if (o != null)
				{
					o.DetachHelper(todoList);
				}
			}
			todoList.Add(this);
		}

		/// <summary>
		/// Detaches this object from its parent as well as all of its children.
		/// </summary>
		/// <remarks>Specialized descendants must override this method to generate the underlying DDL or SQL (i.e. in terms of the physical model) for recursively detaching objects from their parents.</remarks>
		/// <param name="deleteFromMasterCollection">True to remvoe item from the collection of existing objects. False otherwise. This bool flags operations which "undo" temporary detachment of objects (i.e. as in moving).</param>
		public virtual void DeepDetachFromParent(bool deleteFromMasterCollection)
		{
			// Leaves are detached first. Each DetachFromParent already uncollects the object
			// itself, and OnUnCollect is then called again here, so every object in the subtree
			// receives OnUnCollect twice.
			var todoList = new System.Collections.ArrayList();

			DetachHelper(todoList);
			foreach (BPObject it in todoList)
			{
				it.DetachFromParent();
				it.OnUnCollect();
			}
		}

		/// <summary>
		/// Uncollects this object and all of its children by invoking each one's OnUnCollect()
		/// </summary>
		public virtual void UnCollectChildren()
		{
			// The list includes this object as its last entry, so OnUnCollect also runs on the
			// object itself, after all of its descendants.
			var todoList = new System.Collections.ArrayList();

			DetachHelper(todoList);
			foreach (BPObject it in todoList)
				it.OnUnCollect();
		}

		/// <summary>
		/// Collects this object and all of its children by invoking each one's OnCollect()
		/// </summary>
		public virtual void CollectChildren()
		{
			// Like UnCollectChildren, this covers the whole subtree plus this object, children
			// before parents.
			var todoList = new System.Collections.ArrayList();

			DetachHelper(todoList);
			foreach (BPObject it in todoList)
				it.OnCollect();
		}

		/// <summary>
		/// Attaches this component to another component, which is passed as an argument.
		/// </summary>
		/// <param name="itsParent">Another component, which is the target, and should collect this component as its child.</param>
		public virtual void SetParentEx(BPObject itsParent)
		{
			// If the parent already holds a child under this ID, the call does nothing and the
			// existing entry is not replaced. CollectChildren runs last, after Tree has been
			// copied from the parent, so OnCollect overrides see the new tree.
			if (itsParent != null)
			{
				if (itsParent.Children[ ID ] == null)
				{
					ParentID = itsParent.ID;
					Parent = itsParent;
					Tree = Parent.Tree;
					Parent.Children[ ID ] = this;
					Parent.Changed = true;
					Changed = true;
					CollectChildren();
				}
			}
			else
			{
				// A null parent clears only this side of the link. The old parent's Children still
				// holds this object, and Tree is unchanged.
				this.Parent = null;
				this.ParentID = "";
			}
		}

		/// <summary>
		/// Returns the background (the fill and outline) color of this component.
		/// </summary>
		/// <returns>The color itself.</returns>
		public virtual Color BackgroundColor()
		{
			return Color.White;
		}

		/// <summary>
		/// Invoked when a client requests to open a generic component. Specialized descendants may override this, to provide a MODAL dialog and to set structural changes based on the user response.
		/// </summary>
		/// <returns>An enumeration providing the subclass specific user action.</returns>
		public virtual object OnOpenRequest()
		{
			return null;
		}

		protected virtual string getRenderName()
		{
			return Name;
		}

		protected virtual Color getRenderColor()
		{
			return Color.Black;
		}

		protected virtual BPObject GetProxy()
		{
			return null;
		}

		protected void setChanged(bool sense)
		{
			m_bChanged = sense;
		}

		[Browsable(false),XmlIgnore]
		public bool AFInclude
		{
			get
			{
				return fAFInclude;
			}
			set
			{
				fAFInclude = value;
			}
		}
		

		public override string ToString()
		{
			string x = CanonicalName;
			// An empty canonical name falls back to the type name.
			if ((x == null) || (x == string.Empty))
			{
				return base.ToString();
			}
			return x;
		}

		[XmlIgnore]
		public string CanonicalName
		{
			get
			{
				// Names are gathered from this object upward, excluding the tree root. The walk
				// stops before a BP_Department whose ID is "0", and stops after including a
				// BP_Department whose ParentID is "101".
				System.Collections.ArrayList wordList = new System.Collections.ArrayList();

				BPObject aux = this;

				while (aux != null)
				{
					// Reading Tree.Root throws when the object has no tree.
					if (aux == Tree.Root)
						break;

					if ((aux is LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Department) && (aux.ID == "0"))
						break;

					wordList.Add(aux.Name);

					if ((aux is LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Department) && (((LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.BP_Department) aux).ParentID == "101"))
						break;

					aux = aux.Parent;
				}

				string str = "";
				// Words were collected leaf-first, so they are read back in reverse and joined
				// with dots. For example, Sales > Orders > Review, with the root above Sales,
				// gives "Sales.Orders.Review".
				int ri = (wordList.Count - 1);
				int i = 0;

				while (i < wordList.Count)
				{
					i++;
					str += wordList[ri--];
					if (i < wordList.Count)
						str += ".";
				}

				return str;
			}
		}

		/// <summary>
		/// Determines whether this object is a reference semantic proxy in the DOM
		/// </summary>
		/// <returns>TRUE if the object represents a reference in the DOM. FALSE otherwise.</returns>
		public virtual bool IsProxy()
		{
			return false;
		}

		/// <summary>
		/// Returns a meta indication for the icon to use for representing this component in the DOM viewer.
		/// </summary>
		/// <returns>An IconIndex instance.</returns>
		public virtual BPTree.TreeIconIndex IconIndex()
		{
			return BPTree.TreeIconIndex.Error;
		}

		/// <summary>
		/// Called when a component is moved from one of its parents to another parent component.
		/// </summary>
		/// <param name="FromParentObject">The source (departing) parent component.</param>
		/// <param name="ToParentObject">The destination (arrival) parent component.</param>
		/// <returns>False if the move operation is not allowed. Otherwise true.</returns>
		public virtual bool Move(BPObject FromParentObject, BPObject ToParentObject)
		{
			// A lock on either parent refuses the move. The moved object's own locks are not
			// checked here, and both parents must be non-null.
			if (FromParentObject.IsAttributeLocked)
				return false;

			if (FromParentObject.IsStructureLocked)
				return false;

			if (ToParentObject.IsAttributeLocked)
				return false;

			if (ToParentObject.IsStructureLocked)
				return false;

			return true;
		}

		public virtual bool DeleteFromStore()
		{
			return true;
		}

		/// <summary>
		/// Deletes this component from its parent.
		/// </summary>
		/// <returns>False if an error has occured. True otherwise.</returns>
		public virtual bool Delete()
		{
			// Only the parent's Children entry is removed. Parent and ParentID still point to the
			// old parent.
			if (Parent != null)
				Parent.Children.Remove(ID);
		
			return true;
		}

		/// <summary>
		/// Returns a string which is the default name for objects of this class.
		/// </summary>
		/// <remarks>The default implementation of DefaultName() is to return an empty string.</remarks>
		/// <returns>A string denoting the default name of the component. In essence, this is the default exported name of a template for this class.</returns>
		public virtual string DefaultName()
		{
			return "";
		}

		/// <summary>
		/// Updates the object to reflect any potential external change
		/// </summary>
		/// <returns>True if succesful. False otherwise.</returns>
		public virtual bool Update()
		{
			return true;
		}

		public string ShowException(Exception e)
		{
			string exceptionMessage = "";
			if (e != null)
			{
				// For example, "Exception: = Timeout\nSource: = System.Data".
				exceptionMessage = "Exception: = " + e.Message + "\nSource: = " + e.Source;
			}
			return exceptionMessage;
		}

		public BPObject()
		{
			// XBPObject calls the virtual UniqueID and DefaultName, so overrides run before the
			// body of a derived constructor.
			XBPObject();
		}

		public BPObject(BPTree itsTree, string itsID)
		{
			XBPObject();
			// Set after XBPObject, so the given ID replaces the generated one.
			m_Tree = itsTree;
			m_ID = itsID;
		}

		[Browsable(false),XmlIgnore]
		public BPTree Tree
		{
			get
			{
				return m_Tree;
			}
			set
			{
				m_Tree = value;
			}
		}

		public virtual void ChangeID(string newID)
		{
			if (ID == newID)
			{
				return;
			}

			// The parent is saved first so the object can be reattached after the ID changes.
			BPObject parent = Parent;

			if (Parent != null)
				DetachFromParent();

			// Order matters: detach under the old key, uncollect, change the ID, then collect and
			// reattach so the parent's Children is keyed by the new ID. Reattaching through
			// SetParentEx runs CollectChildren, so OnCollect reaches this object again.
			OnUnCollect();
			m_ID = newID;

			OnCollect();

			if (parent != null)
				SetParentEx(parent);

			// Every child value is cast to BPObject, so a non-BPObject entry throws
			// InvalidCastException. The children's own keys are not changed.
			foreach (System.Collections.DictionaryEntry Entry in Children)
			{
				if (((BPObject) Entry.Value).Parent == this)
					((BPObject) Entry.Value).ParentID = m_ID;
			}
		}

		public virtual Type[] AllowableParentTypes()
		{
			return new Type[] {};
		}

		public virtual string DuplicatedLabel(BPObject potentialParent)
		{
			return Name;
		}

		public virtual bool IsNameUnique(string label, BPObject potentialParent)
		{
			bool canDrop = true;

			// A clash needs the same name, compared case-sensitively, and the exact same runtime
			// type. An object already under potentialParent clashes with itself.
			foreach (System.Collections.DictionaryEntry Entry in potentialParent.Children)
			{
				BPObject n = Entry.Value as BPObject;
				if (n == null)
					continue;

				if ((n.Name == label) && (n.GetType() == GetType()))
				{
					canDrop = false;
				}
			}

			return canDrop;
		}

		[Category("Identification"),Description("BPObject primary identifier"),ReadOnly(true)] public string ID
		{
			get
			{
				return m_ID;
			}
			set
			{
				m_ID = value;
			}
		}

		[Category("Debugging"),Description("Persisted physical shape information"),Browsable(false)] public string Persistence
		{
			get
			{
				return fComponentPersistence;
			}
			set
			{
				fComponentPersistence = value;
			}
		}

		protected virtual string getName()
		{
			return m_Name;
		}

		[Category("Identification"),Description("Name of the object")] public virtual string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}
		
		[Category("Identification"),Description("Description by its designer")] public string Description
		{
			get
			{
				return m_Description;
			}
			set
			{
				m_Description = value;
			}
		}
		[Category("Identification"),Description("ID of Parent object"),ReadOnly(true)] public string ParentID
		{
			get
			{
				return fParentID;
			}
			set
			{
				fParentID = value;
			}
		}

		public virtual bool PersistToDatabase()
		{
			return true;
		}

		/// <summary>
		/// Determines whether an object with the same primary key already exists in the database
		/// </summary>
		/// <remarks>If true, a subsequent call to PersistToDatabase is considered an update rather than an insert.</remarks>
		/// <returns>True if a previously persisted object with the same id already exists. False Otherwise.</returns>
		public virtual bool ExistsInDatabase()
		{
			return false;
		}

		/// <summary>
		/// Executes a SQL statement in the conext of a transaction; if failure, the transaction is rolled back. Otherwise it's committed.
		/// </summary>
		/// <param name="SQL">The SQL statement to execute.</param>
		/// <returns>True if the SQL statement was successfully executed. False otherwise.</returns>
		public virtual bool ExecuteSQL(string SQL)
		{
			OleDbTransaction trans = null;

			try 
			{
				// Each call opens its own connection from the tree settings and runs the statement
				// in its own transaction.
				OleDbConnection conn = new OleDbConnection(Tree.Settings.ConnectionString);
				OleDbCommand cmd = new OleDbCommand(SQL, conn);
                
				conn.Open();
				trans = conn.BeginTransaction();
				cmd.Transaction = trans;
				cmd.ExecuteNonQuery();
				trans.Commit();
                
				cmd.Connection.Close();
				// Changed is cleared only after a successful commit.
				Changed = false;
			}
			catch (Exception x)
			{
				// Any failure returns false, with a rollback only if the transaction had already
				// begun.
				if (trans != null)
					trans.Rollback();

				ShowException(x);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Populates a BPObject instance with all its external attributes (i.e. those stored in persistence store such as the underlying DBMS)
		/// </summary>
		/// <param name="id">The unique identifier of this object in the database.</param>
		/// <returns>True if the object was successfully populated from the database. False otherwise.</returns>
		public virtual bool PersistFromDatabase(string id)
		{
			return true;
		}

		protected virtual BPObject getParent()
		{
			return m_Parent;
		}

		/// <summary>
		/// Returns the logical parent of this object, as provided by getParent().
		/// </summary>
		[Category("Misc"),Description("On demand dereferenced logical parent"),XmlIgnore,Browsable(false)] public BPObject LogicalParent
		{
			get
			{
				return getParent();
			}
			
		}

		[Category("Misc"),Description("Meta collection parent"),XmlIgnore,Browsable(false)] public BPObject Parent
		{
			get
			{
				return m_Parent;
			}
			set
			{
				m_Parent = value;
			}
		}

		[Browsable(false),XmlIgnore] public BPObject GrandParent
		{
			get
			{
				if (Parent != null)
					return Parent.Parent;

				return null;
			}
		}

		[XmlIgnore,Browsable(false)] public BPObjectCollection Children
		{
			set
			{
				m_Children = value;
			}
			get
			{
				return m_Children;
			}
		}

		[Description("The object has been changed"),Browsable(false),XmlIgnore] [Category("Misc")] public bool Changed
		{
			get
			{
				return m_bChanged;
			}
			set
			{
				setChanged(value);
			}
		}

		private void XBPObject()
		{
			m_Tree = null;
			// Every object starts with no tree, an empty Children collection, cleared locks and
			// visible in the tree.
			m_Children = new BPObjectCollection();
			fClientObjects = new BPObjectCollection();
			m_ID = UniqueID();
			m_Name = DefaultName();
			m_bChanged = false;
			IsStructureLocked = false;
			IsValueLocked = false;
			IsAttributeLocked = false;
			m_bVisibleInTree = true;
		}

		[Browsable(false)] public bool IsStructureLocked
		{
			get
			{
				return fStructureLocked;
			}
			set
			{
				fStructureLocked = value;
			}
		}

		[Browsable(false)] public bool IsValueLocked
		{
			get
			{
				return fValueLocked;
			}
			set
			{
				fValueLocked = value;
			}
		}

		public virtual bool IsDeleteLocked()
		{
			return false;
		}

		[Browsable(false)] public bool IsAttributeLocked
		{
			get
			{
				return fAttributeLocked;
			}
			set
			{
				fAttributeLocked = value;
			}
		}

		[Browsable(false),XmlIgnore] public BPObject Proxy
		{
			get
			{
				if (!IsProxy())
					return null;

				return GetProxy();
			}
		}

		/// <summary>
		/// Returns the text of the visible label in the DOM tree viewer
		/// </summary>
		[Browsable(false)] public string DisplayLabel
		{
			get
			{
				return getRenderName();
			}
		}

		[Browsable(false)] public BPObject Mirror
		{
			set
			{
				fDonor = value;
			}
			get
			{
				return fDonor;
			}
		}

		[Browsable(false)] public bool IsClone
		{
			set
			{
				isClone = value;
			}
			get
			{
				return isClone;
			}
		}

		protected virtual bool getVisibleInTree()
		{
			return m_bVisibleInTree;
		}

		[Browsable(false)] public bool VisibleInTree
		{
			set
			{
				m_bVisibleInTree = value;
			}
			get
			{
				return getVisibleInTree();
			}
		}

		/// <summary>
		/// Clone the underlying object and keep the reference of the original mirror object
		/// </summary>
		/// <returns>The cloned object which bears a pointer to the original</returns>
		/// <remarks>CAUTION: The clone is shallow; members are copied by MemberwiseClone().</remarks>
		public BPObject ShallowClone()
		{
			// The clone shares Children, UserObjects, Parent and Tree with the original. Mirror
			// links the clone back to the source.
			BPObject cloneObj = (BPObject) MemberwiseClone();
			cloneObj.Mirror = this;
			cloneObj.IsClone = true;
			return cloneObj;
		}

		public virtual void OnClone(BPObject source, BPObject clone)
		{
			clone.IsStructureLocked = false;
		}

		public BPObject DeeperClone()
		{
			try
			{
				// Only Children is replaced with an empty collection. UserObjects, Parent and Tree
				// are still shared. Any exception, including one thrown by an OnClone override,
				// yields null.
				BPObject cloneObj = (BPObject) MemberwiseClone();
				cloneObj.Children = new BPObjectCollection();
				OnClone(this, cloneObj);
				return cloneObj;
			}
			catch (Exception)
			{
				return null;
			}
		}

		public virtual bool BelongsTo(BPObject aParent)
		{
			// Compares ParentID only, not the Parent reference.
			if (ParentID == aParent.ID)
				return true;

			return false;
		}

		protected void Accept<T>(T visited, BP_BaseVisitor visitor)
		{
			// Dispatches only when the visitor implements BP_Visitor<T> for exactly T. Otherwise
			// nothing happens.
			var v = visitor as BP_Visitor<T>;
			if (v != null)
			{
				v.Visit(visited);
			}
		}

		public virtual void Accept(BP_BaseVisitor visitor)
		{
			// Here T is BPObject, the static type of this, so a subclass must override Accept to
			// reach a visitor for its own type.
			Accept(this, visitor);
		}

		/// <summary>
		/// Every value is written as quoted text with single quotes doubled. FieldValues needs at
		/// least as many entries as FieldNames. For example, table T, names {Name, Descr}, values
		/// {"O'Hara", 5}, key ID=7 gives: UPDATE T SET Name ='O''Hara' ,Descr ='5' WHERE ID='7'
		/// </summary>
		public static string GenerateUpdateSQL(string TableName, string keyName, Object keyValue, System.Collections.ArrayList FieldNames, System.Collections.ArrayList FieldValues)
		{
			int fieldsInNames = FieldNames.Count;
			string backstop = "";
            
			for (int i = 0 ; i < fieldsInNames ; i += 1)
            {
                string aFieldName = (string) FieldNames[i];
                Object aFieldValue = FieldValues[i];
                backstop += aFieldName +" ='" + EscapeSqlValue(aFieldValue) + "' ";

                if (fieldsInNames - i != 1)
                    backstop = backstop + ",";
            }

			return "UPDATE " + TableName + " SET " + backstop + "WHERE " + keyName + "='" + EscapeSqlValue(keyValue) + "'";
		}

		/// <summary>
		/// Values are quoted the same way as in GenerateUpdateSQL. For example, names {ID, Name}
		/// with values {7, "A"} give: INSERT INTO T (ID,Name) VALUES ('7','A')
		/// </summary>
		public static string GenerateInsertSQL(string TableName, string keyName, Object keyValue, System.Collections.ArrayList FieldNames, System.Collections.ArrayList FieldValues)
		{
			int fieldsInNames = FieldNames.Count;
			string names = "";
			string values = "";

			for (int i = 0 ; i < fieldsInNames ; i += 1)
            {
                string aFieldName = (string) FieldNames[i];
                Object aFieldValue = FieldValues[i];
                names = names + aFieldName;

                if (fieldsInNames - i != 1)
                    names = names + ",";

                values = values + "'" + EscapeSqlValue(aFieldValue) + "'";

                if (fieldsInNames - i != 1)
                    values = values + ",";
            }

			return "INSERT INTO " + TableName + " (" + names + ") VALUES (" + values + ")";
		}

		private static string EscapeSqlValue(Object value)
		{
			// Null becomes an empty string, so it is stored as ''. Numbers are formatted with the
			// current culture, so 1.5 may become "1,5".
			return Convert.ToString(value).Replace("'", "''");
		}

		/// <summary>
		/// Determines whether this object can be moved.
		/// </summary>
		/// <returns>True unless the object's structure is locked.</returns>
		public virtual bool IsMoveable()
		{
			return ! IsStructureLocked;
		}

		public virtual bool IsCopyable()
		{
			return true;
		}

		public virtual bool OnCheckIsDropDestination(BPObject theDraggee)
		{
			return false;
		}

		public bool IsDropDestination(BPObject theObject)
		{
			// A structure-locked draggee, or a drop onto itself, is refused before the override is
			// consulted.
			if (theObject.IsStructureLocked)
				return false;

			if (this == theObject)
				return false;

			return OnCheckIsDropDestination(theObject);
		}

		[Browsable(false)] public Color TextColor
		{
			get
			{
				return getRenderColor();
			}
		}

		/// <summary>
		/// Called when a BPObject is Removed() by a client
		/// </summary>
		public virtual void OnDelete()
		{
		}

		/// <summary>
		/// Called when an object is Add()ed to the root hash table
		/// </summary>
		public virtual void OnCollect()
		{
		}

		/// <summary>
		/// Mirror opration to OnCollect()
		/// </summary>
		public virtual void OnUnCollect()
		{
		}

		/// <summary>
		/// Marks a BPObject for deletion later as per some algorithm (such as lazy evaluation)
		/// </summary>
		public virtual void PretendDead()
		{
			// OnDelete runs before the object is registered as deleted under its ID.
			OnDelete();
			Tree.DeletedObjects.Add(this.ID, this);
		}

		public virtual void UnDie()
		{
			// Only unregisters the object. Whatever OnDelete did is not undone.
			Tree.DeletedObjects.Remove(this.ID);
		}

		/// <summary>
		/// x takes y's ID and shares y's Children collection and Parent. x is not entered into that
		/// parent's Children.
		/// </summary>
		public virtual void Copy(BPObject x, BPObject y)
		{
			x.Name = y.Name;
			x.ID = y.ID;
			x.Description = y.Description;
			x.IsAttributeLocked = y.IsAttributeLocked;
			x.IsStructureLocked = y.IsStructureLocked;
			x.IsValueLocked = y.IsValueLocked;
			x.m_Children = y.Children;
			x.m_Parent = y.Parent;
			x.ParentID = y.ParentID;
		}

		/// <summary>
		/// Checks whether the underlying object has the specified child. Primarily used to test GUI hierarchical inter-relationships.
		/// </summary>
		/// <param name="child">The object to test as to whether it's contained within this one.</param>
		/// <param name="bCheckInChildren">If TRUE, testing is recursive. Otherwise the test is done in one level (immediate child objects).</param>
		/// <returns>True if this object contains the specified child object. False otherwise.</returns>
		public virtual bool HasChild(BPObject child, bool bCheckInChildren)
		{
			foreach (System.Collections.DictionaryEntry Entry in Children)
			{
				BPObject it = Entry.Value as BPObject;
				if (it != null)
				{
					// Uses Equals and searches depth-first when bCheckInChildren is true.
					if (it.Equals(child) || ((bCheckInChildren) && (it.HasChild(child, bCheckInChildren))))
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Invoked when the user requests to rename a particular object in the DOM viewer.
		/// </summary>
		/// <param name="newName">The desired new name.</param>
		/// <returns>The renamed object, or null if the object was not renamed.</returns>
		public virtual BPObject Rename(string newName)
		{
			return null;
		}

		/// <summary>
		/// Called after a tree has been read from an XML stream. A reimplementation provides custom parsing code. If not reimplemneted, this is a NOP.
		/// </summary>
		/// <param name="theModel"></param>
		public virtual void OnDeSerialize(BPTree theModel)
		{
		}

		/// <summary>
		/// Called after all objects in a tree are made children of their parents (i.e. after all objects are SetParent()-ed.
		/// </summary>
		/// <remarks>If you need to resolve internal references that were not resolved in OnDeSerialize(.), you can do so at this stage. If not reimplemneted, this does nothing.</remarks>
		public virtual void FixReferences()
		{
		}

		public object GetAdapter(Type adapter)
		{
			return LANRITEC.Core.Runtime.Platform.AdapterManager.GetAdapter(this, adapter);
		}

		public void FlushAdapter()
		{
		}

		bool fAllSuppliersReady = false;
		[Browsable(false),XmlIgnore] public bool AllSuppliersReady
		{
			set
			{
				fAllSuppliersReady = value;
			}
			get
			{
				return fAllSuppliersReady;
			}
		}

		public class ClientObjectsCollection : System.Collections.DictionaryBase
		{
			public void Add(string key, object itsValue)
			{
				// The dictionary throws ArgumentException on a duplicate key. Find and Remove
				// tolerate missing keys.
				Dictionary.Add(key, itsValue);
			}

			public object Find(string key)
			{
				object result = null;

				if (Dictionary.Contains(key))
					result = Dictionary[key];
				return result;
			}

			public void Remove(string key)
			{
				if (Dictionary.Contains(key))
					Dictionary.Remove(key);
			}
		}

		protected bool m_bChanged;
		protected bool fStructureLocked;
		protected bool fValueLocked;
		protected bool fAttributeLocked;
		[ XmlIgnore ]
			private BPObjectCollection m_Children;
		[ XmlIgnore ]
			protected BPTree m_Tree;
		protected string m_ID;
		protected string m_Name;
		protected string m_Description;
		private string fParentID;
		[ XmlIgnore ]
			protected BPObject m_Parent;
		private BPObjectCollection fClientObjects = null;
		private bool m_bExpanded = false;
		private bool m_bVisibleInTree;
		protected bool fAFInclude = true;

		private string fComponentPersistence = "";
		private BPObject fDonor = null;
		private bool isClone = false;
	}
}
