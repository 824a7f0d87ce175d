/*
 * Represents an XPDL 1.0 ActualParameter element whose whole content is a text value, with no
 * child elements or attributes. The static constructor registers the Text property as the
 * element's text content, so the LtXmlLib5 base classes read and write the element body through
 * Text.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    public class ActualParameter : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        protected string _elementText;

        private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
        private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
        private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;

        public ActualParameter()
        {
            Init();
        }

        public ActualParameter(string elementName)
        {
            Init();
            _elementName = elementName;
        }

        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            // Empty text by default, so a new parameter writes an element with no content.
            _elementText = "";
            _elementName = "ActualParameter";
        }

        public override object Clone()
        {
            // Copies the text and keeps the element name, so an element created under another name
            // clones under that same name.
            ActualParameter result = new ActualParameter(this._elementName);
            result._elementText = this._elementText;
            return result;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2002/XPDL1.0"; }
        }

        /// <summary>
        /// Stored exactly as given; unlike the Id properties elsewhere, no whitespace rule is
        /// applied here.
        /// </summary>
        public string Text
        {
            get
            {
                return _elementText;
            }
            set
            {
                _elementText = value;
            }
        }

        public override string Namespace
        {
            get { return "http://www.wfmc.org/2002/XPDL1.0"; }
        }

        public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase()
        {
            return this;
        }

        protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }

        protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }

        protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }

        static ActualParameter()
        {
            // Passing the Text property here, instead of null as the container elements do, marks
            // the element's body as the value carried by Text.
            ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "ActualParameter", "http://www.wfmc.org/2002/XPDL1.0", typeof(ActualParameter).GetProperty("Text"), true, false);
            ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[0];

            ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[0];
        }
    }
}
