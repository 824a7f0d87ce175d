/*
 * Models an XPDL VendorExtensions element: a list of VendorExtension children, then wildcard child
 * elements from other namespaces, plus wildcard attributes, with no text. When reading,
 * VendorExtensionCol takes consecutive sibling elements named VendorExtension in the XPDL
 * namespace and stops at the first element that does not match. When writing, it serializes each
 * item through that item's GetBase. Clone copies every child in both collections, so the copy
 * never shares a collection with the original.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    using System;
    using System.Reflection;
    using LiquidTechnologies.LtXmlLib5;
    using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

    public class VendorExtensions: XmlCommonBase
    {
        protected VendorExtensionCol m_VendorExtension;		
        protected ElementCol m_AnyElement;		// Wildcard
        protected AttributeCol _anyAttributes;

        public VendorExtensions()
        {
            Init();
        }

        public VendorExtensions(string elementName)
        {
            // Init sets _elementName to "VendorExtensions", so a caller's name can only be
            // assigned after it.
            Init();
            this._elementName = elementName;
        }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = (int)0;

            // The arguments are the element name, the namespace, minOccurs 0 and maxOccurs -1. The
            // collection's FromXml matches siblings against this element name, and its Add() gives
            // the name to each new VendorExtension.
            m_VendorExtension = new VendorExtensionCol("VendorExtension", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            this._elementName = "VendorExtensions";
        }

		/// <summary>
		/// Copies the VendorExtensions
		/// </summary>
		/// <returns>A copy of the VendorExtensions</returns>
        public override object Clone()
        {
            VendorExtensions cp;
            cp = new VendorExtensions(_elementName);


            // Each item is cloned and cast back, because Clone returns object and the Add overload
            // used here takes a VendorExtension.
            foreach (VendorExtension item in m_VendorExtension)
            {
                cp.m_VendorExtension.Add((VendorExtension)item.Clone());
            }

            foreach (Element item in m_AnyElement)
            {
                cp.m_AnyElement.Add((Element)item.Clone());
            }

            cp._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            return cp;
        }

        protected override string TargetNamespace
        {
            get {return "http://www.wfmc.org/2004/XPDL2.0alpha";}
        }


        /// <summary>
        /// This property is read-only, so callers add and insert through the returned collection.
        /// The serializer reaches the collection by this property's name.
        /// </summary>
        public VendorExtensionCol VendorExtension
        {
            get { return m_VendorExtension; }
        }

        public ElementCol AnyElement
        {
            get { return m_AnyElement; }
        }

        public AttributeCol AnyAttributes
        {
            get { return _anyAttributes; }
        }

        public override string Namespace
        {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }

        public override XmlObjectBase GetBase()
        {
            return this;
        }

        /// <summary>
        /// Gets the Element Name, Type representation
        /// </summary>
        protected override ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }

        /// <summary>
        /// Gets the Element Information about each child element
        /// </summary>
        protected override ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }

        /// <summary>
        /// Gets the Element Information about each attribute
        /// </summary>
        protected override AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }

        private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
							XmlElementGroupType.None, 
							XmlElementType.Element, 
							"VendorExtensions", 
							"http://www.wfmc.org/2004/XPDL2.0alpha", 
							null,												// No Text Element
							true, false );

        /// <summary>
        /// The collection entry comes before the wildcard entry. Both properties are looked up by
        /// name, so renaming either one would make GetProperty return null.
        /// </summary>
        private static ElementInfo[] ms_elementInfo = {
														  new ElementInfoSeqClsCol(
															"VendorExtension",
															"http://www.wfmc.org/2004/XPDL2.0alpha",
															typeof(VendorExtensions).GetProperty("VendorExtension"),
															XmlElementType.Element),
														new ElementInfoSeqUntpdCol(
															"AnyElement",
															"",
															typeof(VendorExtensions).GetProperty("AnyElement") )
                                                       };

        private static AttributeInfo[] ms_attributeInfo = {
		new AttributeInfoAny(	"Any",
						"http://www.wfmc.org/2004/XPDL2.0alpha",
						typeof(VendorExtensions).GetProperty("AnyAttributes"),
						true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null )
		};        
    }
}
