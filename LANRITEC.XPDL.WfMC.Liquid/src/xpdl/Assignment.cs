using System;
using System.Linq;
using LiquidTechnologies.LtXmlLib5;
using System.Xml;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
    /// <summary>
    /// This class is used to maintain the XPDL Assignment
    /// </summary>
    public class Assignment : XmlCommonBase
    {
        #region "Attributes"
        protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Assignment_AssignTime m_AssignTime;
        protected bool m_IsValidAssignTime;

        #endregion

        protected ExpressionType m_Target;
        protected ExpressionType m_Expression;
        //The element column for any elements that are not
        //part of this schema similar to XmlAny
        protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;

        //The attribute col containing the any attributes not 
        //part of the structure
        protected AttributeCol _anyAttributes;



        #region "Xml Info Structures"

        //Used to hold mappings of Xml to class properties
        //Parent information
        static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
            XmlObjectBase.XmlElementGroupType.None,
            XmlObjectBase.XmlElementType.Element,
            "Assignment",
            "http://www.wfmc.org/2004/XPDL2.0alpha",
            null, true, false);


        //Elements infomation
        static ElementInfo[] ms_elementInfo = new ElementInfo[] {
			new ElementInfoSeqClsMnd("Target", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Assignment).GetProperty("Target"), XmlObjectBase.XmlElementType.Element, typeof(ExpressionType), false),
			new ElementInfoSeqClsMnd("Expression", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Assignment).GetProperty("Expression"), XmlObjectBase.XmlElementType.Element, typeof(ExpressionType), false),
			new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Assignment).GetProperty("AnyElement"))
			};

        //Attribute information
        static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] {  new AttributeInfoEnum("AssignTime", "", typeof(Assignment).GetProperty("AssignTime"), typeof(Assignment).GetProperty("IsValidAssignTime"), 
            typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Assignment_AssignTimeFromString"), 
            typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Assignment_AssignTimeToString"), LiquidTechnologies.LtXmlLib5.WhitespaceUtils.ApplyRule(WhitespaceUtils.WhitespaceRule.Collapse, "Start")), 
			new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Assignment).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
			};
        #endregion "Xml Info Structures"


        public Assignment()
            : base()
        {
            Init();
        }

        //Constructor that allows the Assignment name can be specified
        public Assignment(string elementName)
            : base()
        {
            Init();
            this._elementName = elementName;
        }

        /// <summary>
        /// Initialises the object with default values
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            //Init attributes
            this.m_AssignTime = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Assignment_AssignTime.Start;
            m_IsValidAssignTime = true;

            this.m_Target = new ExpressionType("Target");
            this.m_Expression = new ExpressionType("Expression");

            //Inits for any handling
            //
            //Inits the element colection to handle any unknown elements within the namespace
            this.m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            //Inits the any attribute handling within the class
            this._anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            //
            //The default name of the element is the datamember name if not overridden with a new name
            this._elementName = "Assignment";
        }

        //Overridden clone method overrides the base class
        public override System.Object Clone()
        {
            Assignment newObj = new Assignment(this._elementName);
            //Set all the properties
            //Dealing with a value type
            newObj.m_AssignTime = this.m_AssignTime;
            newObj.m_IsValidAssignTime = this.m_IsValidAssignTime;
            //Is of complex type or class

            //Create a new instance if it is not null
            newObj.m_Target = null;
            if (this.m_Target != null)
                newObj.m_Target = (ExpressionType)this.m_Target.Clone();

            //Is of complex type or class

            //Create a new instance if it is not null
            newObj.m_Expression = null;
            if (this.m_Expression != null)
                newObj.m_Expression = (ExpressionType)this.m_Expression.Clone();


            //copies any elements which we read as part of any handling and are not part of the actual structure
            foreach (LiquidTechnologies.LtXmlLib5.Element anyElementTmp in this.m_AnyElement)
            {
                newObj.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element)anyElementTmp.Clone());
            }
            //Are there any attributes to be copied
            newObj._anyAttributes = (AttributeCol)this._anyAttributes.Clone();

            return newObj;
        }

        //Returns the target namespace if no prefix has been declared. 
        //This will occur if the user has not added the namespace prefix to the namespaces collection
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }

        //The attribute property for AssignTime
        public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Assignment_AssignTime AssignTime
        {
            get
            {
                if (m_IsValidAssignTime)
                    return m_AssignTime;
                else
                    throw new LtInvalidStateException("The Property AssignTime is not valid. Set AssignTimeValid = true");
            }
            set
            {
                this.m_AssignTime = value;
                this.m_IsValidAssignTime = true;
            }
        }

        //Sets whether the attribute is valid to use by setting a flag. If not it is set to false and is wiped out of memory ready for re-use. 
        //This is done as it is not possible to find out if a value type has been set and it could contain a genuine value that we do not wish to send out. For reference types this is not true as you can 
        //determine if it has been set by seeing if it has a null reference
        public bool IsValidAssignTime
        {
            get { return m_IsValidAssignTime; }
            set
            {
                if (value != m_IsValidAssignTime)
                {
                    //Set it to the default value and let the user change it if they
                    //need to
                    AssignTime = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Assignment_AssignTime.Start;
                    m_IsValidAssignTime = value;
                }
            }
        }

        public ExpressionType Target
        {
            get
            {
                return m_Target;
            }
            set
            {
                Throw_IfPropertyIsNull(value, "Target");
                if (value != null)
                    SetElementName(value, "Target");
                m_Target = value;
            }
        }

        public ExpressionType Expression
        {
            get
            {
                return m_Expression;
            }
            set
            {
                Throw_IfPropertyIsNull(value, "Expression");
                if (value != null)
                    SetElementName(value, "Expression");
                m_Expression = value;
            }
        }

        //Contains any elements which do not match our model and are stored in the 
        //element collection ready for reuse. When serialising the entire contents of
        //this collection gets re-serialized as it is. This allows 100% round trip
        public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement
        {
            get
            {
                return this.m_AnyElement;
            }
        }


        //Contains all the attribute tokens (eg. tokens where the atribute don't match our data model)
        //Declares that there may be 0..n attributes from any define or referenced namespace (added to the namespaces collection)
        //that aren't part of this data model
        public AttributeCol AnyAttributes
        {
            get
            {
                return this._anyAttributes;
            }
        }



        public override string Namespace
        {
            get
            {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }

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

    }

    /// <summary>
    /// Container object for XPDLAssignment
    /// </summary>
    public class AssignmentCol : XmlCollectionCommonBase
    {
        //Used to store targetnamespace for this element and the child elements
        protected string _targetNamespace;

        internal AssignmentCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
        {
            this._targetNamespace = targetNamespace;
            this._elementName = elementName;
            this._minOccurs = minOccurs;
            this._maxOccurs = maxOccurs;
        }

        //Adds a new assignment to the collection
        public Assignment Add(Assignment newCls)
        {
            base.Add(newCls);
            return newCls;
        }

        //Adds a new assignment to the collection
        public Assignment Add()
        {
            Assignment newCls = new Assignment(this._elementName);
            base.Add(newCls);
            return newCls;

        }

        public void Insert(int index, Assignment obj)
        {
            _coll.Insert(index, obj);

        }

        //Gets the assignment at the specified index
        public new Assignment this[int index]
        {
            get
            {
                return (Assignment)_coll[index];
            }
        }

        public override System.Object Clone()
        {
            AssignmentCol newCol = new AssignmentCol(this._elementName, this._targetNamespace, this._minOccurs, this._maxOccurs);

            foreach (Assignment child in _coll)
            {
                newCol.Add((Assignment)child.Clone());
            }
            return newCol;
        }

        protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
        {
            ValidateCount(context);
            foreach (Assignment x in _coll)
            {
                base.ToXml(x.GetBase(), xmlOut, false, this._targetNamespace, context, isOptionalChoice);
            }
            return;
        }

        protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
        {
            while (xmlChild != null)
            {
                if (xmlChild.NodeType == System.Xml.XmlNodeType.Element)
                {

                    if (!XmlObjectBase.DoesElementNameMatch(context, xmlChild, this._elementName, this._targetNamespace))
                    {
                        //We have finished all the matching elements
                        //so break out of loop
                        break;
                    }

                    Assignment newChild = new Assignment(this._elementName);
                    XmlObjectBase.FromXml(newChild.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);
                    base.Add(newChild);

                }

                xmlChild = XmlObjectBase.MoveNextSiblingElement(xmlChild);

            }
            return xmlChild;
        }

        protected override string TargetNamespace
        {
            get
            {
                return this._targetNamespace;
            }
        }

        public override string Namespace
        {
            get
            {
                return this._targetNamespace;
            }
        }

    }

    /// <summary>
    /// This class is used to maintain the XPDL Assignments
    /// </summary>
    public class Assignments : XmlCommonBase
    {
        protected AssignmentCol m_Assignment;


        //The element column for any elements that are not
        //part of this schema similar to XmlAny
        protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;

        //The attribute col containing the any attributes not 
        //part of the structure
        protected AttributeCol _anyAttributes;



        #region "Xml Info Structures"

        //Used to hold mappings of Xml to class properties
        //Parent information
        static ParentElementInfo ms_parentElementInfo = new ParentElementInfo(
            XmlObjectBase.XmlElementGroupType.None,
            XmlObjectBase.XmlElementType.Element,
            "Assignments",
            "http://www.wfmc.org/2004/XPDL2.0alpha",
            null, true, false);


        //Elements infomation
        static ElementInfo[] ms_elementInfo = new ElementInfo[] { 
			new ElementInfoSeqClsCol("Assignment", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Assignments).GetProperty("Assignment"), XmlObjectBase.XmlElementType.Element),
			new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Assignments).GetProperty("AnyElement"))
			};

        //Attribute information
        static AttributeInfo[] ms_attributeInfo = new AttributeInfo[] { 
			new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Assignments).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
			};
        #endregion "Xml Info Structures"


        public Assignments()
            : base()
        {
            Init();
        }

        //Constructor that allows the Assignments name can be specified
        public Assignments(string elementName)
            : base()
        {
            Init();
            this._elementName = elementName;
        }

        /// <summary>
        /// Initialises the object with default values
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            //Init Calls for Sequence object

            //Init call for Assignment container. Contains a collection of Assignment objects

            //Normally elementname is set by the element declaration but for
            //class object collections and only for these collections it needs
            //setting. Choice collections always have names which are specified
            //by the user int eh model but for the class object collections the name of the
            //element can be different so for class object collections and choice collections only
            //set the elementname
            this.m_Assignment = new AssignmentCol("Assignment", "http://www.wfmc.org/2004/XPDL2.0alpha", 1, -1);
            //Inits for any handling
            //
            //Inits the element colection to handle any unknown elements within the namespace
            this.m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
            //Inits the any attribute handling within the class
            this._anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
            //
            //The default name of the element is the datamember name if not overridden with a new name
            this._elementName = "Assignments";
        }

        //Overridden clone method overrides the base class
        public override System.Object Clone()
        {
            Assignments newObj = new Assignments(this._elementName);
            //Set all the properties
            foreach (Assignment m_AssignmentTemp in this.m_Assignment)
            {
                newObj.m_Assignment.Add((Assignment)m_AssignmentTemp.Clone());
            }
            //copies any elements which we read as part of any handling and are not part of the actual structure
            foreach (LiquidTechnologies.LtXmlLib5.Element anyElementTmp in this.m_AnyElement)
            {
                newObj.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element)anyElementTmp.Clone());
            }
            //Are there any attributes to be copied
            newObj._anyAttributes = (AttributeCol)this._anyAttributes.Clone();

            return newObj;
        }

        //Returns the target namespace if no prefix has been declared. 
        //This will occur if the user has not added the namespace prefix to the namespaces collection
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }

        public AssignmentCol Assignment
        {
            get
            {
                return m_Assignment;
            }
        }

        //Contains any elements which do not match our model and are stored in the 
        //element collection ready for reuse. When serialising the entire contents of
        //this collection gets re-serialized as it is. This allows 100% round trip
        public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement
        {
            get
            {
                return this.m_AnyElement;
            }
        }


        //Contains all the attribute tokens (eg. tokens where the atribute don't match our data model)
        //Declares that there may be 0..n attributes from any define or referenced namespace (added to the namespaces collection)
        //that aren't part of this data model
        public AttributeCol AnyAttributes
        {
            get
            {
                return this._anyAttributes;
            }
        }



        public override string Namespace
        {
            get
            {
                return "http://www.wfmc.org/2004/XPDL2.0alpha";
            }
        }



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

    }
}
