/*
 * Represents an element that has no child elements and carries one enumerated attribute, Type,
 * which defaults to RESOURCE_SET. The static constructor registers Type as the only attribute.
 * That entry converts between text and enum through two static methods of Enumerations, found by
 * name with reflection. Clone copies the element name and the enum value.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated {
    using System;
    using LiquidTechnologies.LtXmlLib5;
    using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
    public class ParticipantType : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase {
        protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ParticipantType_Type m_Type;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;
        public ParticipantType() {
            Init();
        }
        /// <summary>
        /// Init sets the default element name, so the caller's name is assigned after it.
        /// </summary>
        public ParticipantType(string elementName) {
            Init();
            this._elementName = elementName;
        }
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            // A new object reports RESOURCE_SET until Type is assigned.
            this.m_Type = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ParticipantType_Type.RESOURCE_SET;
            // No complex members to initialize
            // No collections to initialize
            this._elementName = "ParticipantType";
        }
        /// <summary>
        /// The enum is a value type, so the clone's Type is independent of the original.
        /// </summary>
        public override object Clone() {
            ParticipantType cloneObj = new ParticipantType(this._elementName);
            // No base class to clone
            // No complex members cloned
            // No collections cloned
            cloneObj.m_Type = this.m_Type;
            return cloneObj;
        }
        protected override string TargetNamespace {
            get {
                return "http://www.wfmc.org/2002/XPDL1.0";
            }
        }
        /// <summary>
        /// The setter stores any enum value as given, with no checks.
        /// </summary>
        public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ParticipantType_Type Type {
            get { return this.m_Type; }
            set { this.m_Type = value; }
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
            get { return ParticipantType.ms_parentElementInfo; }
        }
        protected override ElementInfo[] ClassElementInfo {
            get { return ParticipantType.ms_elementInfo; }
        }
        protected override AttributeInfo[] ClassAttributeInfo {
            get { return ParticipantType.ms_attributeInfo; }
        }
        /// <summary>
        /// Builds the shared tables once. The element table is empty and the attribute table has
        /// one entry.
        /// </summary>
        static ParticipantType() {
            ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.None,
                XmlObjectBase.XmlElementType.Element, "ParticipantType", "http://www.wfmc.org/2002/XPDL1.0", null,
                true, false);
            // There are no child elements. The data lives only in the Type attribute.
            ElementInfo[] elemInfoArray = new ElementInfo[] {};
            // End Ordered Element Info
            ms_elementInfo = elemInfoArray;
            // End Ordered Element Info
            AttributeInfo[] attInfoArray = new AttributeInfo[] {
                    new AttributeInfoEnum("Type", "", typeof(ParticipantType).GetProperty("Type", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("ParticipantType_TypeFromString", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("ParticipantType_TypeToString", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public), null)};
            // The Type entry finds ParticipantType_TypeFromString and ParticipantType_TypeToString
            // by name. If either method is renamed, GetMethod gives null for that binding.
            ms_attributeInfo = attInfoArray;
        }
    }
}
