/*
 * Maps XML elements in the XPDL 1.0 target namespace onto objects: TransitionRefs,
 * TransitionRestrictions and Transitions each wrap one repeating child collection,
 * TransitionRestriction holds an optional Join and Split, and TypeDeclaration holds Id and Name
 * attributes, a mandatory choice group, an optional Description and optional ExtendedAttributes.
 * Reading and writing are driven by the base classes, which get each class's static metadata
 * tables through ClassInfo, ClassElementInfo and ClassAttributeInfo and reach values through
 * property names resolved with reflection. Every constructor runs Init to reset state before
 * anything else, and Clone rebuilds an object by cloning each child. TransitionRestrictionCol
 * reads a run of same-named sibling elements and hands the first non-matching one back to its
 * caller.
 */
using System ;
using System.Xml ;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2 ;
using LiquidTechnologies.LtXmlLib5 ;
using static LiquidTechnologies.LtXmlLib5.Conversions ;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	#region XmlCls: TransitionRefs



	//////////////////////////////////////////////////////////////////////////////
	// XmlCls: TransitionRefs
	public class TransitionRefs : XmlCommonBase
	{
		#region Constructors and convenience methods

		// Constructors
		public TransitionRefs() 
		 { 
		   Init();
		 }

		/// <summary>
		/// Init assigns the default element name, so the custom name must be set after Init;
		/// swapping the two lines would silently discard the caller's name.
		/// </summary>
		public TransitionRefs(string elementName)
		 { 
		   Init();
		   _elementName = elementName;
		 }

		protected override void Init()
		{
		  Registration.iRegistrationIndicator = 0;
			// The collection is created once here with element name, namespace and the bounds 0
			// and -1, and the property exposes it without a setter, so callers fill this instance
			// rather than replacing it.
			m_TransitionRef = new TransitionRefCol( "TransitionRef", "http://www.wfmc.org/2002/XPDL1.0", 0, -1);
			_elementName = "TransitionRefs";
		}

		public override object Clone()
		{
			 TransitionRefs c = new TransitionRefs(_elementName);
			 // Passing _elementName keeps a renamed element's name in the copy; each child goes
			 // through its own Clone, so the new collection holds new objects, not shared
			 // references.
			 foreach(TransitionRef obj in this.m_TransitionRef) c.m_TransitionRef.Add( (TransitionRef)((XmlObjectBase)obj).Clone());
			return c;
		}

		protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }

		#endregion

		#region Properties

		// Properties
		// Element: TransitionRef [TransitionRef]
		public TransitionRefCol TransitionRef
		{
			// Getter only: the collection is never null after Init, and contents change only
			// through the collection's own Add and Insert.
			get	{ return m_TransitionRef; }
		}

		#endregion

		#region Implementation

		// XmlObjectBase overrides
		public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
		public override XmlObjectBase GetBase() { return this; }
		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		protected override ElementInfo[]    ClassElementInfo { get { return ms_elementInfo; } }
		protected override AttributeInfo[]  ClassAttributeInfo { get { return ms_attributeInfo; } }

		// Private or protected properties and members
		protected TransitionRefCol m_TransitionRef;

		/// <summary>
		/// Static, so one description of the parent element is shared by all instances; the base
		/// class reads it through ClassInfo.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo 
			= new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "TransitionRefs", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);

		/// <summary>
		/// The string given to GetProperty must equal the public property name exactly, because the
		/// metadata reaches the collection by reflection; renaming the property without updating
		/// this string breaks serialization.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = new ElementInfo[] 
		{
			new ElementInfoSeqClsCol( "TransitionRef", "http://www.wfmc.org/2002/XPDL1.0", typeof(TransitionRefs).GetProperty("TransitionRef"), XmlElementType.Element)
		 };

		/// <summary>
		/// Empty table: this element has no attributes to read or write.
		/// </summary>
		private static AttributeInfo[]  ms_attributeInfo = new AttributeInfo[] {  };

		#endregion
	}
	//////////////////////////////////////////////////////////////////////////////




	#endregion

	#region XmlCls: TransitionRestriction



	//////////////////////////////////////////////////////////////////////////////
	// XmlCls: TransitionRestriction
	public class TransitionRestriction : XmlCommonBase
	{
		#region Constructors and convenience methods

		// Constructors
		public TransitionRestriction() 
		 { 
		   Init();
		 }

		public TransitionRestriction(string elementName)
		 { 
		   Init();
		   _elementName = elementName;
		 }

		protected override void Init()
		{
		  Registration.iRegistrationIndicator = 0;
			// Both children start as null, which stands for the optional element being absent.
			m_Join = null;
			m_Split = null;
			_elementName = "TransitionRestriction";
		}

		public override object Clone()
		{
			 TransitionRestriction c = new TransitionRestriction(_elementName);
			c.m_Join = null;
			// Each optional child is cloned only when present, so an absent Join or Split stays
			// absent in the copy.
			if (m_Join != null) c.m_Join = (Join)((XmlObjectBase)m_Join).Clone();
			 c.m_Split = null;
			if (m_Split != null) c.m_Split = (Split)((XmlObjectBase)m_Split).Clone();
			return c;
		}

		protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }

		#endregion

		#region Properties

		// Properties
	    // Element: Join [Join]
		public Join Join
		{
			get	{ return m_Join; }
			// Both branches store the value, so assigning null is the way to remove the optional
			// element.
			set	{ if (value == null) m_Join = null; else m_Join = value;}
		}

	    // Element: Split [Split]
		public Split Split
		{
			get	{ return m_Split; }
			set	{ if (value == null) m_Split = null; else m_Split = value;}
		}

		#endregion

		#region Implementation

		// XmlObjectBase overrides
		public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
		public override XmlObjectBase GetBase() { return this; }
		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		protected override ElementInfo[]    ClassElementInfo { get { return ms_elementInfo; } }
		protected override AttributeInfo[]  ClassAttributeInfo { get { return ms_attributeInfo; } }

		// Private or protected properties and members
		protected Join m_Join;
		protected Split m_Split;

		private static ParentElementInfo ms_parentElementInfo 
			= new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "TransitionRestriction", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);

		/// <summary>
		/// Join and Split are both registered as optional class elements, listed in that order
		/// under a Sequence group; each entry names the property it binds to and the type created
		/// when the element is read.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = new ElementInfo[] 
		{
			new ElementInfoSeqClsOpt( "Join", "http://www.wfmc.org/2002/XPDL1.0", typeof(TransitionRestriction).GetProperty("Join"), XmlElementType.Element, typeof(Join)),
			new ElementInfoSeqClsOpt( "Split", "http://www.wfmc.org/2002/XPDL1.0", typeof(TransitionRestriction).GetProperty("Split"), XmlElementType.Element, typeof(Split))
		 };

		private static AttributeInfo[]  ms_attributeInfo = new AttributeInfo[] {  };

		#endregion
	}



	//////////////////////////////////////////////////////////////////////////////
	// TransitionRestrictionCol
	public class TransitionRestrictionCol : XmlCollectionCommonBase
	{
		#region Constructors and convenience methods

		// Constructors

		 internal TransitionRestrictionCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
		 {
			// Element name, namespace and occurrence bounds are kept so that Add(), Clone and the
			// XML methods can reuse them.
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		 }

		/// <summary>
		/// Returns the same object it was given, so a caller can add and keep working with the item
		/// in one expression.
		/// </summary>
		public TransitionRestriction Add(TransitionRestriction newCls)
		 {
			base.Add(newCls);
			return newCls;
		 }
		
		/// <summary>
		/// Creates the item with the collection's element name, so new items serialize under the
		/// same name as those read from XML.
		/// </summary>
		public TransitionRestriction Add()
		 {
			TransitionRestriction newCls = new TransitionRestriction(_elementName);
			base.Add(newCls);
			return newCls;
		 }

		public void Insert(int index, TransitionRestriction obj)
		 {
			// Writes straight into the inner list at the given position, where the two Add
			// overloads go through base.Add.
			_coll.Insert(index, obj);
		 }
		
		public TransitionRestriction this[ int index ]
		 {
			// Casts the stored entry back to TransitionRestriction; entries added through this
			// class's methods are all of that type.
			get { return (TransitionRestriction) _coll[index]; }
		 }
		 
		public override object Clone()
		 {
			// The copy keeps the same element name, namespace and bounds, and each item is cloned
			// before being added.
			TransitionRestrictionCol c = new TransitionRestrictionCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach(TransitionRestriction obj in _coll) c.Add(obj.Clone());
			return c;
		 }
		#endregion

		#region Implementation
		
		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		 {
  			// The item count is checked against the bounds before any child is written, so an
  			// out-of-range count is reported before partial output.
  			ValidateCount(context);
			// Each child is written with namespace registration turned off and under the
			// collection's own namespace.
			foreach(TransitionRestriction childObj in _coll) 
				base.ToXml(childObj.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);		
		 }

		protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
		 {
			// Walks forward through siblings starting at xmlChild; for example, siblings
			// TransitionRestriction, TransitionRestriction, ExtendedAttributes yield two items,
			// and the ExtendedAttributes element is returned.
			for(;xmlChild != null;xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild))
			 {
				if (xmlChild.NodeType != XmlNodeType.Element) continue;	// Ignore none XmlElements
				// The first element with a different name or namespace ends the run, so the caller
				// can carry on parsing the next member of its sequence from that element.
				if (!XmlObjectBase.DoesElementNameMatch(context, xmlChild , _elementName, _targetNamespace)) 
					break; // End of element look for here

				TransitionRestriction obj = new TransitionRestriction(_elementName);
				// Each item is populated starting from the first element among its own children,
				// then appended through base.Add.
				XmlObjectBase.FromXml(obj.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
				base.Add(obj);
			 }
			// Returns the element that stopped the loop, or null when the siblings ran out.
			return xmlChild;
		 }
		protected override string TargetNamespace { get { return _targetNamespace; } }
		public override string Namespace { get { return _targetNamespace;} }


		// Private or protected properties and members

		protected string _targetNamespace;

		#endregion
	}



	//////////////////////////////////////////////////////////////////////////////
	// XmlCls: TransitionRestrictions
	public class TransitionRestrictions : XmlCommonBase
	{
		#region Constructors and convenience methods

		// Constructors
		public TransitionRestrictions() 
		 { 
		   Init();
		 }

		public TransitionRestrictions(string elementName)
		 { 
		   Init();
		   _elementName = elementName;
		 }

		protected override void Init()
		{
		  Registration.iRegistrationIndicator = 0;
			// Same pattern as TransitionRefs: the collection is built once, carries the child
			// element name and namespace, and is exposed read-only.
			m_TransitionRestriction = new TransitionRestrictionCol( "TransitionRestriction", "http://www.wfmc.org/2002/XPDL1.0", 0, -1);
			_elementName = "TransitionRestrictions";
		}

		public override object Clone()
		{
			 TransitionRestrictions c = new TransitionRestrictions(_elementName);
			 // The copy keeps this object's element name and receives a clone of every restriction
			 // in order.
			 foreach(TransitionRestriction obj in this.m_TransitionRestriction) c.m_TransitionRestriction.Add( (TransitionRestriction)((XmlObjectBase)obj).Clone());
			return c;
		}

		protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }

		#endregion

		#region Properties

		// Properties
		// Element: TransitionRestriction [TransitionRestriction]
		public TransitionRestrictionCol TransitionRestriction
		{
			// Getter only: the collection object never changes after Init; callers add items to
			// it.
			get	{ return m_TransitionRestriction; }
		}

		#endregion

		#region Implementation

		// XmlObjectBase overrides
		public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
		public override XmlObjectBase GetBase() { return this; }
		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		protected override ElementInfo[]    ClassElementInfo { get { return ms_elementInfo; } }
		protected override AttributeInfo[]  ClassAttributeInfo { get { return ms_attributeInfo; } }

		// Private or protected properties and members
		protected TransitionRestrictionCol m_TransitionRestriction;

		private static ParentElementInfo ms_parentElementInfo 
			= new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "TransitionRestrictions", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);

		/// <summary>
		/// The GetProperty string must stay equal to the property name above for reflection to find
		/// the collection.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = new ElementInfo[] 
		{
			new ElementInfoSeqClsCol( "TransitionRestriction", "http://www.wfmc.org/2002/XPDL1.0", typeof(TransitionRestrictions).GetProperty("TransitionRestriction"), XmlElementType.Element)
		 };

		private static AttributeInfo[]  ms_attributeInfo = new AttributeInfo[] {  };

		#endregion
	}
	//////////////////////////////////////////////////////////////////////////////




	#endregion

	#region XmlCls: Transitions



	//////////////////////////////////////////////////////////////////////////////
	// XmlCls: Transitions
	public class Transitions : XmlCommonBase
	{
		#region Constructors and convenience methods

		// Constructors
		public Transitions() 
		 { 
		   Init();
		 }

		public Transitions(string elementName)
		 { 
		   Init();
		   _elementName = elementName;
		 }

		protected override void Init()
		{
		  Registration.iRegistrationIndicator = 0;
			// Same pattern again: Transition children live in a collection created here and never
			// replaced.
			m_Transition = new TransitionCol( "Transition", "http://www.wfmc.org/2002/XPDL1.0", 0, -1);
			_elementName = "Transitions";
		}

		public override object Clone()
		{
			 Transitions c = new Transitions(_elementName);
			 // Clones each Transition into the new object's collection, keeping the element name.
			 foreach(Transition obj in this.m_Transition) c.m_Transition.Add( (Transition)((XmlObjectBase)obj).Clone());
			return c;
		}

		protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }

		#endregion

		#region Properties

		// Properties
		// Element: Transition [Transition]
		public TransitionCol Transition
		{
			get	{ return m_Transition; }
		}

		#endregion

		#region Implementation

		// XmlObjectBase overrides
		public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
		public override XmlObjectBase GetBase() { return this; }
		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		protected override ElementInfo[]    ClassElementInfo { get { return ms_elementInfo; } }
		protected override AttributeInfo[]  ClassAttributeInfo { get { return ms_attributeInfo; } }

		// Private or protected properties and members
		protected TransitionCol m_Transition;

		private static ParentElementInfo ms_parentElementInfo 
			= new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Transitions", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);

		/// <summary>
		/// The GetProperty string must match the Transition property name for the metadata to bind.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = new ElementInfo[] 
		{
			new ElementInfoSeqClsCol( "Transition", "http://www.wfmc.org/2002/XPDL1.0", typeof(Transitions).GetProperty("Transition"), XmlElementType.Element)
		 };

		private static AttributeInfo[]  ms_attributeInfo = new AttributeInfo[] {  };

		#endregion
	}


	#endregion

	#region XmlCls: TypeDeclaration


	//////////////////////////////////////////////////////////////////////////////
	// XmlCls: TypeDeclaration
	public class TypeDeclaration : XmlCommonBase
	{
		#region Constructors and convenience methods

		// Constructors
		public TypeDeclaration() 
		 { 
		   Init();
		 }

		public TypeDeclaration(string elementName)
		 { 
		   Init();
		   _elementName = elementName;
		 }

		protected override void Init()
		{
		  Registration.iRegistrationIndicator = 0;
			// Id has no validity flag and starts empty, while Name and Description start flagged
			// as not set.
			m_Id = "";
			m_Name = ""; m_IsValidName = false;
			// The choice group is created up front because its property rejects null, so the
			// object is never left without one.
			m_TypeDeclaration_Choice = new TypeDeclaration_Choice( "TypeDeclaration_Choice");
			m_Description = ""; m_IsValidDescription = false;
			// Null here means the optional ExtendedAttributes element is absent.
			m_ExtendedAttributes = null;
			_elementName = "TypeDeclaration";
		}

		public override object Clone()
		{
			 TypeDeclaration c = new TypeDeclaration(_elementName);
		  // Strings are immutable, so copying the references is enough; the validity flags are
		  // copied too, so unset values stay unset in the clone.
		  c.m_Id = m_Id;
		  c.m_Name = m_Name;
		  c.m_IsValidName = m_IsValidName;
			c.m_TypeDeclaration_Choice = null;
			// The choice and ExtendedAttributes are cloned only when present, and otherwise stay
			// null in the copy.
			if (m_TypeDeclaration_Choice != null) c.m_TypeDeclaration_Choice = (TypeDeclaration_Choice)((XmlObjectBase)m_TypeDeclaration_Choice).Clone();
		  c.m_Description = m_Description;
		  c.m_IsValidDescription = m_IsValidDescription;
			 c.m_ExtendedAttributes = null;
			if (m_ExtendedAttributes != null) c.m_ExtendedAttributes = (ExtendedAttributes)((XmlObjectBase)m_ExtendedAttributes).Clone();
			return c;
		}

		protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }

		#endregion

		#region Properties

		// Properties
	    // Attribute: @Id [TypeDeclaration_Attribute_Id]
		public string Id
		{
			get	{ return m_Id; }
			// Whitespace is collapsed on every assignment, matching the Collapse rule declared for
			// this attribute in the attribute table.
			set	{ 	m_Id = WhitespaceUtils.Collapse(value); }
		}

	    // Attribute: @Name [string]
		public string Name
		{
			// Reading Name while it is flagged invalid throws, so check IsValidName before
			// reading.
			get { if (!m_IsValidName) throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true"); return m_Name; }
			// Any assignment, including an empty string, marks Name as present.
			set { value = WhitespaceUtils.Preserve(value); m_IsValidName = true; m_Name = value; }
		}

		public bool IsValidName
		{
			get { return m_IsValidName; }
    	// Toggling the flag first assigns "" through Name and then stores the new flag. Example:
    	// true to false leaves m_Name "" and the flag false; false to true gives an empty but
    	// valid Name. Setting the current value changes nothing.
    	set { if(value != m_IsValidName) { Name = ""; m_IsValidName = value; }}
		}
 
	    // Choice: TypeDeclaration_Choice [TypeDeclaration_Choice]
		public TypeDeclaration_Choice TypeDeclaration_Choice
		{
			get	{ return m_TypeDeclaration_Choice; }
			// Null is rejected here, so the mandatory choice group stays set through this
			// property.
			set	{ Throw_IfPropertyIsNull(value, "TypeDeclaration_Choice");  m_TypeDeclaration_Choice = value;}
		}

	    // Element: Description [string]
		public string Description
		{
			// Same guard as Name: reading an unset Description throws.
			get { if (!m_IsValidDescription) throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true"); return m_Description; }
			// Whitespace is preserved, not collapsed, matching the Preserve rule in the element
			// table.
			set { value = WhitespaceUtils.Preserve(value); m_IsValidDescription = true; m_Description = value; }
		}

		public bool IsValidDescription
		{
			get { return m_IsValidDescription; }
    	// Behaves like IsValidName: a change of flag resets Description to "" before storing the
    	// new flag.
    	set { if(value != m_IsValidDescription) { this.Description = ""; m_IsValidDescription = value; }}
		}
 
	    // Element: ExtendedAttributes [ExtendedAttributes]
		public ExtendedAttributes ExtendedAttributes
		{
			get	{ return m_ExtendedAttributes; }
			// Both branches store the value, so null removes the optional element.
			set	{ if (value == null) m_ExtendedAttributes = null; else m_ExtendedAttributes = value;}
		}

		#endregion

		#region Implementation

		// XmlObjectBase overrides
		public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
		public override XmlObjectBase GetBase() { return this; }
		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		protected override ElementInfo[]    ClassElementInfo { get { return ms_elementInfo; } }
		protected override AttributeInfo[]  ClassAttributeInfo { get { return ms_attributeInfo; } }

		// Private or protected properties and members
		protected string m_Id;
		protected bool m_IsValidName;
		protected string m_Name;
		protected TypeDeclaration_Choice m_TypeDeclaration_Choice;
		protected bool m_IsValidDescription;
		protected string m_Description;
		protected ExtendedAttributes m_ExtendedAttributes;

		private static ParentElementInfo ms_parentElementInfo 
			= new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "TypeDeclaration", "http://www.wfmc.org/2002/XPDL1.0", null, false, false);

		/// <summary>
		/// Order: the choice group first, then Description, then ExtendedAttributes. The choice is
		/// marked as a pseudo-element with an empty namespace, while the real child elements carry
		/// the target namespace. Description is tied to IsValidDescription so its presence can be
		/// tracked apart from its value.
		/// </summary>
		private static ElementInfo[] ms_elementInfo = new ElementInfo[] 
		{
			new ElementInfoSeqClsMnd( "TypeDeclaration_Choice", "", typeof(TypeDeclaration).GetProperty("TypeDeclaration_Choice"), XmlElementType.PseudoElement, typeof(TypeDeclaration_Choice), false),
			new ElementInfoSeqPrimOpt( "Description", "http://www.wfmc.org/2002/XPDL1.0", typeof(TypeDeclaration).GetProperty("Description"), typeof(TypeDeclaration).GetProperty("IsValidDescription"), ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",-1,-1,"","","","",-1)),
			new ElementInfoSeqClsOpt( "ExtendedAttributes", "http://www.wfmc.org/2002/XPDL1.0", typeof(TypeDeclaration).GetProperty("ExtendedAttributes"), XmlElementType.Element, typeof(ExtendedAttributes))
		 };

		/// <summary>
		/// Both attributes use an empty namespace. Only Name is paired with a validity property; Id
		/// has none, and each uses the same whitespace rule as its property setter.
		/// </summary>
		private static AttributeInfo[]  ms_attributeInfo = new AttributeInfo[] { 
			new AttributeInfoPrimitive( "Id", "", typeof(TypeDeclaration).GetProperty("Id"), ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
			new AttributeInfoPrimitive( "Name", "", typeof(TypeDeclaration).GetProperty("Name"), typeof(TypeDeclaration).GetProperty("IsValidName"), ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null)};

		#endregion
	}

	#endregion
}
