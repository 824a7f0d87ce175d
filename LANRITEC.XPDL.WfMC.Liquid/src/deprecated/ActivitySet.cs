/*
 * Holds an XPDL 1.0 ActivitySet element, which has an Id attribute and optional Activities and
 * Transitions children, and also a typed list of such elements. ActivitySet keeps its values in
 * fields exposed through properties. The static tables built in its static constructor bind those
 * properties by name to XML element and attribute names, and the LtXmlLib5 base classes use them
 * to read and write the element. ActivitySetCol holds ActivitySet objects for a parent element: it
 * writes each one in turn and, when reading, consumes consecutive matching sibling elements. Both
 * types deep-copy through Clone.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    public class ActivitySet : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        /// <summary>
        /// Id attribute value, empty after Init and kept whitespace-collapsed by the Id setter.
        /// </summary>
        protected string m_Id;
        /// <summary>
        /// Optional child; null means no Activities element is present.
        /// </summary>
        protected Activities m_Activities;
        protected Transitions m_Transitions;

        /// <summary>
        /// Shared serialization metadata, filled once by the static constructor and returned to
        /// every instance by ClassInfo, ClassElementInfo and ClassAttributeInfo.
        /// </summary>
        private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo;
        private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo;
        private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo;

        public ActivitySet()
        {
            Init();
        }

        /// <summary>
        /// Init runs first and sets the default name "ActivitySet", so the assignment after it is
        /// what lets a collection give the object its own element name.
        /// </summary>
        public ActivitySet(string elementName)
        {
            Init();
            _elementName = elementName;
        }

        /// <summary>
        /// Resets every field to its empty state; the constructors rely on it setting _elementName
        /// before they optionally override it.
        /// </summary>
        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            m_Id = "";
            m_Activities = null;
            m_Transitions = null;

            _elementName = "ActivitySet";
        }

        /// <summary>
        /// Deep copy: children are cloned rather than shared, so editing the copy's Activities or
        /// Transitions leaves the source untouched; null children stay null.
        /// </summary>
        public override object Clone()
        {
            ActivitySet result = new ActivitySet(this._elementName);
            result.m_Id = this.m_Id;
            result.m_Activities = null;
            if (m_Activities != null)
                result.m_Activities = (Activities)this.m_Activities.Clone();
            result.m_Transitions = null;
            if (m_Transitions != null)
                result.m_Transitions = (Transitions)this.m_Transitions.Clone();
            return result;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.wfmc.org/2002/XPDL1.0"; }
        }

        public string Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                // Collapsing trims leading and trailing whitespace and reduces internal runs to
                // one space, e.g. "  A1   x " becomes "A1 x", which matches the Collapse rule
                // declared for the attribute.
                value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(value);
                m_Id = value;
            }
        }
        public Activities Activities
        {
            get
            {
                return m_Activities;
            }
            set
            {
                if (value == null)
                    m_Activities = null;
                else
                    m_Activities = value;
            }
        }
        public Transitions Transitions
        {
            get
            {
                return m_Transitions;
            }
            set
            {
                if (value == null)
                    m_Transitions = null;
                else
                    m_Transitions = value;
            }
        }

        public override string Namespace
        {
            get { return "http://www.wfmc.org/2002/XPDL1.0"; }
        }

        public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase()
        {
            return this;
        }

        protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }

        protected override LiquidTechnologies.LtXmlLib5.ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }

        protected override LiquidTechnologies.LtXmlLib5.AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }

        static ActivitySet()
        {
            ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "ActivitySet", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
            ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[2];
            // Entries are in document order inside a sequence, Activities before Transitions, and
            // both are optional. The properties are found by reflection on their names, so
            // renaming Activities, Transitions or Id requires changing these strings too.
            ms_elementInfo[0] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("Activities", "http://www.wfmc.org/2002/XPDL1.0", typeof(ActivitySet).GetProperty("Activities"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.deprecated.Activities));
            ms_elementInfo[1] = new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("Transitions", "http://www.wfmc.org/2002/XPDL1.0", typeof(ActivitySet).GetProperty("Transitions"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(LANRITEC.XPDL.WfMC.Liquid.deprecated.Transitions));

            ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[1];
            // Id is an unqualified attribute (empty namespace), read and written as a string with
            // whitespace collapsed.
            ms_attributeInfo[0] = new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("Id", "", typeof(ActivitySet).GetProperty("Id"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null);
        }
    }

    public class ActivitySetCol : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCollectionCommonBase
    {
        protected string _targetNamespace;
        /// <summary>
        /// Element name, namespace and occurrence bounds come from the owning parent and are reused
        /// by Clone and by the XML read and write paths.
        /// </summary>
        internal ActivitySetCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
        {
            _targetNamespace = targetNamespace;
            _elementName = elementName;
            _minOccurs = minOccurs;
            _maxOccurs = maxOccurs;
        }

        public ActivitySet Add(ActivitySet newCls)
        {
            base.Add(newCls);
            return newCls;
        }

        /// <summary>
        /// Creates, appends and returns a new ActivitySet named after this collection's element
        /// name rather than the default.
        /// </summary>
        public ActivitySet Add()
        {
            ActivitySet newCls = new ActivitySet(_elementName);
            base.Add(newCls);
            return newCls;
        }

        /// <summary>
        /// Writes straight into the underlying list at index, without going through base.Add.
        /// </summary>
        public void Insert(int index, ActivitySet obj)
        {
            _coll.Insert(index, obj);
        }

        public ActivitySet this[int index]
        {
            get { return (ActivitySet)_coll[index]; }
        }

        /// <summary>
        /// Copies the bounds and names, then clones each element in order, so the copy shares no
        /// ActivitySet objects with the source.
        /// </summary>
        public override object Clone()
        {
            ActivitySetCol result = new ActivitySetCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
            foreach (ActivitySet e in this)
                result.Add((ActivitySet)e.Clone());
            return result;
        }

        protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, LiquidTechnologies.LtXmlLib5.XmlSerializationContext context, bool isOptionalChoice)
        {
            // The occurrence count is checked against the bounds before anything is written; each
            // item is then written in this collection's namespace.
            ValidateCount(context);
            foreach (ActivitySet cls in this)
                base.ToXml(cls.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
        }

        protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, LiquidTechnologies.LtXmlLib5.XmlSerializationContext context, bool isOptionalChoice)
        {
            // Consumes consecutive sibling elements starting at xmlChild, skipping non-element
            // nodes, and stops at the first element whose name or namespace differs. That element,
            // or null when the siblings run out, is returned so the parent continues parsing from
            // it. Each match is parsed from its first child element into a new ActivitySet.
            for (; xmlChild != null; xmlChild = LiquidTechnologies.LtXmlLib5.XmlObjectBase.MoveNextSiblingElement(xmlChild))
            {
                if (xmlChild.NodeType != System.Xml.XmlNodeType.Element)
                    continue;

                if (!LiquidTechnologies.LtXmlLib5.XmlObjectBase.DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
                    break;

                ActivitySet newCls = new ActivitySet(_elementName);
                LiquidTechnologies.LtXmlLib5.XmlObjectBase.FromXml(newCls.GetBase(), xmlChild, LiquidTechnologies.LtXmlLib5.XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
                base.Add(newCls);
            }
            return xmlChild;
        }

        protected override string TargetNamespace
        {
            get { return _targetNamespace; }
        }


        public override string Namespace
        {
            get { return _targetNamespace; }
        }
    }
}
