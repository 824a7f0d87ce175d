/*
 * Models an XPDL 1.0 BlockActivity element with a single string attribute, BlockId, and no
 * children or text. The BlockId setter collapses whitespace before storing the value, which
 * matches the Collapse rule declared in the attribute metadata. Init resets BlockId to "", and
 * Clone copies it together with the element name.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    using System.Reflection;
    using System.Xml.Serialization;
    using LiquidTechnologies.LtXmlLib5;
    
    
    public class BlockActivity : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        
        /// <summary>
        /// Starts as "" and is only changed through BlockId, which normalises whitespace before
        /// storing.
        /// </summary>
        protected string m_BlockId;
        
        private static ParentElementInfo ms_parentElementInfo;
        
        private static ElementInfo[] ms_elementInfo;
        
        private static AttributeInfo[] ms_attributeInfo;
        
        public BlockActivity()
        {
            Init();
        }
        
        public BlockActivity(string elementName)
        {
            Init();
            // Must follow Init, which sets the name to the default "BlockActivity".
            _elementName = elementName;
        }
        
        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            this.m_BlockId = "";
            this._elementName = "BlockActivity";
        }
        
        public override object Clone()
        {
            BlockActivity result = new BlockActivity(_elementName);
            // The string reference is shared, which is safe to copy because strings are immutable.
            result.m_BlockId = m_BlockId;
            return result;
        }
        
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.wfmc.org/2002/XPDL1.0";
            }
        }
        
        public string BlockId
        {
            get
            {
                return m_BlockId;
            }
            set
            {
                // WhitespaceUtils.Collapse runs on every assignment, so the stored value can
                // differ from the input; for example, internal runs of spaces do not survive as
                // they were given.
                value = WhitespaceUtils.Collapse(value);
                m_BlockId = value;
            }
        }
        
        public override string Namespace
        {
            get
            {
                return "http://www.wfmc.org/2002/XPDL1.0";
            }
        }
        
        public override XmlObjectBase GetBase()
        {
            return this;
        }
        
        protected override ParentElementInfo ClassInfo
        {
            get
            {
                return ms_parentElementInfo;
            }
        }
        
        protected override ElementInfo[] ClassElementInfo
        {
            get
            {
                return ms_elementInfo;
            }
        }
        
        protected override AttributeInfo[] ClassAttributeInfo
        {
            get
            {
                return ms_attributeInfo;
            }
        }
        
        static BlockActivity()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "BlockActivity", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
            ElementInfo[] elementInfo = new ElementInfo[0];
            ms_elementInfo = elementInfo;
            // The attribute is bound to the BlockId property through reflection by name, with an
            // empty namespace and the Collapse rule, the same pattern as the index attributes of
            // ArrayType.
            ms_attributeInfo = new AttributeInfo[] {
                    new AttributeInfoPrimitive("BlockId", "", typeof(BlockActivity).GetProperty("BlockId"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null)};
        }
    }
}
