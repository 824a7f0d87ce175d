/*
 * Maps a Reference XML element to an object with a whitespace-collapsed ActivityId plus open
 * collections for foreign-namespace child elements and attributes. The static constructor builds
 * the metadata tables once per type, and the base class reads them through the ClassInfo,
 * ClassElementInfo and ClassAttributeInfo overrides. Those tables find the properties by
 * reflection on their names, so the property names and these strings must stay in step. Init gives
 * every instance empty, non-null state before anything else runs.
 */
using System;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;

using static LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations;

using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// Binds a Reference element: an ActivityId attribute plus extra elements and attributes from
    /// other namespaces.
    /// </summary>
    public class Reference : XmlCommonBase
    {
        protected String m_ActivityId;//string
        protected ElementCol m_AnyElement;//MultiElement<ElementInfoUnTyped>
        protected AttributeCol _anyAttributes;//AttributeInfoAny

        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;
        #region "Constructors"
        public Reference() => Init();
        public Reference(string elementName)
        {
            // Init must run first because it resets _elementName to "Reference"; the assignment
            // below then replaces it.
            Init();
			_elementName = elementName;
		}
        protected override void Init()
        {
            // Writes a static field shared by every instance, on each construction of this class.
            global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            // Starts as an empty string, not null, so reading the property before a value arrives
            // never yields null.
            m_ActivityId = "";
            // The "##other" wildcard accepts child elements from any namespace except the target
            // namespace.
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "Reference";
        }
        #endregion
        #region "Copying"
        public override object Clone()
        {
            // Passing _elementName keeps a renamed element's name on the copy, and the copy's own
            // Init supplies the empty collections filled below.
            Reference i_Reference = new Reference(_elementName);
            // Strings are immutable, so sharing the reference is enough for an independent copy.
            i_Reference.m_ActivityId = m_ActivityId;
            // Each child is cloned on its own, so the copy shares no Element objects with the
            // original.
            foreach (Element xObj in m_AnyElement) { i_Reference.m_AnyElement.Add((Element)xObj.Clone()); }
            // Replaces the empty attribute collection the copy's Init created.
            i_Reference._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return i_Reference;
        }
        #endregion
        #region "Accessor Methods"

        public String ActivityId {
            get => m_ActivityId;
            set
			{
				// Collapse whitespace so a value set in code matches what parsing yields. For
				// example, "  a   b " is stored as "a b".
				value = WhitespaceUtils.Collapse(value);
				{
                        m_ActivityId = value;
					}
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

        static Reference()
        {
            // The null property means no text content is bound for this element.
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.None,XmlElementType.Element, "Reference","http://www.wfmc.org/2004/XPDL2.0alpha", null, true,false);

            // GetProperty looks the property up by name and returns null if it is renamed, so the
            // strings here must match the accessors above.
            ElementInfo[]	xelementInfo = {
                    new ElementInfoSeqUntpdCol("AnyElement","", typeof(Reference).GetProperty("AnyElement"))

			    };
            ms_elementInfo = xelementInfo;
            // The Collapse rule here applies on parsing, matching what the ActivityId setter does
            // for values set in code.
            AttributeInfo[] xattributeInfo = { 
                    new AttributeInfoPrimitive("ActivityId", "", typeof(Reference).GetProperty("ActivityId"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("",-1,-1,"", "","", "",-1), null)
,
                    new AttributeInfoAny("Any","http://www.wfmc.org/2004/XPDL2.0alpha",typeof(Reference).GetProperty("AnyAttributes")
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
