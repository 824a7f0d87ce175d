/*
 * Represents an element whose only content is its text. The text is held in _elementText and
 * exposed through Text. The static constructor passes the Text property into the parent element
 * metadata, which binds the element's text to it. The child element and attribute tables are both
 * empty.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated {
    using LiquidTechnologies.LtXmlLib5;
    using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
    public class Performer : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase {
        protected string _elementText;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;
        public Performer() {
            Init();
        }
        /// <summary>
        /// Init sets the default element name, so the caller's name is assigned after it.
        /// </summary>
        public Performer(string elementName) {
            Init();
            this._elementName = elementName;
        }
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            // A new Performer has empty text until Text is assigned.
            this._elementText = "";
            // No complex members to initialize
            // No collections to initialize
            // No attributes to initialize
            this._elementName = "Performer";
        }
        /// <summary>
        /// Copies only the element name and the text, which are the only data this class holds.
        /// </summary>
        public override object Clone() {
            Performer cloneObj = new Performer(this._elementName);
            cloneObj._elementText = this._elementText;
            return cloneObj;
        }
        protected override string TargetNamespace {
            get {
                return "http://www.wfmc.org/2002/XPDL1.0";
            }
        }
        /// <summary>
        /// Unlike the PackageHeader setters, this setter stores the value as given, without a
        /// WhitespaceUtils call.
        /// </summary>
        public string Text {
            get { return _elementText; }
            set { _elementText = value; }
        }
        public override string Namespace {
            get {
                return "http://www.wfmc.org/2002/XPDL1.0";
            }
        }
        public override XmlObjectBase GetBase() {
            return this;
        }
        protected override ParentElementInfo ClassInfo {
            get { return Performer.ms_parentElementInfo; }
        }
        protected override ElementInfo[] ClassElementInfo {
            get { return Performer.ms_elementInfo; }
        }
        protected override AttributeInfo[] ClassAttributeInfo {
            get { return Performer.ms_attributeInfo; }
        }
        static Performer() {
            // The parent entry receives the Text property, whereas the other classes here pass
            // null in this position. The property is looked up by its name string, so renaming
            // Text without updating this string gives a null binding.
            ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.None,
                XmlObjectBase.XmlElementType.Element, "Performer", "http://www.wfmc.org/2002/XPDL1.0", typeof(Performer).GetProperty("Text",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance),
                true, false);
            // Performer has no child elements and no attributes, so both tables are empty.
            ElementInfo[] elemInfoArray = new ElementInfo[] {};
            // End Ordered Element Info
            ms_elementInfo = elemInfoArray;
            // End Ordered Element Info
            AttributeInfo[] attInfoArray = new AttributeInfo[] {};
            ms_attributeInfo = attInfoArray;
        }
    }
}
