/* RedefinableHeader.cs: the XPDL 1.0 elements RedefinableHeader, Responsibles and Responsible.
   Written by hand in the style of the generated classes around it (no generated file holds it);
   XML namespace http://www.wfmc.org/2002/XPDL1.0. */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    /// <summary>
    /// Header data a process may redefine: author, version, code page, country key and responsibles.
    /// </summary>
    public class RedefinableHeader : XmlCommonBase
    {
        /// <summary>
        /// Each optional value is paired with an m_IsValid flag. The flag, not the value, decides
        /// whether the value is present, because an empty string or the enum default cannot by
        /// itself mark absence.
        /// </summary>
        protected Enumerations.RedefinableHeader_PublicationStatusA m_PublicationStatus;
        protected bool m_IsValidPublicationStatus;
        protected string m_Author;
        protected bool m_IsValidAuthor;
        protected string m_Version;
        protected bool m_IsValidVersion;
        protected string m_Codepage;
        protected bool m_IsValidCodepage;
        protected string m_Countrykey;
        protected bool m_IsValidCountrykey;
        /// <summary>
        /// Unlike the other members it has no validity flag: null means the optional Responsibles
        /// child is absent.
        /// </summary>
        protected Responsibles m_Responsibles;
        /// <summary>
        /// These per-type tables are built once in the static constructor and handed to the base
        /// class through ClassInfo, ClassElementInfo and ClassAttributeInfo.
        /// </summary>
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public RedefinableHeader() { Init(); }
        /// <summary>
        /// Init runs first and sets the default name, so the given name overrides it; Clone relies
        /// on this to keep a renamed element's name on the copy.
        /// </summary>
        public RedefinableHeader(string elementName) { Init(); _elementName = elementName; }

        /// <summary>
        /// Resets every member to the absent state: all flags false, strings empty and Responsibles
        /// null, so every flagged getter throws until a value is set.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_PublicationStatus = default(Enumerations.RedefinableHeader_PublicationStatusA);
            m_IsValidPublicationStatus = false;
            m_Author = "";
            m_IsValidAuthor = false;
            m_Version = "";
            m_IsValidVersion = false;
            m_Codepage = "";
            m_IsValidCodepage = false;
            m_Countrykey = "";
            m_IsValidCountrykey = false;
            m_Responsibles = null;
            _elementName = "RedefinableHeader";
        }

        /// <summary>
        /// Values and flags are copied together, so an unset property stays unset on the copy. The
        /// Responsibles child is cloned rather than shared, so edits to the copy leave the source
        /// alone.
        /// </summary>
        public override Object Clone()
        {
            RedefinableHeader c = new RedefinableHeader(_elementName);
            c.m_PublicationStatus = m_PublicationStatus;
            c.m_IsValidPublicationStatus = m_IsValidPublicationStatus;
            c.m_Author = m_Author;
            c.m_IsValidAuthor = m_IsValidAuthor;
            c.m_Version = m_Version;
            c.m_IsValidVersion = m_IsValidVersion;
            c.m_Codepage = m_Codepage;
            c.m_IsValidCodepage = m_IsValidCodepage;
            c.m_Countrykey = m_Countrykey;
            c.m_IsValidCountrykey = m_IsValidCountrykey;
            // Null is set first, so a source without Responsibles yields a copy without one.
            c.m_Responsibles = null;
            if (m_Responsibles != null) c.m_Responsibles = (Responsibles)m_Responsibles.Clone();
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        /// <summary>
        /// The getter throws LtInvalidStateException while the flag is false, so callers check
        /// IsValidPublicationStatus before reading; any set, even to the enum default, marks the
        /// attribute present.
        /// </summary>
        public Enumerations.RedefinableHeader_PublicationStatusA PublicationStatus { get { if (!m_IsValidPublicationStatus) throw new LtInvalidStateException("The Property PublicationStatus is not valid. Set PublicationStatusValid = true"); return m_PublicationStatus; }  set { m_IsValidPublicationStatus = true; m_PublicationStatus = value; } }
        /// <summary>
        /// Acts only on a change. Setting true on an unset attribute goes through the
        /// PublicationStatus setter and leaves the enum default as the value; setting false also
        /// resets the value to the default. Setting the flag to its current value changes nothing.
        /// </summary>
        public bool IsValidPublicationStatus { get { return m_IsValidPublicationStatus; }  set { if (value != m_IsValidPublicationStatus) { PublicationStatus = default(Enumerations.RedefinableHeader_PublicationStatusA); m_IsValidPublicationStatus = value; } } }
        public string Author { get { if (!m_IsValidAuthor) throw new LtInvalidStateException("The Property Author is not valid. Set AuthorValid = true"); return m_Author; }  set { m_IsValidAuthor = true; m_Author = value; } }
        /// <summary>
        /// Worked case: with Author unset, IsValidAuthor = true runs Author = "", so Author then
        /// reads "" instead of throwing; a later IsValidAuthor = false empties the text and makes
        /// the getter throw again. Version, Codepage and Countrykey follow the same pattern.
        /// </summary>
        public bool IsValidAuthor { get { return m_IsValidAuthor; }  set { if (value != m_IsValidAuthor) { Author = ""; m_IsValidAuthor = value; } } }
        public string Version { get { if (!m_IsValidVersion) throw new LtInvalidStateException("The Property Version is not valid. Set VersionValid = true"); return m_Version; }  set { m_IsValidVersion = true; m_Version = value; } }
        public bool IsValidVersion { get { return m_IsValidVersion; }  set { if (value != m_IsValidVersion) { Version = ""; m_IsValidVersion = value; } } }
        public string Codepage { get { if (!m_IsValidCodepage) throw new LtInvalidStateException("The Property Codepage is not valid. Set CodepageValid = true"); return m_Codepage; }  set { m_IsValidCodepage = true; m_Codepage = value; } }
        public bool IsValidCodepage { get { return m_IsValidCodepage; }  set { if (value != m_IsValidCodepage) { Codepage = ""; m_IsValidCodepage = value; } } }
        public string Countrykey { get { if (!m_IsValidCountrykey) throw new LtInvalidStateException("The Property Countrykey is not valid. Set CountrykeyValid = true"); return m_Countrykey; }  set { m_IsValidCountrykey = true; m_Countrykey = value; } }
        public bool IsValidCountrykey { get { return m_IsValidCountrykey; }  set { if (value != m_IsValidCountrykey) { Countrykey = ""; m_IsValidCountrykey = value; } } }
        /// <summary>
        /// There is no flag and no null check: assigning null removes the optional child.
        /// </summary>
        public Responsibles Responsibles { get { return m_Responsibles; }  set { m_Responsibles = value; } }
        public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        /// <summary>
        /// Properties and converters are found by name through reflection, so renaming any of them
        /// makes GetProperty or GetMethod return null in these tables.
        /// </summary>
        static RedefinableHeader()
        {
            // No text property is passed (null), since this element carries only child elements
            // and an attribute.
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "RedefinableHeader", "http://www.wfmc.org/2002/XPDL1.0", null, false, false);
            // Entries follow the Sequence order: Author, Version, Codepage, Countrykey, then
            // Responsibles. Each primitive entry also names its IsValid property, so that flag
            // governs whether the child element is present, and whitespace is preserved as given.
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqPrimOpt("Author", "http://www.wfmc.org/2002/XPDL1.0", typeof(RedefinableHeader).GetProperty("Author"), typeof(RedefinableHeader).GetProperty("IsValidAuthor"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
                new ElementInfoSeqPrimOpt("Version", "http://www.wfmc.org/2002/XPDL1.0", typeof(RedefinableHeader).GetProperty("Version"), typeof(RedefinableHeader).GetProperty("IsValidVersion"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
                new ElementInfoSeqPrimOpt("Codepage", "http://www.wfmc.org/2002/XPDL1.0", typeof(RedefinableHeader).GetProperty("Codepage"), typeof(RedefinableHeader).GetProperty("IsValidCodepage"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
                new ElementInfoSeqPrimOpt("Countrykey", "http://www.wfmc.org/2002/XPDL1.0", typeof(RedefinableHeader).GetProperty("Countrykey"), typeof(RedefinableHeader).GetProperty("IsValidCountrykey"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1)),
                new ElementInfoSeqClsOpt("Responsibles", "http://www.wfmc.org/2002/XPDL1.0", typeof(RedefinableHeader).GetProperty("Responsibles"), XmlElementType.Element, typeof(Responsibles)) };
            // PublicationStatus is an attribute with an empty namespace, converted to and from
            // text by the Enumerations methods looked up by name.
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoEnum("PublicationStatus", "", typeof(RedefinableHeader).GetProperty("PublicationStatus"), typeof(RedefinableHeader).GetProperty("IsValidPublicationStatus"), typeof(Enumerations).GetMethod("RedefinableHeader_PublicationStatusAFromString"), typeof(Enumerations).GetMethod("RedefinableHeader_PublicationStatusAToString"), null) };
        }
    }

    /// <summary>
    /// The participants responsible for a package or process.
    /// </summary>
    public class Responsibles : XmlCommonBase
    {
        /// <summary>
        /// Created in Init and exposed read-only, so it is never null; an empty collection means no
        /// Responsible children.
        /// </summary>
        protected ResponsibleCol m_Responsible;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public Responsibles() { Init(); }
        public Responsibles(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            // The collection receives the child element name and namespace it reads and writes, a
            // minimum of 0 and a maximum of -1. ToXml checks the item count against these through
            // ValidateCount.
            m_Responsible = new ResponsibleCol("Responsible", "http://www.wfmc.org/2002/XPDL1.0", 0, -1);
            _elementName = "Responsibles";
        }

        /// <summary>
        /// Each Responsible is cloned into the new object's own collection, so the copy shares no
        /// children with the source.
        /// </summary>
        public override Object Clone()
        {
            Responsibles c = new Responsibles(_elementName);
            foreach (Responsible obj in m_Responsible)
                c.m_Responsible.Add((Responsible)obj.Clone());
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        /// <summary>
        /// Getter only: callers add, insert and read through the collection rather than replacing
        /// it.
        /// </summary>
        public ResponsibleCol Responsible { get { return m_Responsible; } }
        public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        static Responsibles()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Responsibles", "http://www.wfmc.org/2002/XPDL1.0", null, false, false);
            // A single collection entry whose element name and namespace match those given to
            // ResponsibleCol in Init.
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsCol("Responsible", "http://www.wfmc.org/2002/XPDL1.0", typeof(Responsibles).GetProperty("Responsible"), XmlElementType.Element) };
            ms_attributeInfo = new AttributeInfo[] {
 };
        }
    }

    /// <summary>
    /// One responsible participant (its Id as text).
    /// </summary>
    public class Responsible : XmlCommonBase
    {
        /// <summary>
        /// Holds the element's text content; Init sets it to empty, so Text reads null only if null
        /// is assigned.
        /// </summary>
        protected string _elementText;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;

        public Responsible() { Init(); }
        public Responsible(string elementName) { Init(); _elementName = elementName; }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            _elementText = "";
            _elementName = "Responsible";
        }

        public override Object Clone()
        {
            // Only the name and text need copying, since this element has no attributes or child
            // elements.
            Responsible c = new Responsible(_elementName);
            c._elementText = _elementText;
            return c;
        }

        protected override string TargetNamespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public string Text { get { return _elementText; }  set { _elementText = value; } }
        public override string Namespace { get { return "http://www.wfmc.org/2002/XPDL1.0"; } }
        public override XmlObjectBase GetBase() { return this; }
        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        static Responsible()
        {
            // Passing the Text property here maps the element's text content to Text, which is why
            // the element and attribute tables below stay empty.
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Responsible", "http://www.wfmc.org/2002/XPDL1.0", typeof(Responsible).GetProperty("Text"), true, false);
            ms_elementInfo = new ElementInfo[] {
 };
            ms_attributeInfo = new AttributeInfo[] {
 };
        }
    }

    /// <summary>
    /// The repeated Responsible elements of its parent.
    /// </summary>
    public class ResponsibleCol : XmlCollectionCommonBase
    {
        /// <summary>
        /// Kept per instance because TargetNamespace and Namespace return it instead of a fixed
        /// string.
        /// </summary>
        protected string _targetNamespace;
        /// <summary>
        /// Internal, so only code in this assembly, such as Responsibles.Init, creates the
        /// collection and fixes its name, namespace and bounds.
        /// </summary>
        internal ResponsibleCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
        {
            _targetNamespace = targetNamespace;
            _elementName = elementName;
            _minOccurs = minOccurs;
            _maxOccurs = maxOccurs;
        }
        /// <summary>
        /// Returns the argument, so the call can be assigned or chained.
        /// </summary>
        public Responsible Add(Responsible newClass) { base.Add(newClass); return newClass; }
        /// <summary>
        /// The new child takes the collection's element name, so it is written under the same name
        /// that FromXml matches on reading.
        /// </summary>
        public Responsible Add() { Responsible newClass = new Responsible(_elementName); base.Add(newClass); return newClass; }
        public void Insert(int index, Responsible obj) { _coll.Insert(index, obj); }
        public Responsible this[int index] { get { return (Responsible)_coll[index]; } }
        /// <summary>
        /// Rebuilds the collection with the same name, namespace and bounds, then clones each item,
        /// giving a deep copy.
        /// </summary>
        public override object Clone()
        {
            ResponsibleCol c = new ResponsibleCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
            foreach (Responsible obj in _coll)
                c.Add((Responsible)obj.Clone());
            return c;
        }
        /// <summary>
        /// ValidateCount runs before anything is written. Each item is then written with the
        /// collection's own namespace, not the namespaceUri argument, and with false for namespace
        /// registration.
        /// </summary>
        protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
        {
            ValidateCount(context);
            foreach (Responsible cls in _coll)
                base.ToXml(cls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
        }
        /// <summary>
        /// Reads a run of adjacent sibling elements: each one matching the collection's name and
        /// namespace becomes a new Responsible, and the first that does not ends the run. Example:
        /// for siblings Responsible, Responsible, Author it adds two items and returns the Author
        /// element, so the caller continues from there; if every sibling matches it returns null.
        /// </summary>
        protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
        {
            while (xmlChild != null)
            {
                if (!XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
                    break;
                Responsible newClass = new Responsible(_elementName);
                // The child's content is parsed starting from the first element found among its
                // child nodes.
                XmlObjectBase.FromXml(newClass.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
                base.Add(newClass);
                xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild);
            }
            return xmlChild;
        }
        protected override string TargetNamespace { get { return _targetNamespace; } }
        public override string Namespace { get { return _targetNamespace; } }
    }
}
