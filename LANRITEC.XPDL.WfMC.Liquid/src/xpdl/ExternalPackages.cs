/*
 * Maps the ExternalPackages element to objects: a list of ExternalPackage children, then extension
 * elements and attributes from other namespaces. Init builds empty collections and the default
 * element name, a constructor may then rename the element, and Clone deep-copies the whole object.
 * Reading and writing are driven by static metadata built once in the static constructor. That
 * metadata finds each property by its name through reflection, and the properties only hand out
 * the collections.
 */
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// Data-binding class for ExternalPackages: a list of ExternalPackage children followed by
    /// extension elements and attributes from other namespaces.
    /// </summary>
    public class ExternalPackages : XmlCommonBase
    {
        protected ExternalPackageCol m_ExternalPackage;
        protected ElementCol m_AnyElement;
        protected AttributeCol _anyAttributes;

        public ExternalPackages()
        {
            Init();
        }
        
        /// <summary>
        /// Init sets _elementName to ExternalPackages, so the caller's name is assigned after it in
        /// order to survive.
        /// </summary>
        public ExternalPackages(string elementName)
        {
            Init();
            _elementName = elementName;
        }
        
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            // Allows from zero to unbounded ExternalPackage children, so an empty list is valid.
            m_ExternalPackage = new ExternalPackageCol("ExternalPackage",  "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);

            // Extension elements from other namespaces, with no limit on their number.
            m_AnyElement = new ElementCol( "", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementName = "ExternalPackages";
        }
        
        /// <summary>
        /// Deep copy: each package, extension element and the extension attributes are cloned, so
        /// the clone shares no objects with this instance.
        /// </summary>
        public override object Clone()
        {
            // The new instance's Init supplies empty collections, so the loops below only append
            // copies.
            ExternalPackages clone = new ExternalPackages( _elementName);

            foreach( ExternalPackage element in m_ExternalPackage)
            {
                clone.m_ExternalPackage.Add( (ExternalPackage) element.Clone());
            }
            foreach( Element element in m_AnyElement)
            {
                clone.m_AnyElement.Add( (Element) element.Clone());
            }
            clone._anyAttributes = (AttributeCol) _anyAttributes.Clone();
            return clone;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha";}
        }

        /// <summary>
        /// No setter: callers add or remove packages through this live collection, whose object is
        /// fixed by Init.
        /// </summary>
        public ExternalPackageCol ExternalPackage
        {
            get {return m_ExternalPackage;}
        }
        public ElementCol AnyElement
        {
            get {return m_AnyElement;}
        }

        public AttributeCol AnyAttributes
        {
            get { return _anyAttributes; }
        }

        public override string Namespace
        {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha";}
        }

        public override XmlObjectBase GetBase()
        {
            return this;
        }
		
        protected override ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo;}
        }
		
        protected override ElementInfo[] ClassElementInfo {
            get { return ms_elementInfo;}
        }
		
        protected override AttributeInfo[] ClassAttributeInfo {
            get { return ms_attributeInfo;}
        }
		
        /// <summary>
        /// Declared below the accessors that return them, but filled by the static constructor,
        /// which runs before any instance is created or any static member is used.
        /// </summary>
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;
		
        static ExternalPackages()
        {
            ms_parentElementInfo = new ParentElementInfo( XmlElementGroupType.None, XmlElementType.Element, "ExternalPackages", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
            // Children in sequence order: the ExternalPackage list, then extension elements.
            ms_elementInfo = new ElementInfo[] {
                new ElementInfoSeqClsCol( "ExternalPackage", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ExternalPackages).GetProperty("ExternalPackage"), XmlElementType.Element),
                new ElementInfoSeqUntpdCol( "AnyElement", "", typeof(ExternalPackages).GetProperty("AnyElement"))
            };
            // Any attribute from another namespace is kept in AnyAttributes; the property is found
            // by its name, so a rename needs this string changed too.
            ms_attributeInfo = new AttributeInfo[] {
                new AttributeInfoAny( "Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ExternalPackages).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
            };
        }
    }
	
}
