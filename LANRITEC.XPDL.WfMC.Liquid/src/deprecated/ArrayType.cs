/*
 * Models an XPDL 1.0 ArrayType element: two string attributes, LowerIndex and UpperIndex, plus a
 * choice of exactly one child among nine type elements, one of which is another ArrayType. Each
 * choice setter first calls ClearChoice, which nulls all nine child fields and records the chosen
 * element name in _validElement. That keeps at most one child set at a time, and
 * ChoiceSelectedElement reports which one. The static constructor describes the element as a
 * Choice group, maps each child element name to its property by reflection, and declares both
 * attributes as collapsed strings. Clone deep-copies whichever child is set.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
    using Xmls = LANRITEC.XPDL.WfMC.Liquid.XPDL2;
    using System.Reflection;
    using System.Xml.Serialization;
    using LiquidTechnologies.LtXmlLib5;
    
    
    public class ArrayType : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        
        protected string m_LowerIndex;
        
        protected string m_UpperIndex;
        
        protected LANRITEC.XPDL.WfMC.Liquid.deprecated.BasicType m_BasicType;
        
        protected LANRITEC.XPDL.WfMC.Liquid.deprecated.DeclaredType m_DeclaredType;
        
        protected LANRITEC.XPDL.WfMC.Liquid.deprecated.SchemaType m_SchemaType;
        
        protected LANRITEC.XPDL.WfMC.Liquid.deprecated.ExternalReference m_ExternalReference;

        protected LANRITEC.XPDL.WfMC.Liquid.deprecated.RecordType m_RecordType;

        protected LANRITEC.XPDL.WfMC.Liquid.deprecated.UnionType m_UnionType;
        
        protected LANRITEC.XPDL.WfMC.Liquid.deprecated.EnumerationType m_EnumerationType;
        
        protected LANRITEC.XPDL.WfMC.Liquid.deprecated.ArrayType m_ArrayType;
        
        protected LANRITEC.XPDL.WfMC.Liquid.deprecated.ListType m_ListType;
        
        /// <summary>
        /// Holds the element name of the current choice, such as "BasicType", or "" when no child
        /// is set; it is kept in step with the nine fields only through ClearChoice.
        /// </summary>
        protected string _validElement;
        private static ParentElementInfo ms_parentElementInfo;
        
        private static ElementInfo[] ms_elementInfo;
        
        private static AttributeInfo[] ms_attributeInfo;
        
        public ArrayType()
        {
            Init();
        }
        
        public ArrayType(string elementName)
        {
            Init();
            _elementName = elementName;
        }
        
        /// <summary>
        /// This is also the reset used by both constructors: the indexes become "", every choice
        /// child becomes null, and the selection marker becomes "", so a new object has no child
        /// chosen.
        /// </summary>
        protected override void Init()
        {
            LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
            this.m_LowerIndex = "";
            this.m_UpperIndex = "";
            this.m_BasicType = null;
            this.m_DeclaredType = null;
            this.m_SchemaType = null;
            this.m_ExternalReference = null;
            this.m_RecordType = null;
            this.m_UnionType = null;
            this.m_EnumerationType = null;
            this.m_ArrayType = null;
            this.m_ListType = null;
            this._elementName = "ArrayType";
            this._validElement = "";
        }
        
        /// <summary>
        /// Always clears all nine fields, including the one about to be assigned, so the caller
        /// must set its own field after this call. For example, with BasicType set, assigning
        /// DeclaredType = y leaves BasicType null, m_DeclaredType = y and _validElement
        /// "DeclaredType".
        /// </summary>
        protected void ClearChoice(string selectedElement)
        {
            this.m_BasicType = null;
            this.m_DeclaredType = null;
            this.m_SchemaType = null;
            this.m_ExternalReference = null;
            this.m_RecordType = null;
            this.m_UnionType = null;
            this.m_EnumerationType = null;
            this.m_ArrayType = null;
            this.m_ListType = null;
            _validElement = selectedElement;
        }
        
        /// <summary>
        /// Strings are copied by reference, which is enough because they are immutable. Each
        /// non-null child is cloned, so at most one branch below runs when the choice rule holds,
        /// and the copy shares no child object with the source.
        /// </summary>
        public override object Clone()
        {
            ArrayType result = new ArrayType(_elementName);
            result.m_LowerIndex = m_LowerIndex;
            result.m_UpperIndex = m_UpperIndex;
            result.m_BasicType = null;
            if ((m_BasicType != null))
            {
                result.m_BasicType = ((LANRITEC.XPDL.WfMC.Liquid.deprecated.BasicType)(((XmlObjectBase)(m_BasicType)).Clone()));
            }
            result.m_DeclaredType = null;
            if ((m_DeclaredType != null))
            {
                result.m_DeclaredType = ((LANRITEC.XPDL.WfMC.Liquid.deprecated.DeclaredType)(((XmlObjectBase)(m_DeclaredType)).Clone()));
            }
            result.m_SchemaType = null;
            if ((m_SchemaType != null))
            {
                result.m_SchemaType = ((LANRITEC.XPDL.WfMC.Liquid.deprecated.SchemaType)(((XmlObjectBase)(m_SchemaType)).Clone()));
            }
            result.m_ExternalReference = null;
            if ((m_ExternalReference != null))
            {
                result.m_ExternalReference = ((LANRITEC.XPDL.WfMC.Liquid.deprecated.ExternalReference)(((XmlObjectBase)(m_ExternalReference)).Clone()));
            }
            result.m_RecordType = null;
            if ((m_RecordType != null))
            {
                result.m_RecordType = ((LANRITEC.XPDL.WfMC.Liquid.deprecated.RecordType)(((XmlObjectBase)(m_RecordType)).Clone()));
            }
            result.m_UnionType = null;
            if ((m_UnionType != null))
            {
                result.m_UnionType = ((LANRITEC.XPDL.WfMC.Liquid.deprecated.UnionType)(((XmlObjectBase)(m_UnionType)).Clone()));
            }
            result.m_EnumerationType = null;
            if ((m_EnumerationType != null))
            {
                result.m_EnumerationType = ((LANRITEC.XPDL.WfMC.Liquid.deprecated.EnumerationType)(((XmlObjectBase)(m_EnumerationType)).Clone()));
            }
            result.m_ArrayType = null;
            if ((m_ArrayType != null))
            {
                // A nested ArrayType calls this same method, so a chain of arrays is copied to its
                // full depth.
                result.m_ArrayType = ((LANRITEC.XPDL.WfMC.Liquid.deprecated.ArrayType)(m_ArrayType.Clone()));
            }
            result.m_ListType = null;
            if ((m_ListType != null))
            {
                result.m_ListType = ((LANRITEC.XPDL.WfMC.Liquid.deprecated.ListType)(((XmlObjectBase)(m_ListType)).Clone()));
            }
            // Copied directly rather than rebuilt, so the clone reports the same selected element
            // as the source.
            result._validElement = this._validElement;
            return result;
        }
        
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.wfmc.org/2002/XPDL1.0";
            }
        }
        
        public string LowerIndex
        {
            get
            {
                return m_LowerIndex;
            }
            set
            {
                // The setter collapses whitespace before storing, so the getter may return a value
                // that differs from what was assigned, in line with the Collapse rule declared for
                // this attribute below.
                value = WhitespaceUtils.Collapse(value);
                m_LowerIndex = value;
            }
        }
        
        public string UpperIndex
        {
            get
            {
                return m_UpperIndex;
            }
            set
            {
                value = WhitespaceUtils.Collapse(value);
                m_UpperIndex = value;
            }
        }
        
        public LANRITEC.XPDL.WfMC.Liquid.deprecated.BasicType BasicType
        {
            get
            {
                return m_BasicType;
            }
            // Assigning null to any choice property clears every choice, not just this one. For
            // example, with BasicType set, RecordType = null leaves all nine fields null and
            // ChoiceSelectedElement "".
            set
            {
                this.ClearChoice(((value == null) 
                            ? "" : "BasicType"));
                if ((value == null))
                {
                    m_BasicType = null;
                }
                else
                {
                    m_BasicType = value;
                }
            }
        }
        
        public LANRITEC.XPDL.WfMC.Liquid.deprecated.DeclaredType DeclaredType
        {
            get
            {
                return m_DeclaredType;
            }
            set
            {
                this.ClearChoice(((value == null) 
                            ? "" : "DeclaredType"));
                if ((value == null))
                {
                    m_DeclaredType = null;
                }
                else
                {
                    m_DeclaredType = value;
                }
            }
        }
        
        public LANRITEC.XPDL.WfMC.Liquid.deprecated.SchemaType SchemaType
        {
            get
            {
                return m_SchemaType;
            }
            set
            {
                this.ClearChoice(((value == null) 
                            ? "" : "SchemaType"));
                if ((value == null))
                {
                    m_SchemaType = null;
                }
                else
                {
                    m_SchemaType = value;
                }
            }
        }
        
        public LANRITEC.XPDL.WfMC.Liquid.deprecated.ExternalReference ExternalReference
        {
            get
            {
                return m_ExternalReference;
            }
            set
            {
                this.ClearChoice(((value == null) 
                            ? "" : "ExternalReference"));
                if ((value == null))
                {
                    m_ExternalReference = null;
                }
                else
                {
                    m_ExternalReference = value;
                }
            }
        }
        
        public LANRITEC.XPDL.WfMC.Liquid.deprecated.RecordType RecordType
        {
            get
            {
                return m_RecordType;
            }
            set
            {
                this.ClearChoice(((value == null) 
                            ? "" : "RecordType"));
                if ((value == null))
                {
                    m_RecordType = null;
                }
                else
                {
                    m_RecordType = value;
                }
            }
        }
        
        public LANRITEC.XPDL.WfMC.Liquid.deprecated.UnionType UnionType
        {
            get
            {
                return m_UnionType;
            }
            set
            {
                this.ClearChoice(((value == null) 
                            ? "" : "UnionType"));
                if ((value == null))
                {
                    m_UnionType = null;
                }
                else
                {
                    m_UnionType = value;
                }
            }
        }
        
        public LANRITEC.XPDL.WfMC.Liquid.deprecated.EnumerationType EnumerationType
        {
            get
            {
                return m_EnumerationType;
            }
            set
            {
                this.ClearChoice(((value == null) 
                            ? "" : "EnumerationType"));
                if ((value == null))
                {
                    m_EnumerationType = null;
                }
                else
                {
                    m_EnumerationType = value;
                }
            }
        }
        
        /// <summary>
        /// The property is named ArrayTypeA, not ArrayType, because a C# member cannot share its
        /// enclosing class's name. The metadata below still maps the XML element "ArrayType" to
        /// this property.
        /// </summary>
        public LANRITEC.XPDL.WfMC.Liquid.deprecated.ArrayType ArrayTypeA
        {
            get
            {
                return m_ArrayType;
            }
            set
            {
                // The marker stores the XML element name "ArrayType", not the property name, so
                // callers that compare ChoiceSelectedElement must use "ArrayType".
                this.ClearChoice(((value == null) 
                            ? "" : "ArrayType"));
                if ((value == null))
                {
                    m_ArrayType = null;
                }
                else
                {
                    m_ArrayType = value;
                }
            }
        }
        
        public LANRITEC.XPDL.WfMC.Liquid.deprecated.ListType ListType
        {
            get
            {
                return m_ListType;
            }
            set
            {
                this.ClearChoice(((value == null) 
                            ? "" : "ListType"));
                if ((value == null))
                {
                    m_ListType = null;
                }
                else
                {
                    m_ListType = value;
                }
            }
        }
        
        /// <summary>
        /// Read-only and derived from the last choice setter or ClearChoice call: "" means no child
        /// is set, otherwise it names the child element that is set.
        /// </summary>
        public string ChoiceSelectedElement
        {
            get
            {
                return this._validElement;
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
        
        static ArrayType()
        {
            // The Choice group type marks the nine element entries below as alternatives rather
            // than a sequence.
            ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.Element, "ArrayType", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
            // Every entry locates its property with GetProperty by string name, so renaming a
            // property without updating its string leaves a null PropertyInfo in the table. The
            // ArrayType entry deliberately names "ArrayTypeA".
            ms_elementInfo = new ElementInfo[] {
                    new ElementInfoChoiceClsOpt("BasicType", "http://www.wfmc.org/2002/XPDL1.0", typeof(ArrayType).GetProperty("BasicType"), XmlObjectBase.XmlElementType.Element, typeof(BasicType)),
                    new ElementInfoChoiceClsOpt("DeclaredType", "http://www.wfmc.org/2002/XPDL1.0", typeof(ArrayType).GetProperty("DeclaredType"), XmlObjectBase.XmlElementType.Element, typeof(DeclaredType)),
                    new ElementInfoChoiceClsOpt("SchemaType", "http://www.wfmc.org/2002/XPDL1.0", typeof(ArrayType).GetProperty("SchemaType"), XmlObjectBase.XmlElementType.Element, typeof(SchemaType)),
                    new ElementInfoChoiceClsOpt("ExternalReference", "http://www.wfmc.org/2002/XPDL1.0", typeof(ArrayType).GetProperty("ExternalReference"), XmlObjectBase.XmlElementType.Element, typeof(ExternalReference)),
                    new ElementInfoChoiceClsOpt("RecordType", "http://www.wfmc.org/2002/XPDL1.0", typeof(ArrayType).GetProperty("RecordType"), XmlObjectBase.XmlElementType.Element, typeof(RecordType)),
                    new ElementInfoChoiceClsOpt("UnionType", "http://www.wfmc.org/2002/XPDL1.0", typeof(ArrayType).GetProperty("UnionType"), XmlObjectBase.XmlElementType.Element, typeof(UnionType)),
                    new ElementInfoChoiceClsOpt("EnumerationType", "http://www.wfmc.org/2002/XPDL1.0", typeof(ArrayType).GetProperty("EnumerationType"), XmlObjectBase.XmlElementType.Element, typeof(EnumerationType)),
                    new ElementInfoChoiceClsOpt("ArrayType", "http://www.wfmc.org/2002/XPDL1.0", typeof(ArrayType).GetProperty("ArrayTypeA"), XmlObjectBase.XmlElementType.Element, typeof(ArrayType)),
                    new ElementInfoChoiceClsOpt("ListType", "http://www.wfmc.org/2002/XPDL1.0", typeof(ArrayType).GetProperty("ListType"), XmlObjectBase.XmlElementType.Element, typeof(ListType))};
            // Both attributes have an empty namespace string and use the Collapse whitespace rule,
            // which matches the setters that call WhitespaceUtils.Collapse.
            ms_attributeInfo = new AttributeInfo[] {
                    new AttributeInfoPrimitive("LowerIndex", "", typeof(ArrayType).GetProperty("LowerIndex"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
                    new AttributeInfoPrimitive("UpperIndex", "", typeof(ArrayType).GetProperty("UpperIndex"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null)};
        }
    }
}
