/*
 * These classes map the XPDL 2.0 alpha artifact elements onto objects that the Liquid XML runtime
 * reads and writes. Artifacts holds a collection of Artifacts_Group entries. Each entry wraps one
 * mandatory Artifact element followed by foreign-namespace elements. Artifact carries its
 * attributes plus an optional Artifact_Group, which holds optional Object, DataObject and
 * NodeGraphicsInfos children and further foreign elements. Each static constructor registers
 * element and attribute metadata that names properties as strings. The base class reads that
 * metadata through ClassInfo, ClassElementInfo and ClassAttributeInfo, and Clone copies each child
 * object rather than sharing it.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
	using LiquidTechnologies.LtXmlLib5;
	using System;
	using System.Xml;
	using System.Xml.Serialization;

	/// <summary>
	/// Artifact element: the Id, Name, ArtifactType, TextAnnotation and Group attributes, wildcard
	/// attributes, and an optional nested content group.
	/// </summary>
	public class Artifact : XmlCommonBase
	{
		protected string m_Id;

		/// <summary>
		/// Presence flag for the optional Name attribute; while it is false the Name getter throws
		/// instead of returning m_Name.
		/// </summary>
		protected bool m_IsValidName;
		protected string m_Name;

		/// <summary>
		/// Has no presence flag, so ArtifactType always holds a value, the DataObject default until
		/// one is set or read.
		/// </summary>
		protected Enumerations.Artifact_ArtifactType m_ArtifactType;

		protected bool m_IsValidTextAnnotation;
		protected string m_TextAnnotation;

		protected bool m_IsValidGroup;
		protected string m_Group;

		/// <summary>
		/// Null means the artifact has none of the content held by Artifact_Group.
		/// </summary>
		protected Artifact_Group m_Artifact_Group;
		/// <summary>
		/// Holds attributes from namespaces other than the XPDL target namespace, matching the
		/// "##other" wildcard registered in the static metadata.
		/// </summary>
		protected AttributeCol _anyAttributes;
		#region ParentClassInfo
		/// <summary>
		/// Static metadata shared by every instance and filled once in the static constructor.
		/// </summary>
		static private ParentElementInfo ms_parentElementInfo;
		#endregion

		#region ChildClassInfo
		static private ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
		#endregion

		#region Constructor/Destructors

		public Artifact()
		{ Init(); }

		/// <summary>
		/// Init runs first because it resets _elementName to "Artifact"; the given name is applied
		/// afterwards so it wins.
		/// </summary>
		public Artifact(string elementName)
		{
			Init();
			_elementName = elementName;
		}
		#endregion

		#region Public methods
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Id = "";
			m_Name = "";
			m_IsValidName = false;
			// ArtifactType defaults to DataObject.
			m_ArtifactType = Enumerations.Artifact_ArtifactType.DataObject;

			m_TextAnnotation = "";
			m_IsValidTextAnnotation = false;
			m_Group = "";
			m_IsValidGroup = false;
			m_Artifact_Group = null;
			// A fresh wildcard collection per instance, so attributes are never shared between
			// objects.
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");

			_elementName = "Artifact";
		}


		public override object Clone()
		{
			// Passes the current element name, so a clone of a renamed element keeps that name.
			Artifact cloneObject = new Artifact(_elementName);
			cloneObject.m_Id = m_Id;
			cloneObject.m_Name = m_Name;
			cloneObject.m_IsValidName = m_IsValidName;
			cloneObject.m_ArtifactType = m_ArtifactType;
			cloneObject.m_TextAnnotation = m_TextAnnotation;
			cloneObject.m_IsValidTextAnnotation = m_IsValidTextAnnotation;
			cloneObject.m_Group = m_Group;
			cloneObject.m_IsValidGroup = m_IsValidGroup;
			// Starts from null and copies the child only when one exists, so the clone never
			// shares the content group with the source.
			cloneObject.m_Artifact_Group = null;
			if (m_Artifact_Group != null) cloneObject.m_Artifact_Group = (Artifact_Group)m_Artifact_Group.Clone();
			// The wildcard attribute collection is cloned as well, so attribute changes on the
			// copy leave the source unchanged.
			cloneObject._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			return cloneObject;
		}
		#endregion

		#region Public properties
		protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }

		/// <summary>
		/// Normalizes the value with the Collapse rule, the same whitespace rule the static
		/// metadata declares for Id.
		/// </summary>
		public string Id { set { value = WhitespaceUtils.Collapse(value); m_Id = value; } get { return (m_Id); } }

		/// <summary>
		/// Setting Name always marks it present; reading it while not present throws
		/// LtInvalidStateException, so callers check IsValidName first.
		/// </summary>
		public string Name
		{
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidName = true; m_Name = value;
			}
			get
			{
				if (!m_IsValidName) throw (new LtInvalidStateException("The Property Name is not valid. Set NameValid = true"));
				return m_Name;
			}
		}
		/// <summary>
		/// Setting the flag to false clears m_Name to "" and hides it. Setting it to true exposes
		/// an empty Name.
		/// </summary>
		public bool IsValidName
		{
			get { return m_IsValidName; }
			set
			{
				// Acts only on a change. Assigning Name = "" sets the flag to true as a side
				// effect, and the next line overwrites it with the requested value. For example,
				// false to true leaves Name "" and the flag true.
				if (value != m_IsValidName)
				{
					Name = "";
					m_IsValidName = value;
				}
			}
		}
		/// <summary>
		/// No validity check applies, so the getter never throws.
		/// </summary>
		public Enumerations.Artifact_ArtifactType ArtifactType { set { m_ArtifactType = value; } get { return (m_ArtifactType); } }

		/// <summary>
		/// Same present or absent pattern as Name: the setter marks the attribute present and the
		/// getter throws while it is absent.
		/// </summary>
		public string TextAnnotation
		{
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidTextAnnotation = true; m_TextAnnotation = value;
			}
			get
			{
				if (!m_IsValidTextAnnotation) throw (new LtInvalidStateException("The Property TextAnnotation is not valid. Set TextAnnotationValid = true"));
				return m_TextAnnotation;
			}
		}
		/// <summary>
		/// Same toggle as IsValidName: a change resets the text to "" before applying the requested
		/// flag.
		/// </summary>
		public bool IsValidTextAnnotation
		{
			get { return m_IsValidTextAnnotation; }
			set
			{
				if (value != m_IsValidTextAnnotation)
				{
					TextAnnotation = "";
					m_IsValidTextAnnotation = value;
				}
			}
		}

		/// <summary>
		/// Same present or absent pattern as Name, applied to the Group attribute.
		/// </summary>
		public string Group
		{
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidGroup = true; m_Group = value;
			}
			get
			{
				if (!m_IsValidGroup) throw (new LtInvalidStateException("The Property Group is not valid. Set GroupValid = true"));
				return m_Group;
			}
		}
		/// <summary>
		/// A change resets Group to "" before applying the requested flag, so a hidden Group holds
		/// no stale text.
		/// </summary>
		public bool IsValidGroup
		{
			get { return m_IsValidGroup; }
			set
			{
				if (value != m_IsValidGroup)
				{
					Group = "";
					m_IsValidGroup = value;
				}
			}
		}
		/// <summary>
		/// Accepts null, which drops the nested content group.
		/// </summary>
		public Artifact_Group Artifact_Group { set { if (value == null) m_Artifact_Group = null; else m_Artifact_Group = value; } get { return (m_Artifact_Group); } }
		/// <summary>
		/// Read-only; wildcard attributes are added to or removed from this collection in place.
		/// </summary>
		public AttributeCol AnyAttributes { get { return _anyAttributes; } }
		public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }


		#endregion

		#region ParentClassInfo

		public override XmlObjectBase GetBase() => this;

		protected override ParentElementInfo ClassInfo
		{
			get { return ms_parentElementInfo; }
		}

		#endregion

		#region ChildClassInfo

		protected override ElementInfo[] ClassElementInfo
		{
			get { return ms_elementInfo; }
		}

		protected override AttributeInfo[] ClassAttributeInfo
		{
			get { return ms_attributeInfo; }
		}

		#endregion

		/// <summary>
		/// The element and attribute tables look up properties by name through reflection, so
		/// renaming a property here also requires changing the matching string. Name,
		/// TextAnnotation and Group also name their IsValid property so absent attributes can be
		/// recognized. Id and ArtifactType register no such flag.
		/// </summary>
		static Artifact()
		{
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Artifact", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false );

			// The single child entry is the optional Artifact_Group, registered as a
			// pseudo-element with its own type.
			ms_elementInfo = new ElementInfo[]{ 
				new ElementInfoSeqClsOpt("Artifact_Group", "", typeof(Artifact).GetProperty("Artifact_Group"), XmlObjectBase.XmlElementType.PseudoElement, typeof(Artifact_Group))};
		ms_attributeInfo = new AttributeInfo[]{ 
		new AttributeInfoPrimitive("Id", "", typeof(Artifact).GetProperty("Id"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
		new AttributeInfoPrimitive("Name", "", typeof(Artifact).GetProperty("Name"), typeof(Artifact).GetProperty("IsValidName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
		new AttributeInfoEnum("ArtifactType", "", typeof(Artifact).GetProperty("ArtifactType"), typeof(Enumerations).GetMethod("Artifact_ArtifactTypeFromString"), typeof(Enumerations).GetMethod("Artifact_ArtifactTypeToString"), null),
		new AttributeInfoPrimitive("TextAnnotation", "", typeof(Artifact).GetProperty("TextAnnotation"), typeof(Artifact).GetProperty("IsValidTextAnnotation"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
		new AttributeInfoPrimitive("Group", "", typeof(Artifact).GetProperty("Group"), typeof(Artifact).GetProperty("IsValidGroup"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
	new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Artifact).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)};
		}
	}



	/// <summary>
	/// Content of an Artifact: optional Object, DataObject and NodeGraphicsInfos children, in that
	/// order, followed by foreign elements.
	/// </summary>
	public class Artifact_Group : XmlCommonBase
	{
		protected object_ m_Object;
		protected DataObject m_DataObject;
		protected NodeGraphicsInfos m_NodeGraphicsInfos;
		protected ElementCol m_AnyElement;
		#region ParentClassInfo
		static private ParentElementInfo ms_parentElementInfo;
		#endregion

		#region ChildClassInfo
		static private ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
		#endregion

		#region Constructor/Destructors

		public Artifact_Group()
		{ Init(); }

		public Artifact_Group(string elementName)
		{
			Init();
			_elementName = elementName;
		}
		#endregion

		#region Public methods
		protected override void Init()
		{
			// Each optional child starts as null, meaning absent; the foreign-element collection
			// starts empty.
			Registration.iRegistrationIndicator = 0;
			m_Object = null;
			m_DataObject = null;
			m_NodeGraphicsInfos = null;
			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);

			_elementName = "Artifact_Group";
		}


		public override object Clone()
		{
			// Rebuilds the clone through the named constructor, so its foreign-element collection
			// exists before copying.
			Artifact_Group cloneObject = new Artifact_Group(_elementName);
			cloneObject.m_Object = null;
			if (m_Object != null) cloneObject.m_Object = (object_)m_Object.Clone();
			cloneObject.m_DataObject = null;
			if (m_DataObject != null) cloneObject.m_DataObject = (DataObject)m_DataObject.Clone();
			cloneObject.m_NodeGraphicsInfos = null;
			if (m_NodeGraphicsInfos != null) cloneObject.m_NodeGraphicsInfos = (NodeGraphicsInfos)m_NodeGraphicsInfos.Clone();

			// Copies each foreign element into the clone's own collection, which Init created
			// empty.
			foreach (Element obj in m_AnyElement) cloneObject.m_AnyElement.Add((Element)obj.Clone());

			return cloneObject;
		}
		#endregion

		#region Public properties
		protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }

		/// <summary>
		/// The property is named object_, and the static metadata looks it up by exactly that
		/// string.
		/// </summary>
		public object_ object_ { set { if (value == null) m_Object = null; else m_Object = value; } get { return (m_Object); } }
		public DataObject DataObject { set { if (value == null) m_DataObject = null; else m_DataObject = value; } get { return (m_DataObject); } }
		public NodeGraphicsInfos NodeGraphicsInfos { set { if (value == null) m_NodeGraphicsInfos = null; else m_NodeGraphicsInfos = value; } get { return (m_NodeGraphicsInfos); } }
		public ElementCol AnyElement { get { return (m_AnyElement); } }
		public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }


		#endregion

		#region ParentClassInfo

		public override XmlObjectBase GetBase() => this;

		protected override ParentElementInfo ClassInfo
		{
			get { return ms_parentElementInfo; }
		}

		#endregion

		#region ChildClassInfo

		protected override ElementInfo[] ClassElementInfo
		{
			get { return ms_elementInfo; }
		}

		protected override AttributeInfo[] ClassAttributeInfo
		{
			get { return ms_attributeInfo; }
		}

		#endregion

		static Artifact_Group()
		{
			// Registered as a pseudo-element with no attributes of its own. Its children follow in
			// the sequence Object, DataObject, NodeGraphicsInfos, then untyped foreign elements.
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.PseudoElement, "Artifact_Group", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false );

			ms_elementInfo = new ElementInfo[]{ 
				new ElementInfoSeqClsOpt("Object", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Artifact_Group).GetProperty("object_"), XmlObjectBase.XmlElementType.Element, typeof(object_)),
				new ElementInfoSeqClsOpt("DataObject", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Artifact_Group).GetProperty("DataObject"), XmlObjectBase.XmlElementType.Element, typeof(DataObject)),
				new ElementInfoSeqClsOpt("NodeGraphicsInfos", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Artifact_Group).GetProperty("NodeGraphicsInfos"), XmlObjectBase.XmlElementType.Element, typeof(NodeGraphicsInfos)),
				new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Artifact_Group).GetProperty("AnyElement"))};
		// Empty because this group declares no attributes.
		ms_attributeInfo = new AttributeInfo[]{ 
		};
		}
	}



	/// <summary>
	/// Container element holding a sequence of Artifacts_Group entries plus wildcard attributes.
	/// </summary>
	public class Artifacts : XmlCommonBase
	{
		protected Artifacts_GroupCol m_Artifacts_Group;
		protected AttributeCol _anyAttributes;
		#region ParentClassInfo
		static private ParentElementInfo ms_parentElementInfo;
		#endregion

		#region ChildClassInfo
		static private ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
		#endregion

		#region Constructor/Destructors

		public Artifacts()
		{ Init(); }

		public Artifacts(string elementName)
		{
			Init();
			_elementName = elementName;
		}
		#endregion

		#region Public methods
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// Created with minOccurs 1 and maxOccurs -1. ToXml in Artifacts_GroupCol checks these
			// bounds through ValidateCount before writing.
			m_Artifacts_Group = new Artifacts_GroupCol("Artifacts_Group", "", 1, -1);
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");

			_elementName = "Artifacts";
		}


		public override object Clone()
		{
			// The clone starts with its own empty collection from Init, and each group is cloned
			// into it.
			Artifacts cloneObject = new Artifacts(_elementName);

			foreach (Artifacts_Group obj in m_Artifacts_Group) cloneObject.m_Artifacts_Group.Add((Artifacts_Group)obj.Clone());
			cloneObject._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			return cloneObject;
		}
		#endregion

		#region Public properties
		protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }

		/// <summary>
		/// Read-only; groups are added through the collection's Add and Insert methods.
		/// </summary>
		public Artifacts_GroupCol Artifacts_Group { get { return (m_Artifacts_Group); } }
		public AttributeCol AnyAttributes { get { return _anyAttributes; } }
		public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }


		#endregion

		#region ParentClassInfo

		public override XmlObjectBase GetBase() => this;

		protected override ParentElementInfo ClassInfo
		{
			get { return ms_parentElementInfo; }
		}

		#endregion

		#region ChildClassInfo

		protected override ElementInfo[] ClassElementInfo
		{
			get { return ms_elementInfo; }
		}

		protected override AttributeInfo[] ClassAttributeInfo
		{
			get { return ms_attributeInfo; }
		}

		#endregion

		static Artifacts()
		{
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Artifacts", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false );

			// One collection entry covers all repeated groups; the pseudo-element type keeps them
			// inside Artifacts.
			ms_elementInfo = new ElementInfo[]{ 
				new ElementInfoSeqClsCol("Artifacts_Group", "", typeof(Artifacts).GetProperty("Artifacts_Group"), XmlObjectBase.XmlElementType.PseudoElement)};
		ms_attributeInfo = new AttributeInfo[]{ 
	new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Artifacts).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)};
		}
	}



	/// <summary>
	/// One repeated entry of Artifacts: a mandatory Artifact followed by foreign elements.
	/// </summary>
	public class Artifacts_Group : XmlCommonBase
	{
		protected Artifact m_Artifact;
		protected ElementCol m_AnyElement;
		#region ParentClassInfo
		static private ParentElementInfo ms_parentElementInfo;
		#endregion

		#region ChildClassInfo
		static private ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
		#endregion

		#region Constructor/Destructors

		public Artifacts_Group()
		{ Init(); }

		public Artifacts_Group(string elementName)
		{
			Init();
			_elementName = elementName;
		}
		#endregion

		#region Public methods
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// Creates an empty Artifact up front, so the mandatory child is present as soon as the
			// object exists.
			m_Artifact = new Artifact("Artifact");
			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);

			_elementName = "Artifacts_Group";
		}


		public override object Clone()
		{
			Artifacts_Group cloneObject = new Artifacts_Group(_elementName);
			cloneObject.m_Artifact = null;
			// Copies the Artifact when present; the clone's own Init instance is replaced rather
			// than kept.
			if (m_Artifact != null) cloneObject.m_Artifact = (Artifact)m_Artifact.Clone();

			foreach (Element obj in m_AnyElement) cloneObject.m_AnyElement.Add((Element)obj.Clone());

			return cloneObject;
		}
		#endregion

		#region Public properties
		protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }

		/// <summary>
		/// Rejects null through Throw_IfPropertyIsNull, keeping the mandatory child non-null.
		/// </summary>
		public Artifact Artifact { set { Throw_IfPropertyIsNull(value, "Artifact"); m_Artifact = value; } get { return (m_Artifact); } }
		public ElementCol AnyElement { get { return (m_AnyElement); } }
		public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }


		#endregion

		#region ParentClassInfo

		public override XmlObjectBase GetBase() => this;

		protected override ParentElementInfo ClassInfo
		{
			get { return ms_parentElementInfo; }
		}

		#endregion

		#region ChildClassInfo

		protected override ElementInfo[] ClassElementInfo
		{
			get { return ms_elementInfo; }
		}

		protected override AttributeInfo[] ClassAttributeInfo
		{
			get { return ms_attributeInfo; }
		}

		#endregion

		static Artifacts_Group()
		{
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.PseudoElement, "Artifacts_Group", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false );

			// Artifact is registered with the mandatory entry type, unlike the optional entries of
			// Artifact_Group.
			ms_elementInfo = new ElementInfo[]{ 
				new ElementInfoSeqClsMnd("Artifact", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Artifacts_Group).GetProperty("Artifact"), XmlObjectBase.XmlElementType.Element, typeof(Artifact), false),
				new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Artifacts_Group).GetProperty("AnyElement"))};
		ms_attributeInfo = new AttributeInfo[]{ 
		};
		}
	}



	/// <summary>
	/// Typed list of Artifacts_Group that reads and writes its items as consecutive siblings.
	/// </summary>
	public class Artifacts_GroupCol : XmlCollectionCommonBase
	{
		protected string _targetNamespace;
		#region Constructor/Destructors

		/// <summary>
		/// Internal, so instances come from owning classes such as Artifacts.Init with their
		/// occurrence bounds.
		/// </summary>
		internal Artifacts_GroupCol( string elementName, string targetNamespace, int minOccurs, int maxOccurs )
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Returns the instance it was given, so a caller can add and configure a group in one
		/// expression.
		/// </summary>
		public new Artifacts_Group Add( Artifacts_Group newCls )
		{
			base.Add( newCls );
			return newCls;
		}


		/// <summary>
		/// Builds a new group named with this collection's element name, so every item shares that
		/// name.
		/// </summary>
		public new Artifacts_Group Add()
		{
			Artifacts_Group newCls = new Artifacts_Group(_elementName);
			base.Add( newCls );
			return newCls;
		}


		/// <summary>
		/// Writes straight to _coll rather than going through the Add methods.
		/// </summary>
		public void Insert(int index, Artifacts_Group obj)
		{
			_coll.Insert(index, obj);
		}


		public Artifacts_Group this[int index]
		{
			get { return (Artifacts_Group)_coll[index]; }
		}


		public override Object Clone()
		{
			// Copies the name, namespace and occurrence bounds, then clones each item so no group
			// is shared.
			Artifacts_GroupCol cloneObject = new Artifacts_GroupCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);

			foreach (Artifacts_Group item in _coll) cloneObject.Add((Artifacts_Group)item.Clone());
			return cloneObject;
		}
		#endregion

		/// <summary>
		/// Checks the item count first, then writes each group under the collection's own target
		/// namespace.
		/// </summary>
		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			ValidateCount( context );

			foreach (Artifacts_Group cls in _coll) base.ToXml(cls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
		}

		/// <summary>
		/// Reads groups until one consumes nothing. XmlObjectBase.FromXml returns the next unread
		/// element, and an unchanged element means the current one is not a group. For example,
		/// with three Artifact siblings and then some other element, three groups are added. The
		/// fourth pass returns that other element, which then goes back to the caller.
		/// </summary>
		protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
		{
			while (xmlChild != null)
			{
				Artifacts_Group newObject = new Artifacts_Group(_elementName);

				XmlElement tmpNextEle = XmlObjectBase.FromXml(newObject.GetBase(), xmlParent, xmlChild, context);
				// Stops before Add, so an attempt that reads nothing never adds an empty group.
				if (tmpNextEle == xmlChild) break;
				Add(newObject);
				xmlChild = tmpNextEle;
			}

			return xmlChild;
		}

		/// <summary>
		/// Both namespace properties return the namespace given at construction, which Artifacts
		/// passes as "".
		/// </summary>
		protected override string TargetNamespace { get { return _targetNamespace; } }
		public override string Namespace { get { return _targetNamespace; } }


		
	}


}
