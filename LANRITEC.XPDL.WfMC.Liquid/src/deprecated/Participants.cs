/*
 * A container element whose only content is a list of Participant children, held in a
 * ParticipantCol. Init creates that list with the element name "Participant" and occurrence bounds
 * 0 and -1. Callers add or read members through the Participant property, which has no setter. The
 * static metadata binds that property by reflection as the single child collection.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated {
    using LiquidTechnologies.LtXmlLib5;
    using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
    public class Participants : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase {
        protected ParticipantCol m_Participant;
        private static ParentElementInfo ms_parentElementInfo;
        private static ElementInfo[] ms_elementInfo;
        private static AttributeInfo[] ms_attributeInfo;
        public Participants() {
            Init();
        }
        public Participants(string elementName) {
            Init();
            this._elementName = elementName;
        }
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            // Each call to Init replaces the list with a new empty one, so Init must run before
            // members are added.
            this.m_Participant = new ParticipantCol("Participant", "http://www.wfmc.org/2002/XPDL1.0", 0, -1);
            // No complex members to initialize
            // No attributes to initialize
            this._elementName = "Participants";
        }
        /// <summary>
        /// The new object already holds an empty list from Init. Each participant is then cloned
        /// into that list, so the copies share no members.
        /// </summary>
        public override object Clone() {
            Participants cloneObj = new Participants(this._elementName);
            // No base class to clone
            // No complex members cloned
            foreach (Participant iter in this.m_Participant) {
                cloneObj.m_Participant.Add(((Participant)(iter.Clone())));
            }
            // No attributes cloned
            return cloneObj;
        }
        protected override string TargetNamespace {
            get {
                return "http://www.wfmc.org/2002/XPDL1.0";
            }
        }
        /// <summary>
        /// There is no setter, so the list object stays fixed after Init. Changes go through its
        /// Add and Insert methods.
        /// </summary>
        public ParticipantCol Participant {
            get { return this.m_Participant; }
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
            get { return Participants.ms_parentElementInfo; }
        }
        protected override ElementInfo[] ClassElementInfo {
            get { return Participants.ms_elementInfo; }
        }
        protected override AttributeInfo[] ClassAttributeInfo {
            get { return Participants.ms_attributeInfo; }
        }
        static Participants() {
            ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.None,
                XmlObjectBase.XmlElementType.Element, "Participants", "http://www.wfmc.org/2002/XPDL1.0", null,
                true, false);
            // The only child entry binds the Participant property by its name string. Renaming the
            // property without updating this string leaves a null binding.
            ms_elementInfo = new ElementInfo[] {
                    new ElementInfoSeqClsCol("Participant", "http://www.wfmc.org/2002/XPDL1.0", typeof(Participants).GetProperty("Participant", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance), XmlObjectBase.XmlElementType.Element)};
            // End Ordered Element Info
            AttributeInfo[] attInfoArray = new AttributeInfo[] {};
            ms_attributeInfo = attInfoArray;
        }
    }
}
