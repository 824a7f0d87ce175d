namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
    using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
     using System;
     using System.Xml;
     using System.Reflection;
     using System.Diagnostics.CodeAnalysis;
     using System.CodeDom.Compiler;
     using System.ComponentModel;
     using System.Xml.Serialization;
     using LiquidTechnologies.LtXmlLib5;
    /// <summary>
    /// The definition of Application_Choice Group</summary>
    /// <remarks>
    /// Class Application_Choice
    /// </remarks>
    public class Application_Choice : XmlCommonBase {
        /// <summary>
        /// Member variable to hold the data for the this choice property.
        /// </summary>
        protected FormalParameters m_FormalParameters;
        
        
        /// <summary>
        /// Member variable to hold the data for the this choice property.
        /// </summary>
        protected ExternalReference m_ExternalReference;
        
        
        protected string _validElement;
        
        
        private static ParentElementInfo ms_parentElementInfo;
        
        
        private static ElementInfo[] ms_elementInfo;
        
        
        private static AttributeInfo[] ms_attributeInfo;
        
        
        #region Constructors
        
        
        /// <summary>
        /// Default constructor. Users should not call this constructor.
        /// </summary>
        public Application_Choice() {
            this.Init();
        }
        
        
        /// <summary>
        /// Init sets the default element name first, and the given name replaces it afterwards.
        /// Swapping these two lines would lose the given name.
        /// </summary>
        public Application_Choice(string elementName) {
            this.Init();
            this._elementName = elementName;
        }
        
        
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            this.m_FormalParameters = null;
            this.m_ExternalReference = null;
            this._elementName = "Application_Choice";
            // An empty string means no branch of the choice is selected.
            this._validElement = "";
        }
        
        
        #endregion
        
        
        /// <summary>
        /// At most one branch of the choice is held at a time. Both members are nulled, and the
        /// name of the branch about to be stored is recorded, or "" when none is.
        /// </summary>
        protected void ClearChoice(string selectedElement) {
            this.m_FormalParameters = null;
            this.m_ExternalReference = null;
            this._validElement = selectedElement;
        }
        
        
        public override object Clone() {
            // The constructor runs Init and then applies the same element name. The fields below
            // then overwrite the defaults, so no state is shared with the source.
            Application_Choice c = new Application_Choice(this._elementName);
            c.m_FormalParameters = null;
            if((this.m_FormalParameters != null)) {
                c.m_FormalParameters = ((FormalParameters)(this.m_FormalParameters.Clone()));
            }
            c.m_ExternalReference = null;
            if((this.m_ExternalReference != null)) {
                c.m_ExternalReference = ((ExternalReference)(this.m_ExternalReference.Clone()));
            }
            // The selected-branch name is copied as is, so a clone reports the same branch as its
            // source.
            c._validElement = this._validElement;
            return c;
        }
        
        
        /// <summary>
        /// Returns the namespace for this element
        /// </summary>
        protected override string TargetNamespace {
            get {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }
        
        
        /// <summary>
        /// Gets or sets the property value of this choice element.
        /// </summary>
        /// <value>
        /// the xs:sequence element
        /// </value>
        /// <remarks>
        /// If another element in the group is set then this will be set to null automatically
        /// </remarks>
        public FormalParameters FormalParameters {
            get {
                return this.m_FormalParameters;
            }
            set {
                // ClearChoice must run before the field is assigned, because it nulls both
                // members. Setting FormalParameters therefore drops any ExternalReference. Setting
                // null leaves both empty and ChoiceSelectedElement "".
                this.ClearChoice(((value == null) 
                                ? "" 
                                : "FormalParameters"));
                if((value == null)) {
                    this.m_FormalParameters = null;
                }
                else {
                    this.m_FormalParameters = value;
                }
            }
        }
        
        
        /// <summary>
        /// Gets or sets the property value of this choice element.
        /// </summary>
        /// <value>
        /// the xs:sequence element
        /// </value>
        /// <remarks>
        /// If another element in the group is set then this will be set to null automatically
        /// </remarks>
        public ExternalReference ExternalReference {
            get {
                return this.m_ExternalReference;
            }
            set {
                // The same rule applies in reverse: setting ExternalReference drops
                // FormalParameters, and null clears the choice entirely.
                this.ClearChoice(((value == null) 
                                ? "" 
                                : "ExternalReference"));
                if((value == null)) {
                    this.m_ExternalReference = null;
                }
                else {
                    this.m_ExternalReference = value;
                }
            }
        }
        
        
        /// <summary>
        /// This returns "FormalParameters", "ExternalReference" or "" and follows the last property
        /// assignment.
        /// </summary>
        public string ChoiceSelectedElement {
            get {
                return this._validElement;
            }
        }
        
        
        /// <summary>
        /// Returns the namespace for this element
        /// </summary>
        public override string Namespace {
            get {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }
        
        
        public override XmlObjectBase GetBase() {
            return this;
        }
        
        
        protected override ParentElementInfo ClassInfo {
            get {
                return ms_parentElementInfo;
            }
        }
        
        
        protected override ElementInfo[] ClassElementInfo {
            get {
                return ms_elementInfo;
            }
        }
        
        
        protected override AttributeInfo[] ClassAttributeInfo {
            get {
                return ms_attributeInfo;
            }
        }
        
        
        /// <summary>
        /// Both branches are optional choice entries found through their property names, so
        /// renaming either property breaks this lookup. No attributes belong to the choice group.
        /// </summary>
        static Application_Choice() {
            ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.Group, "Application_Choice", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            ElementInfo[] elementInfoArray1 = new ElementInfo[] {
                    new ElementInfoChoiceClsOpt("FormalParameters", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Application_Choice).GetProperty("FormalParameters"), XmlObjectBase.XmlElementType.Element, typeof(FormalParameters)),
                    new ElementInfoChoiceClsOpt("ExternalReference", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Application_Choice).GetProperty("ExternalReference"), XmlObjectBase.XmlElementType.Element, typeof(ExternalReference))};
            ms_elementInfo = elementInfoArray1;
            AttributeInfo[] attributeInfoArray1 = new AttributeInfo[0];
            ms_attributeInfo = attributeInfoArray1;
        }
    }
    /// <summary>
    /// Definition of Application_Type.
    /// </summary>
    /// <remarks>
    /// Global element: Application Class: Application Attribute Groups: []
    /// </remarks>
    public class Application : XmlCommonBase {
        /// <summary>
        /// Member variable to hold the data for the Id attribute property.
        /// </summary>
        protected string m_Id;
        
        
        /// <summary>
        /// To hold a flag value for Name attribute
        /// </summary>
        protected bool m_IsValidName;
        
        
        /// <summary>
        /// Member variable to hold the data for the Name attribute property.
        /// </summary>
        protected string m_Name;
        
        
        /// <summary>
        /// Member variable to hold the data for the Description child element property.
        /// </summary>
        protected Description m_Description;
        
        
        /// <summary>
        /// Member variable to hold the data for the Type child element property.
        /// </summary>
        protected ApplicationType m_Type;
        
        
        /// <summary>
        /// Member variable to hold the data for the Application_Choice choice group property.
        /// </summary>
        protected Application_Choice m_Application_Choice;

        /// <summary>
        /// Member variable to hold the data for the ExtendedAttributes child element property.
        /// </summary>
        protected ExtendedAttributes m_ExtendedAttributes;
        
        
        /// <summary>
        /// Member variable to hold the data for the AnyElement property.
        /// </summary>
        /// <remarks>
        /// Any Element derived from Xml Schema xs:Any
        /// </remarks>
        protected ElementCol m_AnyElement;
        
        
        protected AttributeCol _anyAttributes;
        
        
        private static ParentElementInfo ms_parentElementInfo;
        
        
        private static ElementInfo[] ms_elementInfo;
        
        
        private static AttributeInfo[] ms_attributeInfo;
        
        #region Constructors
        
        
        /// <summary>
        /// Default constructor. Users should not call this constructor.
        /// </summary>
        public Application() {
            this.Init();
        }
        
        
        /// <summary>
        /// Init sets "Application" first. The given name must be applied after it.
        /// </summary>
        public Application(string elementName) {
            this.Init();
            this._elementName = elementName;
        }
        
        
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            this.m_Id = "";
            this.m_Name = "";
            this.m_IsValidName = false;
            this.m_Description = null;
            this.m_Type = null;
            // The mandatory choice starts out empty, not null, so the Application_Choice getter
            // never returns null on a new object.
            this.m_Application_Choice = new Application_Choice("Application_Choice");
            this.m_ExtendedAttributes = null;
            // Extra elements from namespaces other than the standard's are gathered here, and none
            // are required.
            this.m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            // Extra attributes from other namespaces are kept here so they survive a read and
            // write.
            this._anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            this._elementName = "Application";
        }
        
        
        #endregion
        
        
        public override object Clone() {
            Application c = new Application(this._elementName);
            c.m_Id = this.m_Id;
            c.m_Name = this.m_Name;
            // The validity flag is copied directly, so cloning an Application whose name was never
            // set gives a clone whose Name getter also throws.
            c.m_IsValidName = this.m_IsValidName;
            c.m_Description = null;
            if((this.m_Description != null)) {
                c.m_Description = ((Description)(this.m_Description.Clone()));
            }
            c.m_Type = null;
            if((this.m_Type != null)) {
                c.m_Type = ((ApplicationType)(this.m_Type.Clone()));
            }
            // The choice is cloned deeply, and the clone keeps its selected branch.
            c.m_Application_Choice = null;
            if((this.m_Application_Choice != null)) {
                c.m_Application_Choice = ((Application_Choice)(this.m_Application_Choice.Clone()));
            }
            c.m_ExtendedAttributes = null;
            if((this.m_ExtendedAttributes != null)) {
                c.m_ExtendedAttributes = ((ExtendedAttributes)(this.m_ExtendedAttributes.Clone()));
            }
            // The clone's AnyElement collection already exists from Init. Copies of each extra
            // element are appended to it, so the two objects share no elements.
            foreach (Element tmpE in this.m_AnyElement) {
                c.m_AnyElement.Add(((Element)(tmpE.Clone())));
            }
            // The attribute collection made by Init is replaced by a deep copy of this one.
            c._anyAttributes = ((AttributeCol)(this._anyAttributes.Clone()));
            return c;
        }
        
        
        /// <summary>
        /// Returns the namespace for this element
        /// </summary>
        protected override string TargetNamespace {
            get {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }
        
        
        /// <summary>
        /// Gets or sets the value of the Id attribute
        /// </summary>
        public string Id {
            get {
                return this.m_Id;
            }
            set {
                    // Whitespace is collapsed as in XML Schema before storing, so "  a   b " is
                    // kept as "a b".
                    value = WhitespaceUtils.Collapse(value);
                    this.m_Id = value;
            }
        }
        
        
        /// <summary>
        /// Gets or sets the value of the Name attribute
        /// </summary>
        /// <exception cref="LtInvalidStateException">
        /// Namespace Property not valid.  Set IsValidName=true first
        /// </exception>
        public string Name {
            get {
                // Reading Name before it has been set, or after IsValidName was set to false,
                // throws. Init starts with the flag false, so a fresh Application throws here
                // until Name is assigned.
                if((this.m_IsValidName == false)) {
                    throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
                }
                return this.m_Name;
            }
            set {
                    // The name keeps its whitespace exactly as given.
                    value = WhitespaceUtils.Preserve(value);
                    // Any assignment, including "", makes the name valid. Only IsValidName can
                    // make it invalid again.
                    this.m_IsValidName = true;
                    this.m_Name = value;
            }
        }
        
        
        /// <summary>
        /// Gets or sets the value for whether the Name attribute is valid.
        /// </summary>
        /// <value>
        /// true if the Name Property is a valid member of our class
        /// </value>
        /// <remarks>
        /// If the Name is set, this automatically becomes valid, No need to set it explicitly.
        /// </remarks>
        public bool IsValidName {
            get {
                return this.m_IsValidName;
            }
            set {
                // Order matters here. Assigning Name through its setter marks the name valid, and
                // the next line then overwrites that flag with the requested value. Switching to
                // false therefore also clears the name to "", and switching to true yields a valid
                // empty name.
                if(value != this.m_IsValidName) {
                    this.Name = "";
                    this.m_IsValidName = value;
                }
            }
        }
        
        
        /// <summary>
        /// Gets or sets the property value of the Description child element
        /// </summary>
        public Description Description {
            get {
                return this.m_Description;
            }
            set {
                if((value == null)) {
                    this.m_Description = null;
                }
                else {
                    this.m_Description = value;
                }
            }
        }
        
        
        /// <summary>
        /// Gets or sets the property value of the Type child element
        /// </summary>
        public ApplicationType Type {
            get {
                return this.m_Type;
            }
            set {
                if((value == null)) {
                    this.m_Type = null;
                }
                else {
                    // The assigned object is renamed to "Type" so it is written under that element
                    // name, whatever name it was built with.
                    this.SetElementName(value, "Type");
                    this.m_Type = value;
                }
            }
        }
        
        
        /// <summary>
        /// Gets or sets the property value of the Application_Choice child element
        /// </summary>
        public Application_Choice Application_Choice {
            get {
                return this.m_Application_Choice;
            }
            set {
                // The choice group is mandatory in the sequence, so null is refused. Init supplies
                // an empty choice, so the property is never null through this setter.
                this.Throw_IfPropertyIsNull(value, "Application_Choice");
                this.m_Application_Choice = value;
            }
        }
        
        
        /// <summary>
        /// Gets or sets the property value of the ExtendedAttributes child element
        /// </summary>
        public ExtendedAttributes ExtendedAttributes {
            get {
                return this.m_ExtendedAttributes;
            }
            set {
                if((value == null)) {
                    this.m_ExtendedAttributes = null;
                }
                else {
                    this.m_ExtendedAttributes = value;
                }
            }
        }
        
        
        /// <summary>
        /// To access additional elements not derived from the schema
        /// </summary>
        public ElementCol AnyElement {
            get {
                return this.m_AnyElement;
            }
        }
        
        
        /// <summary>
        /// To access additional attributes not derived from the schema
        /// </summary>
        public AttributeCol AnyAttributes {
            get {
                return this._anyAttributes;
            }
        }
        
        
        /// <summary>
        /// Returns the namespace for this element
        /// </summary>
        public override string Namespace {
            get {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }
        
        
        public override XmlObjectBase GetBase() {
            return this;
        }
        
        
        protected override ParentElementInfo ClassInfo {
            get {
                return ms_parentElementInfo;
            }
        }
        
        
        protected override ElementInfo[] ClassElementInfo {
            get {
                return ms_elementInfo;
            }
        }
        
        
        protected override AttributeInfo[] ClassAttributeInfo {
            get {
                return ms_attributeInfo;
            }
        }
        
        
        /// <summary>
        /// Each entry is bound by reflection to a property name. Renaming Description, Type,
        /// Application_Choice, ExtendedAttributes, AnyElement, Id, Name, IsValidName or
        /// AnyAttributes makes GetProperty return null for its entry. The entries list the sequence
        /// in the order Description, Type, choice, ExtendedAttributes, then any other elements.
        /// </summary>
        static Application() {
            ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Application", "http://www.wfmc.org/2004/XPDL2.0alpha", null, false, false);
            ElementInfo[] elementInfoArray1 = new ElementInfo[] {
                    new ElementInfoSeqClsOpt("Description", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Application).GetProperty("Description"), XmlObjectBase.XmlElementType.Element, typeof(Description)), 
                    new ElementInfoSeqClsOpt("Type", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Application).GetProperty("Type"), XmlObjectBase.XmlElementType.Element, typeof(ApplicationType)),
                    new ElementInfoSeqClsMnd("Application_Choice", "", typeof(Application).GetProperty("Application_Choice"), XmlObjectBase.XmlElementType.Group, typeof(Application_Choice), false), 
                    new ElementInfoSeqClsOpt("ExtendedAttributes", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Application).GetProperty("ExtendedAttributes"), XmlObjectBase.XmlElementType.Element, typeof(ExtendedAttributes)), 
                    new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Application).GetProperty("AnyElement"))};
            ms_elementInfo = elementInfoArray1;
            // Name is paired with IsValidName, so the flag reports whether the attribute is
            // present. Id has no such flag and is always treated as a plain string.
            AttributeInfo[] attributeInfoArray1 = new AttributeInfo[] {
                    new AttributeInfoPrimitive("Id", "", typeof(Application).GetProperty("Id"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), 
                    new AttributeInfoPrimitive("Name", "", typeof(Application).GetProperty("Name"), typeof(Application).GetProperty("IsValidName"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null), 
                    new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Application).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)};
            ms_attributeInfo = attributeInfoArray1;
        }
    }
    /// <summary>
    /// Defintion of a XML collection class
    /// </summary>
    public class ApplicationCol : XmlCollectionCommonBase {
        protected string _targetNamespace;
        
        
        /// <summary>
        /// Only code in this assembly can create the collection, with the element name, namespace
        /// and occurrence limits it enforces.
        /// </summary>
        internal ApplicationCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs) : 
                base() {
            this._targetNamespace = targetNamespace;
            this._elementName = elementName;
            this._minOccurs = minOccurs;
            this._maxOccurs = maxOccurs;
        }
        
        
        #region Methods
        
        
        /// <summary>
        /// The same instance that was passed in is returned, so calls can be chained on it.
        /// </summary>
        public Application Add(Application newCls) {
            base.Add(newCls);
            return newCls;
        }
        
        
        /// <summary>
        /// The new item takes the collection's element name, so it reads and writes under that
        /// name.
        /// </summary>
        public Application Add() {
            Application newCls = new Application(this._elementName);
            base.Add(newCls);
            return newCls;
        }
        
        
        public void Insert(int index, Application obj) {
            this._coll.Insert(index, obj);
        }
        
        
        #endregion
        
        #region Indexers
        
        
        /// <summary>
        /// Provide a typed indexer to the objects in this collection
        /// </summary>
        public Application this[int index] {
            get {
                return ((Application)(this._coll[index]));
            }
        }
        
        #endregion
        
        
        public override object Clone() {
            // The copy keeps the element name, namespace and limits. Each item is cloned, so the
            // two collections share no Application.
            ApplicationCol c = new ApplicationCol(this._elementName, this._targetNamespace, this._minOccurs, this._maxOccurs);
            foreach (Application tmpE in this._coll) {
                c.Add(((Application)(tmpE.Clone())));
            }
            return c;
        }
        
        
        protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice) {
            // The occurrence limits given to the constructor are checked before any Application is
            // written.
            this.ValidateCount(context);
            foreach (Application obj in this._coll) {
                // Each item is written under the collection's own namespace, without registering
                // namespaces again.
                base.ToXml(obj.GetBase(), xmlOut, false, this._targetNamespace, context, isOptionalChoice);
            }
        }
        
        
        protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice) {
            // This consumes a run of consecutive sibling elements that match this collection's
            // name and namespace. Non-element nodes are skipped.
            while (xmlChild != null) {
                if ((xmlChild.NodeType == XmlNodeType.Element)) {
                    // The first non-matching element ends the run. It is returned, not consumed,
                    // so the caller can go on parsing from it.
                    if ((XmlObjectBase.DoesElementNameMatch(context, xmlChild, this._elementName, this._targetNamespace) == false)) {
                        break;
                    }
                    Application obj = new Application(this._elementName);
                    // Each new Application reads its own content, starting at the first element
                    // among its children.
                    XmlObjectBase.FromXml(obj.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
                    this.Add(obj);
                }
                xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild);
            }
            // This is null when the siblings ran out, or the first element that belongs to
            // something else.
            return xmlChild;
        }
        
        
        protected override string TargetNamespace {
            get {
                return this._targetNamespace;
            }
        }
        
        
        public override string Namespace {
            get {
                return this._targetNamespace;
            }
        }
    }
    /// <summary>
    /// Definition of Applications_Type.
    /// </summary>
    /// <remarks>
    /// Global element: Applications Class: Applications Attribute Groups: []
    /// </remarks>
    public class Applications : XmlCommonBase {
           
        /// <summary>
        /// Member variable to hold the data for the Application child element property.
        /// </summary>
        /// <remarks>
        /// The Application property cannot be null.
        /// </remarks>
        protected ApplicationCol m_Application;
        
        
        /// <summary>
        /// Member variable to hold the data for the AnyElement property.
        /// </summary>
        /// <remarks>
        /// Any Element derived from Xml Schema xs:Any
        /// </remarks>
        protected ElementCol m_AnyElement;
        
        
        protected AttributeCol _anyAttributes;
        
        
        private static ParentElementInfo ms_parentElementInfo;
        
        
        private static ElementInfo[] ms_elementInfo;
        
        
        private static AttributeInfo[] ms_attributeInfo;
        
        #region Constructors
        
        
        /// <summary>
        /// Default constructor. Users should not call this constructor.
        /// </summary>
        public Applications() {
            this.Init();
        }
        
        
        /// <summary>
        /// Init sets "Applications", and the given name replaces it afterwards.
        /// </summary>
        public Applications(string elementName) {
            this.Init();
            this._elementName = elementName;
        }
        
        
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            // The list may be empty because its minimum count is 0. The property exposes this
            // instance and has no setter, so it never becomes null.
            this.m_Application = new ApplicationCol("Application", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            this.m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            this._anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            this._elementName = "Applications";
        }
        
        
        #endregion
        
        
        public override object Clone() {
            Applications c = new Applications(this._elementName);
            // The clones go into the collection that the constructor's Init created, so no
            // Application is shared with the source.
            foreach (Application tmpE in this.m_Application) {
                c.m_Application.Add(((Application)(tmpE.Clone())));
            }
            foreach (Element tmpE in this.m_AnyElement) {
                c.m_AnyElement.Add(((Element)(tmpE.Clone())));
            }
            c._anyAttributes = ((AttributeCol)(this._anyAttributes.Clone()));
            return c;
        }
        
        
        /// <summary>
        /// Returns the namespace for this element
        /// </summary>
        protected override string TargetNamespace {
            get {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }
        
        
        /// <summary>
        /// Gets the collection of the Application child elements
        /// </summary>
        /// <remarks>
        /// The Application property cannot be null.
        /// </remarks>
        public ApplicationCol Application {
            get {
                return this.m_Application;
            }
        }
        
        
        /// <summary>
        /// To access additional elements not derived from the schema
        /// </summary>
        public ElementCol AnyElement {
            get {
                return this.m_AnyElement;
            }
        }
        
        
        /// <summary>
        /// To access additional attributes not derived from the schema
        /// </summary>
        public AttributeCol AnyAttributes {
            get {
                return this._anyAttributes;
            }
        }
        
        
        /// <summary>
        /// Returns the namespace for this element
        /// </summary>
        public override string Namespace {
            get {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }
        
        
        public override XmlObjectBase GetBase() {
            return this;
        }
        
        
        protected override ParentElementInfo ClassInfo {
            get {
                return ms_parentElementInfo;
            }
        }
        
        
        protected override ElementInfo[] ClassElementInfo {
            get {
                return ms_elementInfo;
            }
        }
        
        
        protected override AttributeInfo[] ClassAttributeInfo {
            get {
                return ms_attributeInfo;
            }
        }
        
        
        /// <summary>
        /// Entries are bound to property names by reflection. Renaming Application, AnyElement or
        /// AnyAttributes breaks this table.
        /// </summary>
        static Applications() {
            ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Applications", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
            ElementInfo[] elementInfoArray1 = new ElementInfo[] {
                    new ElementInfoSeqClsCol("Application", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Applications).GetProperty("Application"), XmlObjectBase.XmlElementType.Element), 
                    new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Applications).GetProperty("AnyElement"))};
            ms_elementInfo = elementInfoArray1;
            AttributeInfo[] attributeInfoArray1 = new AttributeInfo[] {
                    new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Applications).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)};
            ms_attributeInfo = attributeInfoArray1;
        }
    }
}
