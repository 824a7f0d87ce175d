/*
 * Maps a text-only element that has no child elements, only character content held in Text and any
 * attributes from other namespaces. The static constructor passes the Text property as the content
 * property of the parent element info and registers an empty element array. Clone copies both the
 * text and the attribute collection.
 */
using System;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;

using static LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations;

using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    public class Responsible : XmlCommonBase
    {
        protected AttributeCol _anyAttributes;//AttributeInfoAny
		protected String _elementText;//string

        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;
        #region "Constructors"
        public Responsible() => Init();
        public Responsible(string elementName)
        {
            Init();
			// Assigned after Init, which would otherwise reset the name to Responsible.
			// ResponsibleCol uses this constructor to create items under its own element name.
			_elementName = elementName;
		}
        protected override void Init()
        {
            global::LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			// Text starts as a non-null string, although the Text setter accepts any value,
			// including null.
			_elementText = "";
            _elementName = "Responsible";
        }
        #endregion
        #region "Copying"
        public override object Clone()
        {
            Responsible i_Responsible = new Responsible(_elementName);
            i_Responsible._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			// Strings are immutable, so sharing the reference still gives the copy independent
			// text.
			i_Responsible._elementText = _elementText;
            return i_Responsible;
        }
        #endregion
        #region "Accessor Methods"

    public AttributeCol AnyAttributes => _anyAttributes;

    public String Text { get => _elementText; set => _elementText = value; }
    #endregion
        #region "Overridden Methods"
        protected override string TargetNamespace { get {return "http://www.wfmc.org/2004/XPDL2.0alpha";} }
        public override string Namespace { get {return "http://www.wfmc.org/2004/XPDL2.0alpha";} }
        public override XmlObjectBase GetBase() { return this; }

        protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }
        protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }
        protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

        static Responsible()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.None,XmlElementType.Element, "Responsible","http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Responsible).GetProperty("Text"), true,false);

            // No child elements are declared, so only the text and the wildcard attributes are
            // mapped.
            ElementInfo[]	xelementInfo = { };
            ms_elementInfo = xelementInfo;
            AttributeInfo[] xattributeInfo = { 
                    new AttributeInfoAny("Any","http://www.wfmc.org/2004/XPDL2.0alpha",typeof(Responsible).GetProperty("AnyAttributes")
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
