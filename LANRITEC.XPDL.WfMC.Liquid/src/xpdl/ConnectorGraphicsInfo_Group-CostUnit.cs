#pragma warning disable 108,109


#region Using directives

using System;
using System.Xml;
using LiquidTechnologies.LtXmlLib5;
using XmlWriter = LiquidTechnologies.LtXmlLib5.XmlWriter;

using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

#endregion
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
    /// <summary>
    /// A class corresponding to the ConnectorGraphicsInfo_Group group
    /// </summary>
    public class ConnectorGraphicsInfo_Group : XmlCommonBase {
        protected CoordinatesCol m_Coordinates;
        protected ElementCol m_AnyElement;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public ConnectorGraphicsInfo_Group() { Init(); }

        /// <summary>
        /// Init runs first and sets the default name, and the given name then overrides it.
        /// Reversing the two lines would always restore the default.
        /// </summary>
        public ConnectorGraphicsInfo_Group(string elementName) {
            Init();
            _elementName = elementName;
        }

        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            // Both collections accept zero or more items and start empty, so a new group writes no
            // child elements.
            m_Coordinates = new CoordinatesCol("Coordinates", @"http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            m_AnyElement = new ElementCol("", "##other", @"http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _elementName = "ConnectorGraphicsInfo_Group";
        }

        /// <summary>
        /// Recusively clones a complete object tree starting at the current object. Collections are cloned, metadata is included as well, but not copied.
        /// </summary>
        /// <returns>The cloned object</returns>
        public override object Clone() {
            // The element name is carried over so a renamed instance clones under the same name.
            // Each child is cloned, so the copy shares no child objects with the source.
            ConnectorGraphicsInfo_Group newObj = new ConnectorGraphicsInfo_Group(_elementName);
            foreach(Coordinates child in m_Coordinates) newObj.m_Coordinates.Add((Coordinates)child.Clone());
            foreach(Element child in m_AnyElement) newObj.m_AnyElement.Add((Element)child.Clone());
            return newObj;
        }

        /// <summary>
        /// The namespace this class is an instance of
        /// </summary>
        protected override string TargetNamespace {
            get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }

        /// <summary>
        /// Access content values of child elements in this group - use these to compose a choice sequence.
        /// </summary>
        public CoordinatesCol Coordinates {
            get { return m_Coordinates; }
        }

        /// <summary>
        /// Contains generalized content in the form of an XML.  Readers are expected to preserve this contents as a blackbox which can be round-tripped.  The reader may be informed of the constraints on this content by specified schema (the ##other means that it can be a namespace qualified element from any namespace except the target namespace of this XML, however the groupt should define it further).
        ///</summary>
        public ElementCol AnyElement {
            get { return m_AnyElement; }
        }

        /// <summary>
        /// The namespace this class is an instance of
        /// </summary>
        public override string Namespace {
            get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }

        public override XmlObjectBase GetBase() {
            return this;
        }

        /// <summary>
        /// Returns a class containing metadata about this class.
        /// </summary>
        protected override ParentElementInfo ClassInfo {
            get { return ms_parentElementInfo; }
        }

        /// <summary>
        /// Returns a class containing metadata about attributes of this class.
        /// </summary>
        protected override AttributeInfo[] ClassAttributeInfo {
            get { return ms_attributeInfo; }
        }

        /// <summary>
        /// Returns a class containing metadata about elements of this class.
        /// </summary>
        protected override ElementInfo[] ClassElementInfo {
            get { return ms_elementInfo; }
        }

        static ConnectorGraphicsInfo_Group() {
            // Registered as a sequence group with no attributes, so only child elements are read
            // and written.
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.None, XmlElementType.Group, "ConnectorGraphicsInfo_Group", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);

            ms_elementInfo = new ElementInfo[2];
            ElementInfo[] childInfo = ms_elementInfo;
            // Array order is sequence order: Coordinates elements are expected before any foreign
            // element. The property is found by the string "Coordinates", so renaming it breaks
            // the binding silently.
            childInfo[0] = new ElementInfoSeqClsCol("Coordinates", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ConnectorGraphicsInfo_Group).GetProperty("Coordinates"), XmlElementType.Element);
            // Foreign-namespace elements after the coordinates are kept in AnyElement for
            // round-tripping.
            childInfo[1] = new ElementInfoSeqUntpdCol("AnyElement", "", typeof(ConnectorGraphicsInfo_Group).GetProperty("AnyElement"));

            AttributeInfo[] attributeInfo = new AttributeInfo[0];
            ms_attributeInfo = attributeInfo;

        }
    }


    public class ConnectorGraphicsInfoCol : XmlCollectionCommonBase {
        protected string _targetNamespace;
        internal ConnectorGraphicsInfoCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs) {
            _targetNamespace = targetNamespace;
            _elementName  = elementName;
            _minOccurs = minOccurs;
            _maxOccurs = maxOccurs;
        }
        public ConnectorGraphicsInfo Add(ConnectorGraphicsInfo newCls) {
            base.Add(newCls);
            return newCls;
        }
        public ConnectorGraphicsInfo Add() {
            // The new child is created with the collection's element name so it serializes under
            // that tag.
            ConnectorGraphicsInfo newCls = new ConnectorGraphicsInfo(_elementName);
            base.Add(newCls);
            return newCls;
        }

        /// <summary>
        /// Insert the given item at the given index
        /// </summary>
        /// <param name="index">The index to insert the item at</param>
        /// <param name="obj">The object to insert into the collection</param>
        /// <returns>Void</returns>
        public void Insert(int index, ConnectorGraphicsInfo obj) {
            // Inserting at an index changes the output order of every later ConnectorGraphicsInfo.
            _coll.Insert(index, obj);
        }

        public ConnectorGraphicsInfo this[int index] { get { return (ConnectorGraphicsInfo)_coll[index]; }}

        /// <summary>
        /// Recusively clones a complete object tree starting at the current object. Collections are cloned, metadata is included as well, but not copied.
        /// </summary>
        /// <returns>The cloned object</returns>
        public override object Clone() {
            // The copy keeps the same name, namespace and occurrence bounds, so it validates and
            // writes like the source. Items are cloned in order.
            ConnectorGraphicsInfoCol newObj = new ConnectorGraphicsInfoCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
            foreach(ConnectorGraphicsInfo child in _coll) newObj.Add((ConnectorGraphicsInfo)child.Clone());
            return newObj;
        }

        protected override void ToXml(XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice) {
            // Checks the count against the bounds from construction before writing any
            // ConnectorGraphicsInfo element.
            ValidateCount(context);
            // Written in list order under the collection's namespace. Insert order is therefore
            // the output order.
            foreach (ConnectorGraphicsInfo child in _coll) base.ToXml(child.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
        }

        protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice) {
            // Same consuming loop as CoordinatesCol.FromXml. Matching ConnectorGraphicsInfo
            // siblings are read in document order, the first foreign element stops the loop and is
            // returned, and null means the input is exhausted.
            while(xmlChild != null) {
                if (xmlChild.NodeType == XmlNodeType.Element) {
                    if (DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace)) {
                        ConnectorGraphicsInfo child = new ConnectorGraphicsInfo(_elementName);
                        FromXml(child.GetBase(), xmlChild, FindFirstSliblingElement(xmlChild.FirstChild), context);
                        base.Add(child);
                    
                    } else {
                        // Leaves the current element for the caller's next sequence member instead
                        // of skipping it.
                        break;
                    }
                }
                xmlChild = MoveNextSiblingElement(xmlChild);
            }
            return xmlChild;
        }
        /// <summary>
        /// The namespace this class is an instance of
        /// </summary>
        protected override string TargetNamespace {
            get { return _targetNamespace; }
        }
        /// <summary>
        /// The namespace this class is an instance of
        /// </summary>
        public override string Namespace {
            get { return _targetNamespace; }
        }
    }

    
    /// <summary>
    /// A class corresponding to the ConnectorGraphicsInfos element
    /// </summary>
    public class ConnectorGraphicsInfos : XmlCommonBase {
        protected ConnectorGraphicsInfoCol m_ConnectorGraphicsInfo;
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public ConnectorGraphicsInfos() { Init(); }

        /// <summary>
        /// Init must run before the name is assigned, because Init resets _elementName to
        /// "ConnectorGraphicsInfos".
        /// </summary>
        public ConnectorGraphicsInfos(string elementName) {
            Init();
            _elementName = elementName;
        }

        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            // Starts with an empty list of ConnectorGraphicsInfo children; 0 is the lower bound
            // checked when writing.
            m_ConnectorGraphicsInfo = new ConnectorGraphicsInfoCol("ConnectorGraphicsInfo", @"http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            m_AnyElement = new ElementCol("", "##other", @"http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", @"http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "ConnectorGraphicsInfos";
        }

        /// <summary>
        /// Recusively clones a complete object tree starting at the current object. Collections are cloned, metadata is included as well, but not copied.
        /// </summary>
        /// <returns>The cloned object</returns>
        public override object Clone() {
            // Children and foreign elements are cloned one by one. The attribute collection made
            // by the new object's Init is then replaced by a clone of this one.
            ConnectorGraphicsInfos newObj = new ConnectorGraphicsInfos(_elementName);
            foreach(ConnectorGraphicsInfo child in m_ConnectorGraphicsInfo) newObj.m_ConnectorGraphicsInfo.Add((ConnectorGraphicsInfo)child.Clone());
            foreach(Element child in m_AnyElement) newObj.m_AnyElement.Add((Element)child.Clone());
            newObj._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return newObj;
        }

        /// <summary>
        /// The namespace this class is an instance of
        /// </summary>
        protected override string TargetNamespace {
            get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }

        public ConnectorGraphicsInfoCol ConnectorGraphicsInfo {
            get { return m_ConnectorGraphicsInfo; }
        }

        /// <summary>
        /// Contains generalized content in the form of an XML.  Readers are expected to preserve this contents as a blackbox which can be round-tripped.  The reader may be informed of the constraints on this content by specified schema (the ##other means that it can be a namespace qualified element from any namespace except the target namespace of this XML, however the groupt should define it further).
        ///</summary>
        public ElementCol AnyElement {
            get { return m_AnyElement; }
        }

        /// <summary>
        /// ##other
        ///</summary>
        public AttributeCol AnyAttributes {
            get { return _anyAttributes; }
        }

        /// <summary>
        /// The namespace this class is an instance of
        /// </summary>
        public override string Namespace {
            get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }

        public override XmlObjectBase GetBase() {
            return this;
        }

        /// <summary>
        /// Returns a class containing metadata about this class.
        /// </summary>
        protected override ParentElementInfo ClassInfo {
            get { return ms_parentElementInfo; }
        }

        /// <summary>
        /// Returns a class containing metadata about attributes of this class.
        /// </summary>
        protected override AttributeInfo[] ClassAttributeInfo {
            get { return ms_attributeInfo; }
        }

        /// <summary>
        /// Returns a class containing metadata about elements of this class.
        /// </summary>
        protected override ElementInfo[] ClassElementInfo {
            get { return ms_elementInfo; }
        }

        static ConnectorGraphicsInfos() {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.None, XmlElementType.Element, "ConnectorGraphicsInfos", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);

            ms_elementInfo = new ElementInfo[2];
            ElementInfo[] childInfo = ms_elementInfo;
            // Order here fixes the read and write order: all ConnectorGraphicsInfo elements come
            // first, then foreign elements. The property is bound by its string name.
            childInfo[0] = new ElementInfoSeqClsCol("ConnectorGraphicsInfo", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ConnectorGraphicsInfos).GetProperty("ConnectorGraphicsInfo"), XmlElementType.Element);
            childInfo[1] = new ElementInfoSeqUntpdCol("AnyElement", "", typeof(ConnectorGraphicsInfos).GetProperty("AnyElement"));

            ms_attributeInfo = new AttributeInfo[1];
            AttributeInfo[] attributeInfo = ms_attributeInfo;
            // Foreign-namespace attributes on the ConnectorGraphicsInfos element are kept in
            // AnyAttributes.
            attributeInfo[0] = new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ConnectorGraphicsInfos).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null);
        }
    }


    /// <summary>
    /// A class corresponding to the Coordinates element
    /// </summary>
    public class Coordinates : XmlCommonBase {
        protected bool m_IsValidXCoordinate;
        protected double m_XCoordinate;
        protected bool m_IsValidYCoordinate;
        protected double m_YCoordinate;
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public Coordinates() { Init(); }

        /// <summary>
        /// Init must run first, because it resets the name to "Coordinates" and clears both
        /// coordinates to absent.
        /// </summary>
        public Coordinates(string elementName) {
            Init();
            _elementName = elementName;
        }

        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            // Both coordinates start absent. The 0.0 values are hidden until a setter or a read
            // marks them valid.
            m_XCoordinate = 0.0d;
            m_IsValidXCoordinate = false;
            m_YCoordinate = 0.0d;
            m_IsValidYCoordinate = false;
            m_AnyElement = new ElementCol("", "##other", @"http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", @"http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "Coordinates";
        }

        /// <summary>
        /// Recusively clones a complete object tree starting at the current object. Collections are cloned, metadata is included as well, but not copied.
        /// </summary>
        /// <returns>The cloned object</returns>
        public override object Clone() {
            // Values and validity flags are copied together, so an absent coordinate stays absent
            // in the copy rather than becoming 0.0.
            Coordinates newObj = new Coordinates(_elementName);
            newObj.m_XCoordinate = m_XCoordinate;
            newObj.m_IsValidXCoordinate = m_IsValidXCoordinate;
            newObj.m_YCoordinate = m_YCoordinate;
            newObj.m_IsValidYCoordinate = m_IsValidYCoordinate;
            foreach(Element child in m_AnyElement) newObj.m_AnyElement.Add((Element)child.Clone());
            // Replaces the empty attribute collection the constructor made with a copy of this
            // one.
            newObj._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return newObj;
        }

        /// <summary>
        /// The namespace this class is an instance of
        /// </summary>
        protected override string TargetNamespace {
            get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }
        public double XCoordinate {
            // Reading before a value has been set or read throws instead of returning the default
            // 0.0, so check IsValidXCoordinate first when the attribute may be absent.
            get { if (!m_IsValidXCoordinate) throw new LtInvalidStateException("The Property XCoordinate is not valid. Set XCoordinateValid = true"); return m_XCoordinate; }
            // Assigning any value, including 0, marks the coordinate as present, so it is written
            // as an attribute from then on.
            set { m_IsValidXCoordinate = true; m_XCoordinate = value; }
        }
        
        public bool IsValidXCoordinate {
            get { return m_IsValidXCoordinate; }
            // Only a real change does anything: setting false zeroes the stored value and hides
            // the attribute, and setting true exposes 0.0 rather than an older value. The
            // XCoordinate assignment briefly marks it valid, and the flag is then overwritten with
            // the requested state.
            set { if (value != m_IsValidXCoordinate) { XCoordinate = 0; m_IsValidXCoordinate = value; } }
        }
        public double YCoordinate {
            // Throws like XCoordinate until YCoordinate is set or read from XML; the stored 0.0 is
            // not a usable default.
            get { if (!m_IsValidYCoordinate) throw new LtInvalidStateException("The Property YCoordinate is not valid. Set YCoordinateValid = true"); return m_YCoordinate; }
            // Any assignment, including 0, makes the attribute present on output.
            set { m_IsValidYCoordinate = true; m_YCoordinate = value; }
        }
        
        public bool IsValidYCoordinate {
            get { return m_IsValidYCoordinate; }
            // Mirrors IsValidXCoordinate: a real change resets the value to 0.0 first, so
            // switching off and on again loses the old Y value.
            set { if (value != m_IsValidYCoordinate) { YCoordinate = 0; m_IsValidYCoordinate = value; } }
        }

        /// <summary>
        /// Contains generalized content in the form of an XML.  Readers are expected to preserve this contents as a blackbox which can be round-tripped.  The reader may be informed of the constraints on this content by specified schema (the ##other means that it can be a namespace qualified element from any namespace except the target namespace of this XML, however the groupt should define it further).
        ///</summary>
        public ElementCol AnyElement {
            get { return m_AnyElement; }
        }

        /// <summary>
        /// ##other
        ///</summary>
        public AttributeCol AnyAttributes {
            get { return _anyAttributes; }
        }

        /// <summary>
        /// The namespace this class is an instance of
        /// </summary>
        public override string Namespace {
            get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }

        public override XmlObjectBase GetBase() {
            return this;
        }

        /// <summary>
        /// Returns a class containing metadata about this class.
        /// </summary>
        protected override ParentElementInfo ClassInfo {
            get { return ms_parentElementInfo; }
        }

        /// <summary>
        /// Returns a class containing metadata about attributes of this class.
        /// </summary>
        protected override AttributeInfo[] ClassAttributeInfo {
            get { return ms_attributeInfo; }
        }

        /// <summary>
        /// Returns a class containing metadata about elements of this class.
        /// </summary>
        protected override ElementInfo[] ClassElementInfo {
            get { return ms_elementInfo; }
        }

        static Coordinates() {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.None, XmlElementType.Element, "Coordinates", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);

            ms_elementInfo = new ElementInfo[1];
            ElementInfo[] childInfo = ms_elementInfo;
            childInfo[0] = new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Coordinates).GetProperty("AnyElement"));

            ms_attributeInfo = new AttributeInfo[3];
            AttributeInfo[] attributeInfo = ms_attributeInfo;
            // Binds the attribute by the property names "XCoordinate" and "IsValidXCoordinate" as
            // strings. Renaming either property breaks this lookup without a compile error. The
            // validity property decides whether the attribute is read or written.
            attributeInfo[0] = new AttributeInfoPrimitive("XCoordinate", "", typeof(Coordinates).GetProperty("XCoordinate"), typeof(Coordinates).GetProperty("IsValidXCoordinate"), Conversions.ConversionType.type_double, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null);
            // Same string binding as the X attribute. Both are parsed as double with whitespace
            // collapsed.
            attributeInfo[1] = new AttributeInfoPrimitive("YCoordinate", "", typeof(Coordinates).GetProperty("YCoordinate"), typeof(Coordinates).GetProperty("IsValidYCoordinate"), Conversions.ConversionType.type_double, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null);
            // Catches attributes from other namespaces into AnyAttributes so they survive a round
            // trip.
            attributeInfo[2] = new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Coordinates).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null);
        }
    }


    public class CoordinatesCol : XmlCollectionCommonBase {
        protected string _targetNamespace;
        internal CoordinatesCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs) {
            _targetNamespace = targetNamespace;
            _elementName  = elementName;
            _minOccurs = minOccurs;
            _maxOccurs = maxOccurs;
        }
        public Coordinates Add(Coordinates newCls) {
            base.Add(newCls);
            return newCls;
        }
        public Coordinates Add() {
            // New items take this collection's element name rather than the class default, so they
            // are written under the expected tag.
            Coordinates newCls = new Coordinates(_elementName);
            base.Add(newCls);
            return newCls;
        }

        /// <summary>
        /// Insert the given item at the given index
        /// </summary>
        /// <param name="index">The index to insert the item at</param>
        /// <param name="obj">The object to insert into the collection</param>
        /// <returns>Void</returns>
        public void Insert(int index, Coordinates obj) {
            // The item goes straight into the list at the index, shifting later items, and so
            // changes the order in which they are written.
            _coll.Insert(index, obj);
        }

        public Coordinates this[int index] { get { return (Coordinates)_coll[index]; }}

        /// <summary>
        /// Recusively clones a complete object tree starting at the current object. Collections are cloned, metadata is included as well, but not copied.
        /// </summary>
        /// <returns>The cloned object</returns>
        public override object Clone() {
            // Bounds and namespace are copied so the cloned collection validates the same way, and
            // each Coordinates is cloned in order.
            CoordinatesCol newObj = new CoordinatesCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
            foreach(Coordinates child in _coll) newObj.Add((Coordinates)child.Clone());
            return newObj;
        }

        protected override void ToXml(XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice) {
            // The occurrence bounds given at construction are checked before anything is written,
            // so a count outside them fails before any partial output.
            ValidateCount(context);
            // Children are written in collection order with the collection's own namespace, and
            // false means no namespace registration at this level.
            foreach (Coordinates child in _coll) base.ToXml(child.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
        }

        protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice) {
            // Consumes consecutive matching siblings only. Non-element nodes are skipped, and the
            // first element with another name or namespace ends the run. That element is returned
            // so the parent can match it against the next member of its sequence. Returns null
            // when the siblings run out.
            while(xmlChild != null) {
                if (xmlChild.NodeType == XmlNodeType.Element) {
                    if (DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace)) {
                        Coordinates child = new Coordinates(_elementName);
                        // Each child is filled from its own first child element before it is
                        // added, so a parse failure leaves the partly read child out of the
                        // collection.
                        FromXml(child.GetBase(), xmlChild, FindFirstSliblingElement(xmlChild.FirstChild), context);
                        base.Add(child);
                    
                    } else {
                        // The non-matching element is not consumed. The break skips the advance
                        // below so the caller receives this same element.
                        break;
                    }
                }
                xmlChild = MoveNextSiblingElement(xmlChild);
            }
            return xmlChild;
        }
        /// <summary>
        /// The namespace this class is an instance of
        /// </summary>
        protected override string TargetNamespace {
            get { return _targetNamespace; }
        }
        /// <summary>
        /// The namespace this class is an instance of
        /// </summary>
        public override string Namespace {
            get { return _targetNamespace; }
        }
    }

    
    /// <summary>
    /// A class corresponding to the Cost element
    /// </summary>
    public class Cost : XmlCommonBase {
        protected AttributeCol _anyAttributes;
        protected string _elementText;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public Cost() { Init(); }

        /// <summary>
        /// Init must run first, because it resets the name and sets Text to the empty string.
        /// </summary>
        public Cost(string elementName) {
            Init();
            _elementName = elementName;
        }

        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            _anyAttributes = new AttributeCol("##other", "##other", @"http://www.wfmc.org/2004/XPDL2.0alpha");
            // Text starts empty rather than null, so a fresh Cost has empty content. The Text
            // setter does not stop null being assigned later.
            _elementText = "";
            _elementName = @"Cost";
        }

        /// <summary>
        /// Recusively clones a complete object tree starting at the current object. Collections are cloned, metadata is included as well, but not copied.
        /// </summary>
        /// <returns>The cloned object</returns>
        public override object Clone() {
            Cost newObj = new Cost(_elementName);
            // Strings are immutable, so sharing _elementText on the next line is enough. The
            // attribute collection needs its own clone.
            newObj._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            newObj._elementText = _elementText;
            return newObj;
        }

        /// <summary>
        /// The namespace this class is an instance of
        /// </summary>
        protected override string TargetNamespace {
            get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }

        /// <summary>
        /// ##other
        ///</summary>
        public AttributeCol AnyAttributes {
            get { return _anyAttributes; }
        }

        public string Text { get { return _elementText; } set { _elementText = value; }}

        /// <summary>
        /// The namespace this class is an instance of
        /// </summary>
        public override string Namespace {
            get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }

        public override XmlObjectBase GetBase() {
            return this;
        }

        /// <summary>
        /// Returns a class containing metadata about this class.
        /// </summary>
        protected override ParentElementInfo ClassInfo {
            get { return ms_parentElementInfo; }
        }

        /// <summary>
        /// Returns a class containing metadata about attributes of this class.
        /// </summary>
        protected override AttributeInfo[] ClassAttributeInfo {
            get { return ms_attributeInfo; }
        }

        /// <summary>
        /// Returns a class containing metadata about elements of this class.
        /// </summary>
        protected override ElementInfo[] ClassElementInfo {
            get { return ms_elementInfo; }
        }

        static Cost() {
            // The Text property is bound by name as the element's text content, and no child
            // elements are declared. Renaming Text breaks reading and writing without a compile
            // error.
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.None, XmlElementType.Element, "Cost", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Cost).GetProperty("Text"), true, false);

            // An empty array, so Cost reads no child elements, only text and attributes.
            ms_elementInfo = new ElementInfo[0];

            ms_attributeInfo = new AttributeInfo[1];
            AttributeInfo[] attributeInfo = ms_attributeInfo;
            attributeInfo[0] = new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Cost).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null);
        }
    }


    
    /// <summary>
    /// A class corresponding to the CostUnit element
    /// </summary>
    public class CostUnit : XmlCommonBase {
        protected AttributeCol _anyAttributes;
        protected string _elementText;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public CostUnit() { Init(); }

        /// <summary>
        /// Init must run first, because it resets the name and sets Text to the empty string.
        /// </summary>
        public CostUnit(string elementName) {
            Init();
            _elementName = elementName;
        }

        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            _anyAttributes = new AttributeCol("##other", "##other", @"http://www.wfmc.org/2004/XPDL2.0alpha");
            // Empty rather than null by default; the setter accepts any value, including null.
            _elementText = "";
            _elementName = @"CostUnit";
        }

        /// <summary>
        /// Recusively clones a complete object tree starting at the current object. Collections are cloned, metadata is included as well, but not copied.
        /// </summary>
        /// <returns>The cloned object</returns>
        public override object Clone() {
            CostUnit newObj = new CostUnit(_elementName);
            newObj._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            newObj._elementText = _elementText;
            return newObj;
        }

        /// <summary>
        /// The namespace this class is an instance of
        /// </summary>
        protected override string TargetNamespace {
            get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }

        /// <summary>
        /// ##other
        ///</summary>
        public AttributeCol AnyAttributes {
            get { return _anyAttributes; }
        }

        public string Text { get { return _elementText; } set { _elementText = value; }}

        /// <summary>
        /// The namespace this class is an instance of
        /// </summary>
        public override string Namespace {
            get { return @"http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }

        public override XmlObjectBase GetBase() {
            return this;
        }

        /// <summary>
        /// Returns a class containing metadata about this class.
        /// </summary>
        protected override ParentElementInfo ClassInfo {
            get { return ms_parentElementInfo; }
        }

        /// <summary>
        /// Returns a class containing metadata about attributes of this class.
        /// </summary>
        protected override AttributeInfo[] ClassAttributeInfo {
            get { return ms_attributeInfo; }
        }

        /// <summary>
        /// Returns a class containing metadata about elements of this class.
        /// </summary>
        protected override ElementInfo[] ClassElementInfo {
            get { return ms_elementInfo; }
        }

        static CostUnit() {
            // Same text-content binding as Cost: the value lives in Text, and only foreign
            // attributes go alongside it.
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.None, XmlElementType.Element, "CostUnit", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(CostUnit).GetProperty("Text"), true, false);

            ms_elementInfo = new ElementInfo[0];

            ms_attributeInfo = new AttributeInfo[1];
            AttributeInfo[] attributeInfo = ms_attributeInfo;
            attributeInfo[0] = new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(CostUnit).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null);
        }
    }
}

#pragma warning restore 108,109
