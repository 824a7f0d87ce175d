/*
 * Models a web-service element of an XPDL workflow document, and its children, as objects that the
 * XmlObjectBase machinery writes to and reads from XML. A WebService holds one required
 * WebServiceOperation, a collection of WebServiceFaultCatch entries, and wildcard elements and
 * attributes; each fault catch holds an optional Message and a required choice between a
 * BlockActivity and a TransitionRef. Each class fills static metadata in its static constructor,
 * binding XML names to its public properties by reflection, and the base classes use that metadata
 * to serialize and parse. Optional string attributes whose absence differs from an empty value
 * pair with an IsValid flag that must be true before the getter is read.
 */
using System;
using LiquidTechnologies.LtXmlLib5;
using System.Xml;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
	#region class WebService

	/// <summary>
	/// Top of this object group; its children are serialized in the order given by its element
	/// metadata.
	/// </summary>
	public class WebService : XPDL2.XmlCommonBase {

		#region declarations

		/// <summary>
		/// Has no presence flag, so an absent InputMsgName and an empty one both read back as "".
		/// </summary>
		protected string m_InputMsgName;
		/// <summary>
		/// Records whether OutputMsgName is present; while false, the OutputMsgName getter throws.
		/// </summary>
		protected bool m_IsValidOutputMsgName;
		protected string m_OutputMsgName;
		protected WebServiceOperation m_WebServiceOperation;
		protected WebServiceFaultCatchCol m_WebServiceFaultCatch;
		protected ElementCol	m_AnyElement;
		protected AttributeCol _anyAttributes;
		#endregion declarations

		#region constructors

		/// <summary>
		/// Init creates the required operation and empty collections, so a new instance already has
		/// every mandatory child.
		/// </summary>
		public WebService() {
			Init();
		}

		/// <summary>
		/// Init runs first, so the given name overwrites the default "WebService" that Init
		/// assigns.
		/// </summary>
		public WebService(string elementName) {
			Init();
			_elementName = elementName;
		}

		protected override void Init() {
			// Resets the static XPDL2.Registration.iRegistrationIndicator to 0; every Init in this
			// group writes this same shared value.
			XPDL2.Registration.iRegistrationIndicator = 0;
			m_InputMsgName = "";
			m_OutputMsgName = "";
			m_IsValidOutputMsgName = false;
			m_WebServiceOperation = new WebServiceOperation("WebServiceOperation");
			// Bounds 0 and -1 are stored on the collection and later passed to ValidateCount
			// before its items are written.
			m_WebServiceFaultCatch = new WebServiceFaultCatchCol("WebServiceFaultCatch", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			// Wildcard holder for child elements from namespaces other than the target one,
			// following the XML Schema "##other" convention.
			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "WebService";
		}
		#endregion constructors

		#region Clone

		public override object Clone() {
			// Passing _elementName keeps a renamed instance's tag; the constructor's Init builds
			// fresh empty collections that the loops below fill.
			WebService newCopy = new WebService(_elementName);
			newCopy.m_InputMsgName = m_InputMsgName;
			newCopy.m_OutputMsgName = m_OutputMsgName;
			newCopy.m_IsValidOutputMsgName = m_IsValidOutputMsgName;
			// Drops the operation Init created, then puts a clone of the source's operation in its
			// place when there is one.
			newCopy.m_WebServiceOperation = null;
			if (m_WebServiceOperation != null) newCopy.m_WebServiceOperation = (WebServiceOperation) ((XmlObjectBase) (m_WebServiceOperation)).Clone();
			// Each fault catch is cloned before it is added, so the copy and the original hold no
			// catch object in common.
			foreach (WebServiceFaultCatch m_WebServiceFaultCatch_loopVariable in m_WebServiceFaultCatch) newCopy.m_WebServiceFaultCatch.Add((WebServiceFaultCatch) ((XmlObjectBase) (m_WebServiceFaultCatch_loopVariable)).Clone());
			foreach (Element m_AnyElement_loopVariable in m_AnyElement) newCopy.m_AnyElement.Add((Element) ((XmlObjectBase) (m_AnyElement_loopVariable)).Clone());
			// Replaces the attribute collection that Init created with a clone of this one.
			newCopy._anyAttributes = (AttributeCol) ((XmlObjectBase)(_anyAttributes)).Clone();
			return newCopy;
		}
		#endregion Clone

		#region Properties

		protected override string TargetNamespace {
			get {
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}

		public string InputMsgName {
			get {
				return m_InputMsgName;
			}
			set {
				// Applies the Preserve whitespace rule, the same rule declared for this attribute
				// in the static metadata.
				value = WhitespaceUtils.Preserve(value);
				m_InputMsgName = value;
			}
		}

		public string OutputMsgName {
			get {
				// Reading before any value is set, or after IsValidOutputMsgName is set to false,
				// throws instead of returning "".
				if (!m_IsValidOutputMsgName) throw new LtInvalidStateException("The Property OutputMsgName is not valid. Set OutputMsgNameValid = true");
				return m_OutputMsgName;
			}
			set {
				value = WhitespaceUtils.Preserve(value);
				// Any assignment, even "", marks the attribute present.
				m_IsValidOutputMsgName = true;
				m_OutputMsgName = value;
			}
		}

		public bool IsValidOutputMsgName {
			get {
				return m_IsValidOutputMsgName;
			}
			set {
				// Trace: from true to false, OutputMsgName = "" stores "" and leaves the flag
				// true, then the flag becomes false. From false to true, "" is stored and the
				// getter returns "". Setting the current value does nothing and keeps the stored
				// name.
				if (value != m_IsValidOutputMsgName) {
					OutputMsgName = "";
					m_IsValidOutputMsgName = value;
				}
			}
		}

		public WebServiceOperation WebServiceOperation {
			get {
				return m_WebServiceOperation;
			}
			set {
				// Null is rejected because the metadata marks WebServiceOperation as a required
				// child.
				Throw_IfPropertyIsNull(value, "WebServiceOperation");
				m_WebServiceOperation = value;
			}
		}

		/// <summary>
		/// Read-only; callers add or remove catches through the returned collection.
		/// </summary>
		public WebServiceFaultCatchCol WebServiceFaultCatch {
			get {
				return m_WebServiceFaultCatch;
			}
		}

		public ElementCol AnyElement {
			get {
				return m_AnyElement;
			}
		}

		public AttributeCol AnyAttributes {
			get {
				return _anyAttributes;
			}
		}

		public override string Namespace {
			get {
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}

		#endregion Properties

		#region virtual methods

		/// <summary>
		/// Base classes and collections call GetBase to reach the object whose metadata drives
		/// serialization; here that is the instance itself.
		/// </summary>
		public override XmlObjectBase GetBase() {
			return this;
		}

		/*
		Here I define the meta-data (ClassInfo, ClassElementInfo, and ClassAttributeInfo) describing this class.
		I do this as static data rather than dynamic data to save memory on every class instance.
		The base classes use this data (where needed) to dynamically process the request.
		*/
		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		/// <summary>
		/// Static, so every instance shares one metadata object.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo;

		protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
		private static ElementInfo[] ms_elementInfo;

		protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
		private static AttributeInfo[] ms_attributeInfo;


		// We have to use a static constructor so that we can initialize some static read-only
		// meta-data for this object.
		static WebService() {
			// Set meta data about this class
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "WebService", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
			// Each entry binds an XML child name to a property through typeof(...).GetProperty;
			// renaming a property makes GetProperty return null, which breaks that binding.
			ms_elementInfo = new ElementInfo[] { 
				// Sequence/Class/Required
				new ElementInfoSeqClsMnd("WebServiceOperation", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WebService).GetProperty("WebServiceOperation"), XmlObjectBase.XmlElementType.Element, typeof(WebServiceOperation), true),
				// Sequence/Class/Collection
				new ElementInfoSeqClsCol("WebServiceFaultCatch","http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WebService).GetProperty("WebServiceFaultCatch"), XmlObjectBase.XmlElementType.Element),
				// Sequence/Untyped/Collection
				new ElementInfoSeqUntpdCol("AnyElement", "", typeof(WebService).GetProperty("AnyElement"))
				};
			// The OutputMsgName entry also names IsValidOutputMsgName, linking the attribute to
			// its presence flag; InputMsgName has no such flag.
			ms_attributeInfo = new AttributeInfo[] { 
				// Primitive/Optional
				new AttributeInfoPrimitive("InputMsgName", "", typeof(WebService).GetProperty("InputMsgName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
				// Primitive/Optional
				new AttributeInfoPrimitive("OutputMsgName", "", typeof(WebService).GetProperty("OutputMsgName"), typeof(WebService).GetProperty("IsValidOutputMsgName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
				// Any
				new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WebService).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
				};
		}
		#endregion virtual methods
	}
	#endregion class WebService

	#region class WebServiceFaultCatch

	/// <summary>
	/// One fault handler: an optional Message, a required BlockActivity-or-TransitionRef choice,
	/// and wildcard content.
	/// </summary>
	public class WebServiceFaultCatch : XPDL2.XmlCommonBase {

		#region declarations

		protected bool m_IsValidFaultName;
		protected string m_FaultName;
		/// <summary>
		/// Optional child; null means the Message element is absent.
		/// </summary>
		protected MessageType m_Message;
		protected WebServiceFaultCatch_Choice m_WebServiceFaultCatch_Choice;
		protected ElementCol	m_AnyElement;
		protected AttributeCol _anyAttributes;
		#endregion declarations

		#region constructors

		public WebServiceFaultCatch() {
			Init();
		}

		public WebServiceFaultCatch(string elementName) {
			Init();
			_elementName = elementName;
		}

		/// <summary>
		/// Unlike WebServiceOperation, Message starts null, while the required choice starts as an
		/// empty instance.
		/// </summary>
		protected override void Init() {
			XPDL2.Registration.iRegistrationIndicator = 0;
			m_FaultName = "";
			m_IsValidFaultName = false;
			m_Message = null;
			m_WebServiceFaultCatch_Choice = new WebServiceFaultCatch_Choice("WebServiceFaultCatch_Choice");
			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "WebServiceFaultCatch";
		}
		#endregion constructors

		#region Clone

		public override object Clone() {
			WebServiceFaultCatch newCopy = new WebServiceFaultCatch(_elementName);
			newCopy.m_FaultName = m_FaultName;
			newCopy.m_IsValidFaultName = m_IsValidFaultName;
			newCopy.m_Message = null;
			// Clones Message only when one is set, so a copy of a catch without a Message stays
			// without one.
			if (m_Message != null) newCopy.m_Message = (MessageType) ((XmlObjectBase) (m_Message)).Clone();
			newCopy.m_WebServiceFaultCatch_Choice = null;
			// The choice is cloned as a whole, so its recorded selection carries over to the copy.
			if (m_WebServiceFaultCatch_Choice != null) newCopy.m_WebServiceFaultCatch_Choice = (WebServiceFaultCatch_Choice) ((XmlObjectBase) (m_WebServiceFaultCatch_Choice)).Clone();
			foreach (Element m_AnyElement_loopVariable in m_AnyElement) newCopy.m_AnyElement.Add((Element) ((XmlObjectBase) (m_AnyElement_loopVariable)).Clone());
			newCopy._anyAttributes = (AttributeCol) ((XmlObjectBase)(_anyAttributes)).Clone();
			return newCopy;
		}
		#endregion Clone

		#region Properties

		protected override string TargetNamespace {
			get {
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}

		public string FaultName {
			get {
				if (!m_IsValidFaultName) throw new LtInvalidStateException("The Property FaultName is not valid. Set FaultNameValid = true");
				return m_FaultName;
			}
			set {
				// Collapse trims the value and reduces inner runs of whitespace to single spaces,
				// e.g. "  Err   X " becomes "Err X"; this matches the Collapse rule in the
				// metadata.
				value = WhitespaceUtils.Collapse(value);
				m_IsValidFaultName = true;
				m_FaultName = value;
			}
		}

		public bool IsValidFaultName {
			get {
				return m_IsValidFaultName;
			}
			set {
				if (value != m_IsValidFaultName) {
					// Same toggle as IsValidOutputMsgName: a change of state always stores ""
					// first, so turning the flag back on yields an empty FaultName.
					FaultName = "";
					m_IsValidFaultName = value;
				}
			}
		}

		public MessageType Message {
			get {
				return m_Message;
			}
			set {
				if (value == null)
					m_Message = null;
				else {
					// Gives the assigned object the element name "Message", the name registered
					// for it in the metadata, whatever name it had before.
					SetElementName(value, "Message");
					m_Message = value;
				}
			}
		}

		public WebServiceFaultCatch_Choice WebServiceFaultCatch_Choice {
			get {
				return m_WebServiceFaultCatch_Choice;
			}
			set {
				// Null is rejected because the choice is a required member of the sequence.
				Throw_IfPropertyIsNull(value, "WebServiceFaultCatch_Choice");
				m_WebServiceFaultCatch_Choice = value;
			}
		}

		public ElementCol AnyElement {
			get {
				return m_AnyElement;
			}
		}

		public AttributeCol AnyAttributes {
			get {
				return _anyAttributes;
			}
		}

		public override string Namespace {
			get {
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}

		#endregion Properties

		#region virtual methods

		public override XmlObjectBase GetBase() {
			return this;
		}

		/*
		Here I define the meta-data (ClassInfo, ClassElementInfo, and ClassAttributeInfo) describing this class.
		I do this as static data rather than dynamic data to save memory on every class instance.
		The base classes use this data (where needed) to dynamically process the request.
		*/
		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		private static ParentElementInfo ms_parentElementInfo;

		protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
		private static ElementInfo[] ms_elementInfo;

		protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
		private static AttributeInfo[] ms_attributeInfo;


		// We have to use a static constructor so that we can initialize some static read-only
		// meta-data for this object.
		static WebServiceFaultCatch() {
			// Set meta data about this class
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "WebServiceFaultCatch", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
			// The choice entry has an empty namespace and the Group type, so it adds no tag of its
			// own and its selected element sits directly inside WebServiceFaultCatch.
			ms_elementInfo = new ElementInfo[] { 
				// Sequence/Class/Optional
				new ElementInfoSeqClsOpt("Message","http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WebServiceFaultCatch).GetProperty("Message"), XmlObjectBase.XmlElementType.Element, typeof(MessageType)),
				// Sequence/Class/Required
				new ElementInfoSeqClsMnd("WebServiceFaultCatch_Choice", "", typeof(WebServiceFaultCatch).GetProperty("WebServiceFaultCatch_Choice"), XmlObjectBase.XmlElementType.Group, typeof(WebServiceFaultCatch_Choice), false),
				// Sequence/Untyped/Collection
				new ElementInfoSeqUntpdCol("AnyElement", "", typeof(WebServiceFaultCatch).GetProperty("AnyElement"))
				};
			ms_attributeInfo = new AttributeInfo[] { 
				// Primitive/Optional
				new AttributeInfoPrimitive("FaultName", "", typeof(WebServiceFaultCatch).GetProperty("FaultName"), typeof(WebServiceFaultCatch).GetProperty("IsValidFaultName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
				// Any
				new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WebServiceFaultCatch).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
				};
		}
		#endregion virtual methods
	}
	#endregion class WebServiceFaultCatch

	#region class WebServiceFaultCatch_Choice

	/// <summary>
	/// Holds at most one of BlockActivity or TransitionRef, with _validElement naming the one that
	/// is set.
	/// </summary>
	public class WebServiceFaultCatch_Choice : XPDL2.XmlCommonBase {

		#region declarations

		protected BlockActivity m_BlockActivity;
		protected TransitionRef m_TransitionRef;
		/// <summary>
		/// Either "", "BlockActivity" or "TransitionRef"; exposed as ChoiceSelectedElement.
		/// </summary>
		protected string _validElement;
		#endregion declarations

		#region constructors

		public WebServiceFaultCatch_Choice() {
			Init();
		}

		public WebServiceFaultCatch_Choice(string elementName) {
			Init();
			_elementName = elementName;
		}

		protected override void Init() {
			XPDL2.Registration.iRegistrationIndicator = 0;
			m_BlockActivity = null;
			m_TransitionRef = null;
			_elementName = "WebServiceFaultCatch_Choice";
			_validElement = "";
		}

		/// <summary>
		/// Nulls both members and records the new selection, so a setter that calls it first leaves
		/// only its own member set.
		/// </summary>
		protected void ClearChoice(string selectedElement) {
			m_BlockActivity = null;
			m_TransitionRef = null;
			_validElement = selectedElement;
		}
		#endregion constructors

		#region Clone

		public override object Clone() {
			WebServiceFaultCatch_Choice newCopy = new WebServiceFaultCatch_Choice(_elementName);
			newCopy.m_BlockActivity = null;
			if (m_BlockActivity != null) newCopy.m_BlockActivity = (BlockActivity) ((XmlObjectBase) (m_BlockActivity)).Clone();
			newCopy.m_TransitionRef = null;
			if (m_TransitionRef != null) newCopy.m_TransitionRef = (TransitionRef) ((XmlObjectBase) (m_TransitionRef)).Clone();
			// Copies the selection name, so the copy reports the same ChoiceSelectedElement as the
			// source.
			newCopy._validElement = _validElement;
			return newCopy;
		}
		#endregion Clone

		#region Properties

		protected override string TargetNamespace {
			get {
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}

		public BlockActivity BlockActivity {
			get {
				return m_BlockActivity;
			}
			set {
				// Trace: with TransitionRef set, assigning an object here nulls TransitionRef and
				// records "BlockActivity". Assigning null clears both members and leaves the
				// selection "".
				ClearChoice((value == null) ? "" : "BlockActivity");
				if (value == null)
					m_BlockActivity = null;
				else
					m_BlockActivity = value;
			}
		}

		public TransitionRef TransitionRef {
			get {
				return m_TransitionRef;
			}
			set {
				// Mirrors the BlockActivity setter, so assigning null here also clears any
				// BlockActivity.
				ClearChoice((value == null) ? "" : "TransitionRef");
				if (value == null)
					m_TransitionRef = null;
				else
					m_TransitionRef = value;
			}
		}

		public string ChoiceSelectedElement {
			get {
				return _validElement;
			}
		}

		public override string Namespace {
			get {
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}

		#endregion Properties

		#region virtual methods

		public override XmlObjectBase GetBase() {
			return this;
		}

		/*
		Here I define the meta-data (ClassInfo, ClassElementInfo, and ClassAttributeInfo) describing this class.
		I do this as static data rather than dynamic data to save memory on every class instance.
		The base classes use this data (where needed) to dynamically process the request.
		*/
		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		private static ParentElementInfo ms_parentElementInfo;

		protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
		private static ElementInfo[] ms_elementInfo;

		protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
		private static AttributeInfo[] ms_attributeInfo;


		// We have to use a static constructor so that we can initialize some static read-only
		// meta-data for this object.
		static WebServiceFaultCatch_Choice() {
			// Set meta data about this class
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.Group, "WebServiceFaultCatch_Choice", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
			ms_elementInfo = new ElementInfo[] { 
				// Choice/Class/Optional
				new ElementInfoChoiceClsOpt("BlockActivity","http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WebServiceFaultCatch_Choice).GetProperty("BlockActivity"), XmlObjectBase.XmlElementType.Element, typeof(BlockActivity)),
				// Choice/Class/Optional
				new ElementInfoChoiceClsOpt("TransitionRef","http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WebServiceFaultCatch_Choice).GetProperty("TransitionRef"), XmlObjectBase.XmlElementType.Element, typeof(TransitionRef))
				};
			// The choice group has no attributes, so an empty array is stored.
			AttributeInfo[] ms_attributeInfo2 = new AttributeInfo[] { 
				};
			ms_attributeInfo = ms_attributeInfo2;
		}
		#endregion virtual methods
	}
	#endregion class WebServiceFaultCatch_Choice

	#region class WebServiceFaultCatchCol

	/// <summary>
	/// Typed list of WebServiceFaultCatch objects; it knows its element name, namespace and
	/// occurrence bounds so it can write and read the repeated elements itself.
	/// </summary>
	public class WebServiceFaultCatchCol : XPDL2.XmlCollectionCommonBase {
		protected string _targetNamespace;

		/// <summary>
		/// Internal, so only code in this assembly can create these collections; the owning class
		/// supplies the name and bounds.
		/// </summary>
		internal WebServiceFaultCatchCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs) : base() {
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}

		/// <summary>
		/// Returns the same object it was given, so the call can be used inside an expression.
		/// </summary>
		public WebServiceFaultCatch Add(WebServiceFaultCatch newCls) {
			Add((object) newCls);
			return newCls;
		}

		/// <summary>
		/// The new catch takes the collection's element name, so it serializes under the same tag
		/// as the other entries.
		/// </summary>
		public WebServiceFaultCatch Add() {
			WebServiceFaultCatch newCls;
			newCls = new WebServiceFaultCatch(_elementName);
			Add((object) newCls);
			return newCls;
		}

		/// <summary>
		/// Writes straight to the underlying _coll rather than going through Add(object).
		/// </summary>
		public void Insert(int index, WebServiceFaultCatch obj) {
			_coll.Insert(index, obj);
		}

		/// <summary>
		/// Read-only indexer that casts the stored object back to WebServiceFaultCatch.
		/// </summary>
		public WebServiceFaultCatch this[int index] {
			get {
				return (WebServiceFaultCatch) _coll[index];
			}
		}

		/*
		Create a copy of this collection
		*/
		public override object Clone() {
			// Keeps name, namespace and bounds, then clones each entry into the new collection.
			WebServiceFaultCatchCol newCopy = new WebServiceFaultCatchCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach (WebServiceFaultCatch thisCls in _coll) newCopy.Add((WebServiceFaultCatch) ((XmlObjectBase) (thisCls)).Clone());
			return newCopy;
		}


		/*
		Convert this collection to an XML format suitable for serialization
		*/
		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice) {
			// Checks the item count against the stored bounds before any item is written.
			ValidateCount(context);
			// Items are written with namespace registration turned off and the collection's target
			// namespace.
			foreach (WebServiceFaultCatch thisCls in _coll) base.ToXml(((XmlObjectBase) thisCls).GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
		}

		/*
		Fill this collection from an XML format suitable for de-serialization
		*/
		protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice) {
			// Consumes consecutive matching sibling elements and returns the first node it did not
			// consume, or null when the siblings run out, so the parent parser carries on from
			// there.
			while (xmlChild != null) {
				// Nodes that are not elements are skipped; at the first element whose name does
				// not match, the loop breaks.
				if (xmlChild.NodeType == XmlNodeType.Element) {
					// check the local name to see if it is a match. Only need to check the first element
					if (! XmlObjectBase.DoesElementNameMatch(context, (XmlElement) xmlChild, _elementName, _targetNamespace)) break;
					// Trace: with siblings catch, catch, foreign element, the loop adds two
					// entries and returns the foreign element.
					WebServiceFaultCatch newCls = new WebServiceFaultCatch(_elementName);
					// Fills the new catch from this element, starting at its first child element.
					XmlObjectBase.FromXml(((XmlObjectBase) newCls).GetBase(), (XmlElement) xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
					base.Add((object) newCls);
				}
				xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild);
			}
			return xmlChild;
		}

		/// <summary>
		/// Comes from the constructor, so each collection can carry its own namespace.
		/// </summary>
		protected override string TargetNamespace {
			get {
				return _targetNamespace;
			}
		}

		public override string Namespace {
			get {
				return _targetNamespace;
			}
		}

	}
	#endregion class WebServiceFaultCatchCol

	#region class WebServiceOperation

	/// <summary>
	/// An operation: an OperationName attribute, a required choice group, and wildcard content.
	/// </summary>
	public class WebServiceOperation : XPDL2.XmlCommonBase {

		#region declarations

		/// <summary>
		/// No presence flag; absence and an empty name both read as "".
		/// </summary>
		protected string m_OperationName;
		protected WebServiceOperation_Choice m_WebServiceOperation_Choice;
		protected ElementCol	m_AnyElement;
		protected AttributeCol _anyAttributes;
		#endregion declarations

		#region constructors

		public WebServiceOperation() {
			Init();
		}

		public WebServiceOperation(string elementName) {
			Init();
			_elementName = elementName;
		}

		protected override void Init() {
			XPDL2.Registration.iRegistrationIndicator = 0;
			m_OperationName = "";
			// The required choice starts as an empty instance, so a new operation never holds a
			// null choice.
			m_WebServiceOperation_Choice = new WebServiceOperation_Choice("WebServiceOperation_Choice");
			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "WebServiceOperation";
		}
		#endregion constructors

		#region Clone

		public override object Clone() {
			WebServiceOperation newCopy = new WebServiceOperation(_elementName);
			newCopy.m_OperationName = m_OperationName;
			newCopy.m_WebServiceOperation_Choice = null;
			// Clones the choice when it is set, replacing the one the copy's Init created.
			if (m_WebServiceOperation_Choice != null) newCopy.m_WebServiceOperation_Choice = (WebServiceOperation_Choice) ((XmlObjectBase) (m_WebServiceOperation_Choice)).Clone();
			foreach (Element m_AnyElement_loopVariable in m_AnyElement) newCopy.m_AnyElement.Add((Element) ((XmlObjectBase) (m_AnyElement_loopVariable)).Clone());
			newCopy._anyAttributes = (AttributeCol) ((XmlObjectBase)(_anyAttributes)).Clone();
			return newCopy;
		}
		#endregion Clone

		#region Properties

		protected override string TargetNamespace {
			get {
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}

		public string OperationName {
			get {
				return m_OperationName;
			}
			set {
				// Preserve rule, matching this attribute's entry in the metadata.
				value = WhitespaceUtils.Preserve(value);
				m_OperationName = value;
			}
		}

		public WebServiceOperation_Choice WebServiceOperation_Choice {
			get {
				return m_WebServiceOperation_Choice;
			}
			set {
				// Null is rejected because the metadata marks the choice group as required.
				Throw_IfPropertyIsNull(value, "WebServiceOperation_Choice");
				m_WebServiceOperation_Choice = value;
			}
		}

		public ElementCol AnyElement {
			get {
				return m_AnyElement;
			}
		}

		public AttributeCol AnyAttributes {
			get {
				return _anyAttributes;
			}
		}

		public override string Namespace {
			get {
				return "http://www.wfmc.org/2004/XPDL2.0alpha";
			}
		}

		#endregion Properties

		#region virtual methods

		public override XmlObjectBase GetBase() {
			return this;
		}

		/*
		Here I define the meta-data (ClassInfo, ClassElementInfo, and ClassAttributeInfo) describing this class.
		I do this as static data rather than dynamic data to save memory on every class instance.
		The base classes use this data (where needed) to dynamically process the request.
		*/
		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
		private static ParentElementInfo ms_parentElementInfo;

		protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
		private static ElementInfo[] ms_elementInfo;

		protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }
		private static AttributeInfo[] ms_attributeInfo;


		// We have to use a static constructor so that we can initialize some static read-only
		// meta-data for this object.
		static WebServiceOperation() {
			// Set meta data about this class
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "WebServiceOperation", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
			// The choice is registered as a Group with an empty namespace, so its members are
			// written directly inside WebServiceOperation.
			ms_elementInfo = new ElementInfo[] { 
				// Sequence/Class/Required
				new ElementInfoSeqClsMnd("WebServiceOperation_Choice", "", typeof(WebServiceOperation).GetProperty("WebServiceOperation_Choice"), XmlObjectBase.XmlElementType.Group, typeof(WebServiceOperation_Choice), false),
				// Sequence/Untyped/Collection
				new ElementInfoSeqUntpdCol("AnyElement", "", typeof(WebServiceOperation).GetProperty("AnyElement"))
				};
			// OperationName is listed without a presence property, unlike OutputMsgName and
			// FaultName.
			ms_attributeInfo = new AttributeInfo[] { 
				// Primitive/Optional
				new AttributeInfoPrimitive("OperationName", "", typeof(WebServiceOperation).GetProperty("OperationName"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("",-1,-1,"","","","",-1), null),
				// Any
				new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(WebServiceOperation).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
				};
		}
		#endregion virtual methods
	}
	#endregion class WebServiceOperation
}
