/*
 * Maps a header element with optional Author, Version, Codepage, Countrykey and Responsibles
 * children, wildcard elements and attributes, and an enumerated PublicationStatus attribute. Each
 * optional child is a reference where null means absent. The attribute is stored as a value plus a
 * validity flag, because an enum value has no absent state of its own. Clone copies all of this,
 * and the static constructor ties each XML name to a property through reflection.
 */
using System;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;

using static LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations;

using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    public class RedefinableHeader : XmlCommonBase
    {
        /// <summary>
        /// Only meaningful while m_IsValidPublicationStatus is true; the getter refuses to return
        /// it otherwise.
        /// </summary>
        protected RedefinableHeader_PublicationStatus m_PublicationStatus; //RedefinableHeader_PublicationStatus
        protected bool m_IsValidPublicationStatus;//RedefinableHeader_PublicationStatus
        protected Author m_Author;//Author
        protected Version m_Version;//Version
        protected Codepage m_Codepage;//Codepage
        protected Countrykey m_Countrykey;//Countrykey
        protected Responsibles m_Responsibles;//Responsibles
        protected ElementCol m_AnyElement;//MultiElement<ElementInfoUnTyped>
        protected AttributeCol _anyAttributes;//AttributeInfoAny

        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;
        #region "Constructors"
        public RedefinableHeader() => Init();
        public RedefinableHeader(string elementName)
        {
            Init();
			_elementName = elementName;
		}
        protected override void Init()
        {
            global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            // The status starts out invalid, so the attribute counts as unset. UNDER_REVISION is
            // only what becomes visible if the flag is later switched on through
            // IsValidPublicationStatus.
            m_PublicationStatus = RedefinableHeader_PublicationStatus.UNDER_REVISION;
            m_IsValidPublicationStatus = false;
            m_Author = null;
            m_Version = null;
            m_Codepage = null;
            m_Countrykey = null;
            m_Responsibles = null;
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "RedefinableHeader";
        }
        #endregion
        #region "Copying"
        public override object Clone()
        {
            RedefinableHeader i_RedefinableHeader = new RedefinableHeader(_elementName);
            // The value and its flag are copied together, so an unset attribute stays unset in the
            // copy.
            i_RedefinableHeader.m_PublicationStatus = m_PublicationStatus;
            i_RedefinableHeader.m_IsValidPublicationStatus = m_IsValidPublicationStatus;
            // Each optional child is reset to null and cloned only when present. A missing child
            // stays missing, and a present one is not shared with the original.
            i_RedefinableHeader.m_Author = null;
            if (m_Author != null)
                i_RedefinableHeader.m_Author = (Author)m_Author.Clone();
            i_RedefinableHeader.m_Version = null;
            if (m_Version != null)
                i_RedefinableHeader.m_Version = (Version)m_Version.Clone();
            i_RedefinableHeader.m_Codepage = null;
            if (m_Codepage != null)
                i_RedefinableHeader.m_Codepage = (Codepage)m_Codepage.Clone();
            i_RedefinableHeader.m_Countrykey = null;
            if (m_Countrykey != null)
                i_RedefinableHeader.m_Countrykey = (Countrykey)m_Countrykey.Clone();
            i_RedefinableHeader.m_Responsibles = null;
            if (m_Responsibles != null)
                i_RedefinableHeader.m_Responsibles = (Responsibles)m_Responsibles.Clone();
            foreach (Element xObj in m_AnyElement) { i_RedefinableHeader.m_AnyElement.Add((Element)xObj.Clone()); }
            i_RedefinableHeader._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return i_RedefinableHeader;
        }
        #endregion
        #region "Accessor Methods"

        public RedefinableHeader_PublicationStatus PublicationStatus {
            get {
                // Reading before any value was assigned throws LtInvalidStateException instead of
                // returning the UNDER_REVISION placeholder from Init.
                if (!m_IsValidPublicationStatus)
                    throw new LtInvalidStateException("The Property PublicationStatus is not valid. Set PublicationStatusValid = true");
                return m_PublicationStatus;
                }
            // Any assignment, including UNDER_REVISION, marks the attribute as present.
            set { m_PublicationStatus = value; m_IsValidPublicationStatus=true;}
        }
        public bool IsValidPublicationStatus { 
            get { return m_IsValidPublicationStatus; } 
            set { 
                // Nothing happens when the flag already has the requested value, so setting true
                // again does not overwrite an assigned status.
                if (value != m_IsValidPublicationStatus)
                {
                    // Order matters here. This assignment goes through the PublicationStatus
                    // setter, which forces the flag to true, and the next line then stores the
                    // requested flag. Turning the flag on from false yields UNDER_REVISION and
                    // valid. Turning it off leaves UNDER_REVISION stored but invalid, so the
                    // getter throws again.
                    PublicationStatus = RedefinableHeader_PublicationStatus.UNDER_REVISION;
                    m_IsValidPublicationStatus = value;
                }
            } 
        }
        public Author Author {
            get => m_Author;
            set {
                // Null clears the optional child; the metadata below declares Author with
                // ElementInfoSeqClsOpt, as it does the other four children.
                if (value == null)
                    m_Author = null;
                else
                    m_Author = value;
            }
        }
        public Version Version {
            get => m_Version;
            set {
                if (value == null)
                    m_Version = null;
                else
                    m_Version = value;
            }
        }
        public Codepage Codepage {
            get => m_Codepage;
            set {
                if (value == null)
                    m_Codepage = null;
                else
                    m_Codepage = value;
            }
        }
        public Countrykey Countrykey {
            get => m_Countrykey;
            set {
                if (value == null)
                    m_Countrykey = null;
                else
                    m_Countrykey = value;
            }
        }
        public Responsibles Responsibles {
            get => m_Responsibles;
            set {
                if (value == null)
                    m_Responsibles = null;
                else
                    m_Responsibles = value;
            }
        }

    public ElementCol AnyElement => m_AnyElement;

    public AttributeCol AnyAttributes => _anyAttributes;
    #endregion
        #region "Overridden Methods"
        protected override string TargetNamespace { get {return "http://www.wfmc.org/2004/XPDL2.0alpha";} }

        public override string Namespace { get {return "http://www.wfmc.org/2004/XPDL2.0alpha";} }
        public override XmlObjectBase GetBase() { return this; }

        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        static RedefinableHeader()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.None,XmlElementType.Element, "RedefinableHeader","http://www.wfmc.org/2004/XPDL2.0alpha", null, true,false);

            // Each optional child entry names its XML element, finds its property by name string
            // and also passes the concrete child type, while the AnyElement entry passes no type.
            // A renamed property makes GetProperty return null here.
            ElementInfo[]	xelementInfo = {
                    new ElementInfoSeqClsOpt("Author","http://www.wfmc.org/2004/XPDL2.0alpha", typeof(RedefinableHeader).GetProperty("Author"), XmlElementType.Element, typeof(Author))
,
                    new ElementInfoSeqClsOpt("Version","http://www.wfmc.org/2004/XPDL2.0alpha", typeof(RedefinableHeader).GetProperty("Version"), XmlElementType.Element, typeof(Version))
,
                    new ElementInfoSeqClsOpt("Codepage","http://www.wfmc.org/2004/XPDL2.0alpha", typeof(RedefinableHeader).GetProperty("Codepage"), XmlElementType.Element, typeof(Codepage))
,
                    new ElementInfoSeqClsOpt("Countrykey","http://www.wfmc.org/2004/XPDL2.0alpha", typeof(RedefinableHeader).GetProperty("Countrykey"), XmlElementType.Element, typeof(Countrykey))
,
                    new ElementInfoSeqClsOpt("Responsibles","http://www.wfmc.org/2004/XPDL2.0alpha", typeof(RedefinableHeader).GetProperty("Responsibles"), XmlElementType.Element, typeof(Responsibles))
,
                    new ElementInfoSeqUntpdCol("AnyElement","", typeof(RedefinableHeader).GetProperty("AnyElement"))

			    };
            ms_elementInfo = xelementInfo;
            // PublicationStatus is bound through two properties, the value and its validity flag.
            // The two Enumerations methods, found by name, convert between the enum and its string
            // form. Renaming either method makes GetMethod return null.
            AttributeInfo[] xattributeInfo = {
                    new AttributeInfoEnum("PublicationStatus","", typeof(RedefinableHeader).GetProperty("PublicationStatus")
                            , typeof(RedefinableHeader).GetProperty("IsValidPublicationStatus")
                            , typeof(global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("RedefinableHeader_PublicationStatusFromString")
                            , typeof(global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("RedefinableHeader_PublicationStatusToString")
                            , null)
,
                    new AttributeInfoAny("Any","http://www.wfmc.org/2004/XPDL2.0alpha",typeof(RedefinableHeader).GetProperty("AnyAttributes")
                      , true
                      , "##other"
                      , "http://www.wfmc.org/2004/XPDL2.0alpha"
                      , null)
                
			    };
            ms_attributeInfo = xattributeInfo;
        }
        #endregion
    }
}
