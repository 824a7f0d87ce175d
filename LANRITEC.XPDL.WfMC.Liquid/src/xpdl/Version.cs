/*
 * Models an XPDL Version element that holds a text value and wildcard attributes from non-XPDL
 * namespaces, with no mapped child elements. Init sets the defaults, Clone copies both fields, and
 * the static tables link the Text and AnyAttributes properties to the serializer by their names.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    using System;
    using System.Reflection;
    using LiquidTechnologies.LtXmlLib5;
    using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

    public class Version: XmlCommonBase
    {
        protected AttributeCol _anyAttributes;
        protected string _elementText;

        public Version()
        {
            Init();
        }

        public Version(string elementName)
        {
            // The name is assigned after Init because Init overwrites _elementName with "Version";
            // in the reverse order the argument would be lost.
            Init();
            this._elementName = elementName;
        }

        protected override void Init()
        {
            Registration.iRegistrationIndicator = (int)0;

            // AnyAttributes returns this instance and has no setter, so the collection created
            // here is the one the serializer fills.
            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            _elementText = "";
            this._elementName = "Version";
        }

		/// <summary>
		/// Copies the Version
		/// </summary>
		/// <returns>A copy of the Version</returns>
        public override object Clone()
        {
            Version cp;
            // Creating the copy through the constructor runs Init and carries the original's
            // element name over. The attribute collection is then cloned rather than shared, and
            // the immutable text string is simply assigned.
            cp = new Version(_elementName);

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
        /// Passing the Text property here marks it as this element's character content. It is found
        /// by reflection, so renaming Text would turn this argument into null.
        /// </summary>
        private static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
							XmlElementGroupType.None, 
							XmlElementType.Element, 
							"Version", 
							"http://www.wfmc.org/2004/XPDL2.0alpha", 
							typeof(Version).GetProperty("Text"),		// Text Element
							true, false );

        private static ElementInfo[] ms_elementInfo = {
                                                       };

        private static AttributeInfo[] ms_attributeInfo = {
			new AttributeInfoAny(	"Any",
						"http://www.wfmc.org/2004/XPDL2.0alpha",
						typeof(Version).GetProperty("AnyAttributes"),
						true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null )
		};        
    }
}
