/*
 * Data-binding classes for XPDL 1.0 elements on the LtXmlLib5 base classes: each type exposes its
 * content as properties and declares static element and attribute metadata that the base
 * serializer reads, binding XML names to properties through reflection. TypeDeclaration_Choice
 * holds at most one of nine alternative type children and records which one is selected.
 * TypeDeclarationCol reads and writes a run of TypeDeclaration sibling elements. TypeDeclarations
 * and UnionType each wrap one such collection, and ValidFrom, ValidTo, Vendor and Version carry
 * only element text. Constructors run Init to reset state, and Clone builds a new instance through
 * the constructor and then copies child objects through their own Clone.
 */
using System;
using System.Xml;
using System.Reflection;

using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    	/// <summary>
    	/// Choice group of nine type alternatives; the property setters keep at most one slot
    	/// filled, and _validElement names the filled slot so ChoiceSelectedElement can report it.
    	/// </summary>
    	public class TypeDeclaration_Choice : XPDL2.XmlCommonBase
	{
		/// <summary>
		/// One slot per alternative; every setter nulls all nine through ClearChoice before storing
		/// its own value.
		/// </summary>
		protected BasicType m_BasicType;
		protected DeclaredType m_DeclaredType;
		protected SchemaType m_SchemaType;
		protected ExternalReference m_ExternalReference;
		protected RecordType m_RecordType;
		protected UnionType m_UnionType;
		protected EnumerationType m_EnumerationType;
		protected ArrayType m_ArrayType;
		protected ListType m_ListType;

		/// <summary>
		/// Name of the selected alternative, matching its property and element name (e.g.
		/// "RecordType"), or the empty string when nothing is selected.
		/// </summary>
		protected string _validElement;
	
		public TypeDeclaration_Choice() 
		{
			Init();
		}

		/// <summary>
		/// Init runs first and sets the default name, so the given name must be assigned afterwards
		/// or it would be overwritten.
		/// </summary>
		public TypeDeclaration_Choice(string elementName) 
		{
			Init();
			_elementName = elementName;
		}
	
		/// <summary>
		/// Resets every slot to empty with no selection, and is used by both constructors.
		/// </summary>
		protected override void Init()
		{
			// Writes a static field shared by every class here whose Init does the same, on each
			// construction.
			XPDL2.Registration.iRegistrationIndicator = 0;
			
			m_BasicType = null;
			m_DeclaredType = null;
			m_SchemaType = null;
			m_ExternalReference = null;
			m_RecordType = null;
			m_UnionType = null;
			m_EnumerationType = null;
			m_ArrayType = null;
			m_ListType = null;
			
			
			_elementName = "TypeDeclaration_Choice";
			_validElement = "";
		}
		
		/// <summary>
		/// Empties all nine slots and records the new selection; callers store their value after
		/// this call, since calling it afterwards would wipe that value.
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			m_BasicType = null;
			m_DeclaredType = null;
			m_SchemaType = null;
			m_ExternalReference = null;
			m_RecordType = null;
			m_UnionType = null;
			m_EnumerationType = null;
			m_ArrayType = null;
			m_ListType = null;
			
			_validElement = selectedElement;
		}
		
		/// <summary>
		/// The copy is built through the element-name constructor, so it starts empty and keeps the
		/// same element name; only the filled slot is cloned.
		/// </summary>
		public override object Clone()
		{
			TypeDeclaration_Choice c = new TypeDeclaration_Choice(_elementName);
			
			c.m_BasicType = null;
			if(m_BasicType != null) c.m_BasicType = (BasicType)m_BasicType.Clone();
			c.m_DeclaredType = null;
			if(m_DeclaredType != null) c.m_DeclaredType = (DeclaredType)m_DeclaredType.Clone();
			c.m_SchemaType = null;
			if(m_SchemaType != null) c.m_SchemaType = (SchemaType)m_SchemaType.Clone();
			c.m_ExternalReference = null;
			if(m_ExternalReference != null) c.m_ExternalReference = (ExternalReference)m_ExternalReference.Clone();
			c.m_RecordType = null;
			if(m_RecordType != null) c.m_RecordType = (RecordType)m_RecordType.Clone();
			c.m_UnionType = null;
			if(m_UnionType != null) c.m_UnionType = (UnionType)m_UnionType.Clone();
			c.m_EnumerationType = null;
			if(m_EnumerationType != null) c.m_EnumerationType = (EnumerationType)m_EnumerationType.Clone();
			c.m_ArrayType = null;
			if(m_ArrayType != null) c.m_ArrayType = (ArrayType)m_ArrayType.Clone();
			c.m_ListType = null;
			if(m_ListType != null) c.m_ListType = (ListType)m_ListType.Clone();
			
			// Copied directly rather than through a setter, because a setter would run ClearChoice
			// and null the slots cloned above.
			c._validElement = _validElement;
			
			return c;
		}

		/// <summary>
		/// Namespace and TargetNamespace both return the XPDL 1.0 namespace, which also appears in
		/// the static metadata below.
		/// </summary>
		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2002/XPDL1.0";}
		}
		
		/// <summary>
		/// Example: with DeclaredType set, assigning a BasicType nulls DeclaredType and
		/// ChoiceSelectedElement becomes "BasicType".
		/// </summary>
		public BasicType BasicType
		{
			get { return m_BasicType;}
			set 
			{
				// Assigning null selects "", so it clears whichever alternative was set, not only
				// this one.
				ClearChoice((value == null ? "" : "BasicType"));
				if(value == null) m_BasicType = null;
				else m_BasicType = value;
			}
		}
		/// <summary>
		/// Same pattern as BasicType; the setters below differ only in the slot and the recorded
		/// name.
		/// </summary>
		public DeclaredType DeclaredType
		{
			get { return m_DeclaredType;}
			set 
			{
				ClearChoice((value == null ? "" : "DeclaredType"));
				if(value == null) m_DeclaredType = null;
				else m_DeclaredType = value;
			}
		}
		public SchemaType SchemaType
		{
			get { return m_SchemaType;}
			set 
			{
				ClearChoice((value == null ? "" : "SchemaType"));
				if(value == null) m_SchemaType = null;
				else m_SchemaType = value;
			}
		}
		public ExternalReference ExternalReference
		{
			get { return m_ExternalReference;}
			set 
			{
				ClearChoice((value == null ? "" : "ExternalReference"));
				if(value == null) m_ExternalReference = null;
				else m_ExternalReference = value;
			}
		}
		public RecordType RecordType
		{
			get { return m_RecordType;}
			set 
			{
				ClearChoice((value == null ? "" : "RecordType"));
				if(value == null) m_RecordType = null;
				else m_RecordType = value;
			}
		}
		public UnionType UnionType
		{
			get { return m_UnionType;}
			set 
			{
				ClearChoice((value == null ? "" : "UnionType"));
				if(value == null) m_UnionType = null;
				else m_UnionType = value;
			}
		}
		public EnumerationType EnumerationType
		{
			get { return m_EnumerationType;}
			set 
			{
				ClearChoice((value == null ? "" : "EnumerationType"));
				if(value == null) m_EnumerationType = null;
				else m_EnumerationType = value;
			}
		}
		public ArrayType ArrayType
		{
			get { return m_ArrayType;}
			set 
			{
				ClearChoice((value == null ? "" : "ArrayType"));
				if(value == null) m_ArrayType = null;
				else m_ArrayType = value;
			}
		}
		public ListType ListType
		{
			get { return m_ListType;}
			set 
			{
				ClearChoice((value == null ? "" : "ListType"));
				if(value == null) m_ListType = null;
				else m_ListType = value;
			}
		}
		
		/// <summary>
		/// Read-only; the selection changes only through the setters, Init and ClearChoice.
		/// </summary>
		public string ChoiceSelectedElement
		{
			get {return _validElement;}
		}

		public override string Namespace
		{
			get { return "http://www.wfmc.org/2002/XPDL1.0";}
		}
		
		/// <summary>
		/// Returns this instance as its XmlObjectBase, the form the collection code passes to the
		/// base ToXml and FromXml calls.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return (XmlObjectBase) this;
		}

		/// <summary>
		/// These three overrides hand the base serializer the static metadata built in the static
		/// constructor.
		/// </summary>
		protected override ParentElementInfo ClassInfo
		{
			get {return ms_parentElementInfo;}
		}

		protected override ElementInfo[] ClassElementInfo
		{
			get {return ms_elementInfo;}
		}
		
		protected override AttributeInfo[] ClassAttributeInfo
		{
			get {return ms_attributeInfo;}
		}

  			/// <summary>
  			/// Built once per type in the static constructor and shared by all instances.
  			/// </summary>
  			private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
		static TypeDeclaration_Choice()
		{
			// Declared as a Choice group and a PseudoElement, unlike the Sequence Elements
			// declared by the other classes here.
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.PseudoElement, "TypeDeclaration_Choice", "http://www.wfmc.org/2002/XPDL1.0", null, false, false);

			// Each entry binds an element name to the property of the same name via GetProperty;
			// renaming a property without its string makes GetProperty return null for that entry.
			ms_elementInfo = new ElementInfo[]
			{
				new ElementInfoChoiceClsOpt("BasicType", "http://www.wfmc.org/2002/XPDL1.0", typeof(TypeDeclaration_Choice).GetProperty("BasicType"), XmlObjectBase.XmlElementType.Element, typeof(BasicType)),
				new ElementInfoChoiceClsOpt("DeclaredType", "http://www.wfmc.org/2002/XPDL1.0", typeof(TypeDeclaration_Choice).GetProperty("DeclaredType"), XmlObjectBase.XmlElementType.Element, typeof(DeclaredType)),
				new ElementInfoChoiceClsOpt("SchemaType", "http://www.wfmc.org/2002/XPDL1.0", typeof(TypeDeclaration_Choice).GetProperty("SchemaType"), XmlObjectBase.XmlElementType.Element, typeof(SchemaType)),
				new ElementInfoChoiceClsOpt("ExternalReference", "http://www.wfmc.org/2002/XPDL1.0", typeof(TypeDeclaration_Choice).GetProperty("ExternalReference"), XmlObjectBase.XmlElementType.Element, typeof(ExternalReference)),
				new ElementInfoChoiceClsOpt("RecordType", "http://www.wfmc.org/2002/XPDL1.0", typeof(TypeDeclaration_Choice).GetProperty("RecordType"), XmlObjectBase.XmlElementType.Element, typeof(RecordType)),
				new ElementInfoChoiceClsOpt("UnionType", "http://www.wfmc.org/2002/XPDL1.0", typeof(TypeDeclaration_Choice).GetProperty("UnionType"), XmlObjectBase.XmlElementType.Element, typeof(UnionType)),
				new ElementInfoChoiceClsOpt("EnumerationType", "http://www.wfmc.org/2002/XPDL1.0", typeof(TypeDeclaration_Choice).GetProperty("EnumerationType"), XmlObjectBase.XmlElementType.Element, typeof(EnumerationType)),
				new ElementInfoChoiceClsOpt("ArrayType", "http://www.wfmc.org/2002/XPDL1.0", typeof(TypeDeclaration_Choice).GetProperty("ArrayType"), XmlObjectBase.XmlElementType.Element, typeof(ArrayType)),
				new ElementInfoChoiceClsOpt("ListType", "http://www.wfmc.org/2002/XPDL1.0", typeof(TypeDeclaration_Choice).GetProperty("ListType"), XmlObjectBase.XmlElementType.Element, typeof(ListType))
			};
			
			// The choice has no attributes.
			ms_attributeInfo = new AttributeInfo[]
			{
			};
		}

		
	}
	
	/// <summary>
	/// Typed collection of TypeDeclaration items that carries its own element name, namespace and
	/// occurrence bounds for reading and writing.
	/// </summary>
	public class TypeDeclarationCol : XPDL2.XmlCollectionCommonBase	
	{
		protected string _targetNamespace;

		
		
		/// <summary>
		/// Internal, so instances are created inside this assembly, as TypeDeclarations.Init does
		/// with the name "TypeDeclaration" and a lower bound of 0.
		/// </summary>
		internal TypeDeclarationCol(string  elementName,string targetNamespace, int minOccurs, int maxOccurs)
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;

		}

		/// <summary>
		/// Returns the instance it was given, so a caller can add and then keep configuring it in
		/// one expression.
		/// </summary>
		public TypeDeclaration Add(TypeDeclaration newCls)
		{
			base.Add(newCls);

			return newCls;
		}
    
		/// <summary>
		/// The new item gets the collection's element name, so it is written under the same tag as
		/// items read by FromXml.
		/// </summary>
		public TypeDeclaration Add()
		{
			TypeDeclaration newCls = new TypeDeclaration(_elementName);
			base.Add(newCls);
			return newCls;
		}

		public void Insert(int index, TypeDeclaration obj)
		{
			_coll.Insert(index,obj);
		}

		/// <summary>
		/// Read-only indexer; it casts the stored item back to TypeDeclaration.
		/// </summary>
		public TypeDeclaration this[int index]  
		{
			get 
			{
				return (TypeDeclaration)_coll[index];
			}
		}
		
		/// <summary>
		/// The new collection keeps the same name, namespace and bounds, and every item is cloned
		/// rather than shared.
		/// </summary>
		public override object Clone()
		{
			TypeDeclarationCol newColl = new TypeDeclarationCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			
			foreach (TypeDeclaration cls in _coll)
			{
				newColl.Add((TypeDeclaration)cls.Clone());
			}
			
			return newColl;
		}
        
		/// <summary>
		/// Checks the item count against the collection's bounds before anything is written, then
		/// writes the items in stored order.
		/// </summary>
		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter  xmlOut, bool  bRegisterNamespaces, string  namespaceUri, XmlSerializationContext  context, bool isOptionalChoice)
		{
			ValidateCount(context);

			foreach (TypeDeclaration cls in _coll)
			{
				// Passes false for namespace registration and uses the collection's namespace for
				// every item.
				ToXml (cls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
			}
		}
        
		/// <summary>
		/// Consumes a run of matching sibling elements starting at xmlChild and returns the first
		/// node it did not consume, or null when the siblings ran out.
		/// </summary>
		protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext  context, bool isOptionalChoice)
		{
			while (null != xmlChild)
			{
				// Nodes that are not elements are stepped over without being read.
				if (xmlChild.NodeType == XmlNodeType.Element)
				{
					// Stops without advancing, so the first non-matching element is handed back to
					// the caller to parse next.
					if (!DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
					{
						break;
					}
					TypeDeclaration newCls = new TypeDeclaration(_elementName);
					// Each item's content is parsed from the first element found starting at the
					// matched element's first child.
					FromXml(newCls.GetBase(), xmlChild, FindFirstSliblingElement(xmlChild.FirstChild), context);
					base.Add(newCls);
				}
				// Moves to the next sibling before the loop tests it for null.
				xmlChild = MoveNextSiblingElement(xmlChild);
			}

			return xmlChild;
		}
	
		/// <summary>
		/// Both namespace properties return the namespace passed to the constructor, unlike the
		/// fixed namespace in the other classes.
		/// </summary>
		protected override string TargetNamespace
		{
			get { return _targetNamespace;}
		}
	
		public override string Namespace
		{
			get { return _targetNamespace;}
		}
	}
	
    	/// <summary>
    	/// Element whose content is a single sequence of TypeDeclaration children held in a
    	/// TypeDeclarationCol.
    	/// </summary>
    	public class TypeDeclarations : XPDL2.XmlCommonBase
	{
		protected TypeDeclarationCol m_TypeDeclaration;

	
		public TypeDeclarations() 
		{
			Init();
		}

		public TypeDeclarations(string elementName) 
		{
			Init();
			_elementName = elementName;
		}
	
		protected override void Init()
		{
			XPDL2.Registration.iRegistrationIndicator = 0;
			
			// A fresh, empty collection is created on every Init, with element name
			// "TypeDeclaration" and a lower bound of 0.
			m_TypeDeclaration = new TypeDeclarationCol("TypeDeclaration", "http://www.wfmc.org/2002/XPDL1.0", 0, -1);
			_elementName = "TypeDeclarations";
		}
		
		/// <summary>
		/// The copy's own Init creates its empty collection, which is then filled with a clone of
		/// every item from this one.
		/// </summary>
		public override object Clone()
		{
			TypeDeclarations c = new TypeDeclarations(_elementName);
			foreach (TypeDeclaration cls in m_TypeDeclaration)
				c.m_TypeDeclaration.Add((TypeDeclaration)cls.Clone());
			
			return c;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2002/XPDL1.0";}
		}
		
			/// <summary>
			/// Read-only: items are added through the collection, and the collection object itself
			/// cannot be replaced.
			/// </summary>
			public TypeDeclarationCol TypeDeclaration
		{
			get {return m_TypeDeclaration;}
		}

			public override string Namespace
		{
			get { return "http://www.wfmc.org/2002/XPDL1.0";}
		}
		
		public override XmlObjectBase GetBase()
		{
			return (XmlObjectBase) this;
		}

		protected override ParentElementInfo ClassInfo
		{
			get {return ms_parentElementInfo;}
		}

		protected override ElementInfo[] ClassElementInfo
		{
			get {return ms_elementInfo;}
		}
		
		protected override AttributeInfo[] ClassAttributeInfo
		{
			get {return ms_attributeInfo;}
		}

  			private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
		static TypeDeclarations()
		{
			// A Sequence Element with no text property, passed as null.
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "TypeDeclarations", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);

			// A single collection entry bound to the TypeDeclaration property by name.
			ms_elementInfo = new ElementInfo[]
			{
				new ElementInfoSeqClsCol("TypeDeclaration", "http://www.wfmc.org/2002/XPDL1.0", typeof(TypeDeclarations).GetProperty("TypeDeclaration"), XmlObjectBase.XmlElementType.Element)
			};
			
			ms_attributeInfo = new AttributeInfo[]
			{
			};
		}

		
	}
	
    	/// <summary>
    	/// Element holding a sequence of Member children, built the same way as TypeDeclarations.
    	/// </summary>
    	public class UnionType : XPDL2.XmlCommonBase
	{
		protected MemberCol m_Member;

	
		public UnionType() 
		{
			Init();
		}

		public UnionType(string elementName) 
		{
			Init();
			_elementName = elementName;
		}
	
		protected override void Init()
		{
			XPDL2.Registration.iRegistrationIndicator = 0;
			
			// The collection starts empty, although it is created with a lower bound of 1.
			m_Member = new MemberCol("Member", "http://www.wfmc.org/2002/XPDL1.0", 1, -1);
			_elementName = "UnionType";
		}
		
		public override object Clone()
		{
			// Builds the copy through the constructor and then adds a clone of every Member.
			UnionType c = new UnionType(_elementName);
			foreach (Member cls in m_Member)
				c.m_Member.Add((Member)cls.Clone());
			
			return c;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2002/XPDL1.0";}
		}
		
			/// <summary>
			/// Read-only; Member items are added through the collection.
			/// </summary>
			public MemberCol Member
		{
			get {return m_Member;}
		}

			public override string Namespace
		{
			get { return "http://www.wfmc.org/2002/XPDL1.0";}
		}
		
		public override XmlObjectBase GetBase()
		{
			return (XmlObjectBase) this;
		}

		protected override ParentElementInfo ClassInfo
		{
			get {return ms_parentElementInfo;}
		}

		protected override ElementInfo[] ClassElementInfo
		{
			get {return ms_elementInfo;}
		}
		
		protected override AttributeInfo[] ClassAttributeInfo
		{
			get {return ms_attributeInfo;}
		}

  			private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
		static UnionType()
		{
			// The metadata lists one collection entry, Member, and no attributes or text.
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "UnionType", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);

			ms_elementInfo = new ElementInfo[]
			{
				new ElementInfoSeqClsCol("Member", "http://www.wfmc.org/2002/XPDL1.0", typeof(UnionType).GetProperty("Member"), XmlObjectBase.XmlElementType.Element)
			};
			
			ms_attributeInfo = new AttributeInfo[]
			{
			};
		}

		
	}
	
    	/// <summary>
    	/// Element whose only content is text, held in _elementText and exposed as Text.
    	/// </summary>
    	public class ValidFrom : XPDL2.XmlCommonBase
	{
		protected string _elementText;

	
		public ValidFrom() 
		{
			Init();
		}

		public ValidFrom(string elementName) 
		{
			Init();
			_elementName = elementName;
		}
	
		protected override void Init()
		{
			XPDL2.Registration.iRegistrationIndicator = 0;
			
			// Text starts as the empty string rather than null.
			_elementText = "";
			_elementName = "ValidFrom";
		}
		
		public override object Clone()
		{
			ValidFrom c = new ValidFrom(_elementName);
			// Strings are immutable, so sharing the reference gives the copy independent text.
			c._elementText = _elementText;
			return c;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2002/XPDL1.0";}
		}
		
			public string Text
		{
			set {_elementText = value;}
			get {return _elementText;}
		}

			public override string Namespace
		{
			get { return "http://www.wfmc.org/2002/XPDL1.0";}
		}
		
		public override XmlObjectBase GetBase()
		{
			return (XmlObjectBase) this;
		}

		protected override ParentElementInfo ClassInfo
		{
			get {return ms_parentElementInfo;}
		}

		protected override ElementInfo[] ClassElementInfo
		{
			get {return ms_elementInfo;}
		}
		
		protected override AttributeInfo[] ClassAttributeInfo
		{
			get {return ms_attributeInfo;}
		}

  			private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
		static ValidFrom()
		{
			// Passing the Text property here binds the element's content to it, since there are no
			// child elements or attributes.
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ValidFrom", "http://www.wfmc.org/2002/XPDL1.0", typeof(ValidFrom).GetProperty("Text"), true, false);

			ms_elementInfo = new ElementInfo[]
			{
			};
			
			ms_attributeInfo = new AttributeInfo[]
			{
			};
		}

		
	}
	
    	/// <summary>
    	/// Text-only element with the same structure as ValidFrom, under the name "ValidTo".
    	/// </summary>
    	public class ValidTo : XPDL2.XmlCommonBase
	{
		protected string _elementText;

	
		public ValidTo() 
		{
			Init();
		}

		public ValidTo(string elementName) 
		{
			Init();
			_elementName = elementName;
		}
	
		protected override void Init()
		{
			XPDL2.Registration.iRegistrationIndicator = 0;
			
			// Text starts as the empty string.
			_elementText = "";
			_elementName = "ValidTo";
		}
		
		public override object Clone()
		{
			ValidTo c = new ValidTo(_elementName);
			c._elementText = _elementText;
			return c;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2002/XPDL1.0";}
		}
		
			public string Text
		{
			set {_elementText = value;}
			get {return _elementText;}
		}

			public override string Namespace
		{
			get { return "http://www.wfmc.org/2002/XPDL1.0";}
		}
		
		public override XmlObjectBase GetBase()
		{
			return (XmlObjectBase) this;
		}

		protected override ParentElementInfo ClassInfo
		{
			get {return ms_parentElementInfo;}
		}

		protected override ElementInfo[] ClassElementInfo
		{
			get {return ms_elementInfo;}
		}
		
		protected override AttributeInfo[] ClassAttributeInfo
		{
			get {return ms_attributeInfo;}
		}

  			private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
		static ValidTo()
		{
			// Element content binds to the Text property.
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ValidTo", "http://www.wfmc.org/2002/XPDL1.0", typeof(ValidTo).GetProperty("Text"), true, false);

			ms_elementInfo = new ElementInfo[]
			{
			};
			
			ms_attributeInfo = new AttributeInfo[]
			{
			};
		}

		
	}
	
    	/// <summary>
    	/// Text-only element with the same structure as ValidFrom, under the name "Vendor".
    	/// </summary>
    	public class Vendor : XPDL2.XmlCommonBase
	{
		protected string _elementText;

	
		public Vendor() 
		{
			Init();
		}

		public Vendor(string elementName) 
		{
			Init();
			_elementName = elementName;
		}
	
		protected override void Init()
		{
			XPDL2.Registration.iRegistrationIndicator = 0;
			
			// Text starts as the empty string.
			_elementText = "";
			_elementName = "Vendor";
		}
		
		public override object Clone()
		{
			Vendor c = new Vendor(_elementName);
			c._elementText = _elementText;
			return c;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2002/XPDL1.0";}
		}
		
			public string Text
		{
			set {_elementText = value;}
			get {return _elementText;}
		}

			public override string Namespace
		{
			get { return "http://www.wfmc.org/2002/XPDL1.0";}
		}
		
		public override XmlObjectBase GetBase()
		{
			return (XmlObjectBase) this;
		}

		protected override ParentElementInfo ClassInfo
		{
			get {return ms_parentElementInfo;}
		}

		protected override ElementInfo[] ClassElementInfo
		{
			get {return ms_elementInfo;}
		}
		
		protected override AttributeInfo[] ClassAttributeInfo
		{
			get {return ms_attributeInfo;}
		}

  			private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
		static Vendor()
		{
			// Element content binds to the Text property.
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Vendor", "http://www.wfmc.org/2002/XPDL1.0", typeof(Vendor).GetProperty("Text"), true, false);

			ms_elementInfo = new ElementInfo[]
			{
			};
			
			ms_attributeInfo = new AttributeInfo[]
			{
			};
		}

		
	}
	
    	/// <summary>
    	/// Text-only element with the same structure as ValidFrom, under the name "Version".
    	/// </summary>
    	public class Version : XPDL2.XmlCommonBase
	{
		protected string _elementText;

	
		public Version() 
		{
			Init();
		}

		public Version(string elementName) 
		{
			Init();
			_elementName = elementName;
		}
	
		protected override void Init()
		{
			XPDL2.Registration.iRegistrationIndicator = 0;
			
			// Text starts as the empty string.
			_elementText = "";
			_elementName = "Version";
		}
		
		public override object Clone()
		{
			Version c = new Version(_elementName);
			c._elementText = _elementText;
			return c;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2002/XPDL1.0";}
		}
		
			public string Text
		{
			set {_elementText = value;}
			get {return _elementText;}
		}

			public override string Namespace
		{
			get { return "http://www.wfmc.org/2002/XPDL1.0";}
		}
		
		public override XmlObjectBase GetBase()
		{
			return (XmlObjectBase) this;
		}

		protected override ParentElementInfo ClassInfo
		{
			get {return ms_parentElementInfo;}
		}

		protected override ElementInfo[] ClassElementInfo
		{
			get {return ms_elementInfo;}
		}
		
		protected override AttributeInfo[] ClassAttributeInfo
		{
			get {return ms_attributeInfo;}
		}

  			private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
		static Version()
		{
			// Element content binds to the Text property, the only content this element declares.
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Version", "http://www.wfmc.org/2002/XPDL1.0", typeof(Version).GetProperty("Text"), true, false);

			ms_elementInfo = new ElementInfo[]
			{
			};
			
			ms_attributeInfo = new AttributeInfo[]
			{
			};
		}

		
	}
	
}
