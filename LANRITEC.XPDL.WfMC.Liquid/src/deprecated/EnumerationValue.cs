/*
 * Maps an XPDL 1.0 EnumerationValue XML element, which carries a single Name attribute and no
 * children, onto an object that the LtXmlLib5 base class can read and write. Static tables
 * describe the element, its empty child list and its one attribute, and the base class reaches
 * them through the ClassInfo, ClassElementInfo and ClassAttributeInfo overrides. Both constructors
 * run Init to reset state first. The element-name constructor then replaces the default tag. Clone
 * copies the element name and Name.
 */
using System;
using Ltxml = LiquidTechnologies.LtXmlLib5;
using Msg = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration;
using static LiquidTechnologies.LtXmlLib5.XmlObjectBase;
using LANRITEC.XPDL.WfMC.Liquid.deprecated;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;



#pragma warning disable 162, 219, 266
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    public class EnumerationValue : XmlCommonBase
    {
        /// <summary>
        /// Starts null, but Init sets it to an empty string, so a newly constructed instance
        /// reports "" until Name is assigned.
        /// </summary>
        protected string m_Name = null;
        
        // Parent element information for class
        private static Ltxml.ParentElementInfo ms_parentElementInfo = new Ltxml.ParentElementInfo (XmlElementGroupType.None, 
                          XmlElementType.Element, "EnumerationValue", "http://www.wfmc.org/2002/XPDL1.0", null, 
                          true, false);
        // Element information for all child elements
        private static Ltxml.ElementInfo[] ms_elementInfo = {
        };

        // Attribute information
        private static Ltxml.AttributeInfo[] ms_attributeInfo = {
            new Ltxml.AttributeInfoPrimitive ("Name", "", typeof(EnumerationValue).GetProperty("Name"), Ltxml.Conversions.ConversionType.type_string, null, Ltxml.WhitespaceUtils.WhitespaceRule.Collapse,
                new Ltxml.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null)
        };


        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2002/XPDL1.0"; }
        }

        public string Name
        {
            get { return m_Name; }
            set
            {
                // Whitespace is collapsed before storing, so a value such as "  a   b " is kept as
                // "a b".
                value = Ltxml.WhitespaceUtils.Collapse(value);
                m_Name = value;
            }
        }
        
        // Constructors
        public EnumerationValue()
        {
            Init();
        }
        
        public EnumerationValue (string elementName)
        {
            Init();
            // Assigned after Init because Init resets _elementName to the default
            // "EnumerationValue".
            _elementName = elementName;
        }
        
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Name = "";

            _elementName = "EnumerationValue";
        }
        
        // Clone method to deep copy this instance
        public override System.Object Clone ()
        {
            // Passing the current element name makes the copy serialise under the same tag as the
            // original.
            EnumerationValue c = new EnumerationValue(_elementName);
            if (m_Name != null)
                c.m_Name = m_Name;
            else
                c.m_Name = null;

            return c;
        }     
        
        // Function to return the namespace of the class
        public override string Namespace
        {
            get {
                return "http://www.wfmc.org/2002/XPDL1.0";
            }
        }

        public override Ltxml.XmlObjectBase GetBase() 
        {
            return (Ltxml.XmlObjectBase) this;
        }
        
        // Returns the parent element information for the class
        protected override Ltxml.ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }
        
        // Returns the element information for all the child elements
        protected override Ltxml.ElementInfo[] ClassElementInfo
        {
            // Empty because this element has no child elements, only the Name attribute.
            get { return ms_elementInfo; }
        }

        // Returns the attribute information
        protected override Ltxml.AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }
    
    }
}



#pragma warning restore 162, 219, 266
