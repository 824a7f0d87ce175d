/*
 * Models an array type element: two string attributes for the lower and upper index, and a choice
 * of at most one of nine item-type elements, one of which is another ArrayType, so instances can
 * nest. Choice setters call ClearChoice, which nulls all nine alternatives and records the chosen
 * element name in _validElement. The index values are attributes outside the choice, so
 * ClearChoice never touches them, and their setters collapse whitespace to match the rule declared
 * in the attribute table. The static tables at the end bind XML names to properties by reflection
 * for the base class; Clone deep-copies the selected member, recursing through nested arrays.
 */
using System;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// This schema type represents the type ArrayType
    /// </summary>
    public class ArrayType : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
    {
        // data
        protected System.String m_LowerIndex ;
        /// <summary>
        /// Both index values are kept as strings, and the attribute table declares them as
        /// type_string, so they are read and written as text with no numeric conversion here.
        /// </summary>
        protected System.String m_UpperIndex ;
        /// <summary>
        /// The nine fields from here through m_ListType form the choice group; ClearChoice resets
        /// exactly these.
        /// </summary>
        protected BasicType m_BasicType;
        protected DeclaredType m_DeclaredType;
        protected SchemaType m_SchemaType;
        protected ExternalReference m_ExternalReference;
        protected RecordType m_RecordType;
        protected UnionType m_UnionType;
        protected EnumerationType m_EnumerationType;
        /// <summary>
        /// A field of the enclosing type makes arrays of arrays possible; it is exposed as
        /// ArrayTypeA because a property named ArrayType cannot share its class's name.
        /// </summary>
        protected ArrayType m_ArrayType;
        protected ListType m_ListType;
        // choice
        protected System.String _validElement;

        /// <summary>
        /// Holds attributes from namespaces other than the target namespace, as the "##other"
        /// wildcard in XML Schema means; AnyAttributes exposes it to the serializer.
        /// </summary>
        protected AttributeCol _anyAttributes;

        #region Constructors

        public ArrayType()
        {
            Init();
        }

        /// <summary>
        /// Init runs first because it sets _elementName to "ArrayType"; the caller's name is
        /// applied after so it survives.
        /// </summary>
        public ArrayType(System.String elementName)
        {
            Init();
            _elementName = elementName;
        }

        #endregion Constructors

        /// <summary>
        /// Resets the object: both indexes empty, no choice member selected, a fresh wildcard
        /// collection and the default element name.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;

            // The indexes start as empty strings rather than null, so their getters return ""
            // until a value is assigned.
            m_LowerIndex = "";
            m_UpperIndex = "";
            m_BasicType = null;
            m_DeclaredType = null;
            m_SchemaType = null;
            m_ExternalReference = null;
            m_RecordType = null;
            m_UnionType = null;
            m_EnumerationType = null;
            m_ArrayType = null;
            m_ListType = null;

            _anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");

            _elementName = "ArrayType";

            // An empty marker means no item type is selected yet.
            _validElement = "";
        }

	    /// <summary>
	    /// Only the choice fields are reset; LowerIndex and UpperIndex keep their values when the
	    /// item type changes.
	    /// </summary>
	    protected void ClearChoice(String selectedElement)
	    {
		    m_BasicType = null;
		    m_DeclaredType = null;
		    m_SchemaType = null;
		    m_ExternalReference = null;
		    m_RecordType = null;
		    m_UnionType = null;
		    m_EnumerationType = null;
		    m_ArrayType = null;
		    m_ListType = null;

		    _validElement = selectedElement;
	    }

        /// <summary>
        /// The copy is built with this object's element name, so a renamed element stays renamed in
        /// the clone.
        /// </summary>
        public override System.Object Clone()
        {
	        ArrayType c = new ArrayType(_elementName);
            // Strings are immutable in .NET, so copying the index references is enough.
            c.m_LowerIndex = m_LowerIndex;
            c.m_UpperIndex = m_UpperIndex;
            c.m_BasicType = null;
            if(m_BasicType != null) c.m_BasicType = (BasicType)m_BasicType.Clone();
            c.m_DeclaredType = null;
            if(m_DeclaredType != null) c.m_DeclaredType = (DeclaredType)m_DeclaredType.Clone();
            c.m_SchemaType = null;
            if(m_SchemaType != null) c.m_SchemaType = (SchemaType)m_SchemaType.Clone();
            c.m_ExternalReference = null;
            if(m_ExternalReference != null) c.m_ExternalReference = (ExternalReference)m_ExternalReference.Clone();
            c.m_RecordType = null;
            if(m_RecordType != null) c.m_RecordType = (RecordType)m_RecordType.Clone();
            c.m_UnionType = null;
            if(m_UnionType != null) c.m_UnionType = (UnionType)m_UnionType.Clone();
            c.m_EnumerationType = null;
            if(m_EnumerationType != null) c.m_EnumerationType = (EnumerationType)m_EnumerationType.Clone();
            c.m_ArrayType = null;
            // Cloning a nested ArrayType calls this same method on it, so a chain of nested arrays
            // is copied to its full depth.
            if(m_ArrayType != null) c.m_ArrayType = (ArrayType)m_ArrayType.Clone();
            c.m_ListType = null;
            if(m_ListType != null) c.m_ListType = (ListType)m_ListType.Clone();

            // Select
            c._validElement = _validElement;

            // A cloned collection keeps wildcard attributes added to the copy from appearing on
            // the original.
            c._anyAttributes = (AttributeCol)_anyAttributes.Clone();

            return c;
        }

        #region Element - LowerIndex

        protected override string TargetNamespace
        {
            get
            {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }
        /// <summary>
        /// Collapsing follows the XML Schema rule: runs of whitespace shrink to one space and ends
        /// are trimmed, so "  0  " is stored as "0".
        /// </summary>
        public System.String LowerIndex
        {
            get { return m_LowerIndex; }
            set { value = WhitespaceUtils.Collapse(value);
            m_LowerIndex = value; }
        }

        #endregion
        #region Element - UpperIndex

        /// <summary>
        /// Uses the same collapse step as LowerIndex, so both indexes are stored normalized
        /// whichever way they are set.
        /// </summary>
        public System.String UpperIndex
        {
            get { return m_UpperIndex; }
            set { value = WhitespaceUtils.Collapse(value);
            m_UpperIndex = value; }
        }

        #endregion
        #region Element - BasicType

        /// <summary>
        /// Assigning a BasicType discards any other item type already chosen; assigning null leaves
        /// all nine fields null and the marker "".
        /// </summary>
        public BasicType BasicType
        {
            get { return m_BasicType; }
            set {
                // ClearChoice runs before the assignment; reversing the order would null the value
                // just stored.
                ClearChoice(value == null?"":"BasicType");
                if (value == null) 
                    m_BasicType = null;
                else m_BasicType = value;
            }
        }

        #endregion
        #region Element - DeclaredType

        /// <summary>
        /// Same choice pattern as BasicType, recording "DeclaredType" as the selection.
        /// </summary>
        public DeclaredType DeclaredType
        {
            get { return m_DeclaredType; }
            set {
                ClearChoice(value == null?"":"DeclaredType");
                if (value == null) 
                    m_DeclaredType = null;
                else m_DeclaredType = value;
            }
        }

        #endregion
        #region Element - SchemaType

        public SchemaType SchemaType
        {
            get { return m_SchemaType; }
            set {
                ClearChoice(value == null?"":"SchemaType");
                if (value == null) 
                    m_SchemaType = null;
                else m_SchemaType = value;
            }
        }

        #endregion
        #region Element - ExternalReference

        /// <summary>
        /// Selecting an external reference replaces any inline type definition held in the other
        /// alternatives.
        /// </summary>
        public ExternalReference ExternalReference
        {
            get { return m_ExternalReference; }
            set {
                ClearChoice(value == null?"":"ExternalReference");
                if (value == null) 
                    m_ExternalReference = null;
                else m_ExternalReference = value;
            }
        }

        #endregion
        #region Element - RecordType

        public RecordType RecordType
        {
            get { return m_RecordType; }
            set {
                ClearChoice(value == null?"":"RecordType");
                if (value == null) 
                    m_RecordType = null;
                else m_RecordType = value;
            }
        }

        #endregion
        #region Element - UnionType

        public UnionType UnionType
        {
            get { return m_UnionType; }
            set {
                ClearChoice(value == null?"":"UnionType");
                if (value == null) 
                    m_UnionType = null;
                else m_UnionType = value;
            }
        }

        #endregion
        #region Element - EnumerationType

        public EnumerationType EnumerationType
        {
            get { return m_EnumerationType; }
            set {
                ClearChoice(value == null?"":"EnumerationType");
                if (value == null) 
                    m_EnumerationType = null;
                else m_EnumerationType = value;
            }
        }

        #endregion
        #region Element - ArrayTypeA

        /// <summary>
        /// Records "ArrayType", the XML element name, rather than the property name, so
        /// ChoiceSelectedElement matches the name in ms_elementInfo.
        /// </summary>
        public ArrayType ArrayTypeA
        {
            get { return m_ArrayType; }
            set {
                ClearChoice(value == null?"":"ArrayType");
                if (value == null) 
                    m_ArrayType = null;
                else m_ArrayType = value;
            }
        }

        #endregion
        #region Element - ListType

        public ListType ListType
        {
            get { return m_ListType; }
            set {
                // ListType is the last alternative and clears the eight others the same way.
                ClearChoice(value == null?"":"ListType");
                if (value == null) 
                    m_ListType = null;
                else m_ListType = value;
            }
        }

        #endregion

        #region Choice Member Accessors

        /// <summary>
        /// Read-only; it reports the element name set by the last choice setter, or "" after Init
        /// or a null assignment.
        /// </summary>
        public System.String ChoiceSelectedElement
        {
		    get { return _validElement; }
	    }

        #endregion
        #region Attributes

        /// <summary>
        /// No setter: callers change the returned collection in place.
        /// </summary>
        public AttributeCol AnyAttributes
        {
            get { return _anyAttributes; }
        }
        #endregion
        #region Serialize functions

        public override string Namespace
        {
            get
            {
                    return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }

        /// <summary>
        /// Returns this object itself as the base the library works with.
        /// </summary>
        public override XmlObjectBase GetBase()
        {
            return this;
        }

        protected override ParentElementInfo ClassInfo
        {
            get { return ms_parentElementInfo; }
        }

        protected override ElementInfo[] ClassElementInfo
        {
            get { return ms_elementInfo; }
        }

        protected override AttributeInfo[] ClassAttributeInfo
        {
            get { return ms_attributeInfo; }
        }

        /// <summary>
        /// Declares the element as a choice group in the target namespace, matching the
        /// single-selection rule kept by ClearChoice.
        /// </summary>
        private static ParentElementInfo ms_parentElementInfo = 
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////	
        new ParentElementInfo(XmlElementGroupType.Choice, XmlElementType.Element, "ArrayType", 
                                "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);    // parent info 

        /// <summary>
        /// Element names are linked to properties by name through reflection; the "ArrayType"
        /// element is bound to the ArrayTypeA property, and GetProperty returns null for a
        /// misspelled or renamed property.
        /// </summary>
        private static ElementInfo[] ms_elementInfo = new ElementInfo[]
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////
        {
            new ElementInfoChoiceClsOpt("BasicType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ArrayType).GetProperty("BasicType"), XmlElementType.Element, typeof(BasicType)),
            new ElementInfoChoiceClsOpt("DeclaredType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ArrayType).GetProperty("DeclaredType"), XmlElementType.Element, typeof(DeclaredType)),
            new ElementInfoChoiceClsOpt("SchemaType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ArrayType).GetProperty("SchemaType"), XmlElementType.Element, typeof(SchemaType)),
            new ElementInfoChoiceClsOpt("ExternalReference", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ArrayType).GetProperty("ExternalReference"), XmlElementType.Element, typeof(ExternalReference)),
            new ElementInfoChoiceClsOpt("RecordType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ArrayType).GetProperty("RecordType"), XmlElementType.Element, typeof(RecordType)),
            new ElementInfoChoiceClsOpt("UnionType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ArrayType).GetProperty("UnionType"), XmlElementType.Element, typeof(UnionType)),
            new ElementInfoChoiceClsOpt("EnumerationType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ArrayType).GetProperty("EnumerationType"), XmlElementType.Element, typeof(EnumerationType)),
            new ElementInfoChoiceClsOpt("ArrayType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ArrayType).GetProperty("ArrayTypeA"), XmlElementType.Element, typeof(ArrayType)),
            new ElementInfoChoiceClsOpt("ListType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ArrayType).GetProperty("ListType"), XmlElementType.Element, typeof(ListType)),
        };

        /// <summary>
        /// Declares LowerIndex and UpperIndex as string attributes with the collapse whitespace
        /// rule their setters also apply, followed by the wildcard entry bound to AnyAttributes.
        /// </summary>
        private static AttributeInfo[] ms_attributeInfo =
        /////////////////////////////////////////////////////////////////////////////////////////////////////////////
        {
            new AttributeInfoPrimitive("LowerIndex", "", typeof(ArrayType).GetProperty("LowerIndex"), 
                ConversionType.type_string , null, WhitespaceUtils.WhitespaceRule.Collapse,
                new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
            new AttributeInfoPrimitive("UpperIndex", "", typeof(ArrayType).GetProperty("UpperIndex"), 
                ConversionType.type_string , null, WhitespaceUtils.WhitespaceRule.Collapse,
                new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
            new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ArrayType).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null),
        };
        #endregion
    }
}
