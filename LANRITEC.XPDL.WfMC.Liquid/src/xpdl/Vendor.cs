/*
 * Models an XPDL element that holds only a text value plus attributes from namespaces other than
 * the XPDL one, for the LtXmlLib5 reflection-based serializer. Both constructors go through Init,
 * which sets every field to its default. The static ParentElementInfo and AttributeInfo tables
 * tell the base class which property holds the text and which collection receives the wildcard
 * attributes. The empty ElementInfo array means no child elements are mapped.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    using System;
    using System.Reflection;
    using LiquidTechnologies.LtXmlLib5;
    using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

    public class Vendor: XmlCommonBase
    {
        protected AttributeCol _anyAttributes;
        protected string _elementText;

        public Vendor()
        {
            Init();
        }

        public Vendor(string elementName)
        {
            // Init must run before the name is assigned, because it resets _elementName to
            // "Vendor"; swapping these two lines would discard the caller's name.
            Init();
            this._elementName = elementName;
        }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = (int)0;

            // The "##other" values follow the XML Schema wildcard form, meaning namespaces other
            // than the target one; AnyAttributes hands out this same instance, since the property
            // has no setter.
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementText = "";
            this._elementName = "Vendor";
        }

		/// <summary>
		/// Copies the Vendor
		/// </summary>
		/// <returns>A copy of the Vendor</returns>
        public override object Clone()
        {
            Vendor cp;
            // The copy is built through the named constructor, so Init gives it fresh defaults and
            // it keeps the original's element name; sharing the text string is harmless because
            // .NET strings are immutable.
            cp = new Vendor(_elementName);

            // This replaces the collection Init created for the copy with a clone of this one's,
            // so the copy does not hold the original's AttributeCol.
            cp._anyAttributes = (AttributeCol)_anyAttributes.Clone();
            cp._elementText = _elementText;
            return cp;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
        }

        public AttributeCol AnyAttributes
        {
            get { return _anyAttributes; }
        }

        public string Text
        {
            get { return _elementText; }
            set { _elementText = value; }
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

        /// <summary>
        /// The Text property is found by name through reflection, so renaming it would make
        /// GetProperty return null here.
        /// </summary>
        private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
							XmlElementGroupType.None, 
							XmlElementType.Element, 
							"Vendor", 
							"http://www.wfmc.org/2004/XPDL2.0alpha", 
							typeof(Vendor).GetProperty("Text"),		// Text Element
							true, false );

        private static ElementInfo[] ms_elementInfo = {
                                                       };

        private static AttributeInfo[] ms_attributeInfo = {
			new AttributeInfoAny(	"Any",
						"http://www.wfmc.org/2004/XPDL2.0alpha",
						typeof(Vendor).GetProperty("AnyAttributes"),
						true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null )
		};        
    }
}
