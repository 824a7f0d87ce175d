/*
 * Models an XPDL 1.0 BasicType element whose only data is a Type attribute holding a
 * BasicType_Type enumeration value, with no children or text. Init sets Type to string_ when the
 * object is created. The static constructor registers the attribute with two converter methods on
 * Enumerations, located by name through reflection, which translate between the enumeration and
 * its string form.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    using Xmls = LANRITEC.XPDL.WfMC.Liquid.XPDL2;
    using System;
    using System.Reflection;
    using System.Xml.Serialization;
    using LiquidTechnologies.LtXmlLib5;
    
    
    public class BasicType : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        
        /// <summary>
        /// The value behind the single attribute; Init sets it to string_, so a new object never
        /// has an unset Type.
        /// </summary>
        protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.BasicType_Type m_Type;
        
        private static ParentElementInfo ms_parentElementInfo;
        
        private static ElementInfo[] ms_elementInfo;
        
        private static AttributeInfo[] ms_attributeInfo;
        
        public BasicType()
        {
            Init();
        }
        
        public BasicType(string elementName)
        {
            Init();
            _elementName = elementName;
        }
        
        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            // This default applies to both constructors, so a BasicType built with a custom
            // element name still starts as string_.
            this.m_Type = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.BasicType_Type.string_;
            this._elementName = "BasicType";
        }
        
        public override object Clone()
        {
            BasicType result = new BasicType(_elementName);
            // The enumeration is a value type, so assigning it makes an independent copy.
            result.m_Type = m_Type;
            return result;
        }
        
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.wfmc.org/2002/XPDL1.0";
            }
        }
        
        public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.BasicType_Type Type
        {
            get
            {
                return m_Type;
            }
            // No validation: any BasicType_Type value, including one cast from an undefined
            // integer, is stored as it is.
            set
            {
                m_Type = value;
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
        
        static BasicType()
        {
            ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "BasicType", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
            ElementInfo[] elementInfo = new ElementInfo[0];
            ms_elementInfo = elementInfo;
            // GetMethod looks up "BasicType_TypeFromString" and "BasicType_TypeToString" by string
            // name on Enumerations, so renaming either method yields null here and breaks the
            // attribute's conversion.
            ms_attributeInfo = new AttributeInfo[] {
                    new AttributeInfoEnum("Type", "", typeof(BasicType).GetProperty("Type"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("BasicType_TypeFromString"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("BasicType_TypeToString"), null)};
        }
    }
}
