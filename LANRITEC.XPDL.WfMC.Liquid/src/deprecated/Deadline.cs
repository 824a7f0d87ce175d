/*
 * Holds a list of Deadline XML elements and defines the Deadline element itself, which has an
 * optional Execution attribute and two optional untyped child elements. DeadlineCol reads a run of
 * consecutive matching sibling elements into Deadline objects, and writes them back after calling
 * ValidateCount with the serialization context. Deadline tracks whether Execution has been set
 * through a separate flag, so reading Execution before it is set throws. The static element and
 * attribute tables built in its type constructor bind XML names to these properties by reflection.
 * Both classes deep-copy through Clone.
 */
using System;
using System.Reflection;
using System.Xml;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	public class DeadlineCol :  LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCollectionCommonBase 
	{
		protected string _targetNamespace;
	
		/// <summary>
		/// This constructor is internal, so only code in this assembly creates collections; the
		/// element name given here is also used for every Deadline that Add() and FromXml create.
		/// </summary>
		internal DeadlineCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
	
		}
	

		/// <summary>
		/// Returns its argument, so the caller can use the added item directly.
		/// </summary>
		public new Deadline Add(Deadline newCls)
		{
			base.Add(newCls);
			return newCls;
		}

	
		/// <summary>
		/// Creates an empty Deadline named after the collection's element name, appends it and
		/// returns it for filling in.
		/// </summary>
		public new Deadline Add()
		{
			Deadline newCls = new Deadline(_elementName);
			base.Add(newCls);
			return newCls;
		}
	

		/// <summary>
		/// Inserts an item into the collection at specified position
		/// </summary>
		public void Insert(int index, Deadline obj)
		{
			// Unlike Add, this inserts straight into the underlying list.
			_coll.Insert(index, obj);
		}

		public new Deadline this[int index]
		{
			get
			{
				return (Deadline) _coll[index];
			}
		}

		/// <summary>
		/// Makes a deep copy: a collection with the same name, namespace and occurrence limits,
		/// filled in order with clones of every item.
		/// </summary>
		public override System.Object Clone()
		{
			DeadlineCol newCol =new DeadlineCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);
			foreach(Deadline item in _coll)
			{
				newCol.Add((Deadline)item.Clone());
			}
			return newCol;
		}


		/// <summary>
		/// The count is validated before any item is written; each item is then written under the
		/// collection's own target namespace rather than the namespaceUri passed in.
		/// </summary>
		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces, string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			// Validate # of occurrences
			ValidateCount(context);

			// Write the list
			foreach (Deadline item in _coll) 
			{
				base.ToXml(item.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
			}
		}


		/// <summary>
		/// Consumes consecutive siblings starting at xmlChild. It skips non-element nodes and turns
		/// each element matching the name and namespace into a new Deadline added to the list. The
		/// first non-matching element stops the loop and is returned so the caller can keep parsing
		/// from it; null is returned when the siblings run out. For siblings Deadline, Deadline,
		/// Other it adds two items and returns Other.
		/// </summary>
		protected override System.Xml.XmlElement FromXml(System.Xml.XmlElement xmlParent, System.Xml.XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
		{
			while (xmlChild != null)
			{
				if (xmlChild.NodeType != XmlNodeType.Element)
				{
					// Move to next sibling
					xmlChild =  XmlObjectBase.MoveNextSiblingElement(xmlChild);
					continue;
				}

				if (DoesElementNameMatch(context, xmlChild, _elementName,_targetNamespace))
				{
					// create the new element
					Deadline newCls = new Deadline(_elementName);

					// deserialize the new element
					XmlObjectBase.FromXml(newCls.GetBase(), xmlChild, XmlObjectBase.FindFirstSliblingElement(xmlChild.FirstChild), context);

					// Add the new element to the list
					base.Add(newCls);

					// Move to next sibling
					xmlChild =  XmlObjectBase.MoveNextSiblingElement(xmlChild);
					continue;
				}

				// Dont recognise the element name 
				// -> exit the function and return the position of the unknown element name
				break;
			}
			// Return the current child position
			return xmlChild;
		}

		protected  override string TargetNamespace   
		{
			get
			{
				return _targetNamespace;
			}
		}

		public override string Namespace
		{
			get
			{
				return _targetNamespace;
			}
		}
	}

	public class Deadline : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase 
	{
		/// <summary>
		/// m_IsValidExecution records whether the optional Execution attribute is present;
		/// m_Execution is meaningful only while the flag is true.
		/// </summary>
		protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Deadline_Execution m_Execution;
		protected bool m_IsValidExecution;
		protected LiquidTechnologies.LtXmlLib5.Element m_DeadlineCondition;
		protected LiquidTechnologies.LtXmlLib5.Element m_ExceptionName;
	
	
		// Class constructor 
		public Deadline() {Init();}


		// Class constructor with element name
		public Deadline(string elementName) { Init(); _elementName = elementName; }


		// Sets the class (and all its sub-members to default values
		protected override void Init()
		{
			// Keep this here to make sure the schema reg is built even if the user doesn't use the Registration class directly
 			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			
			// Execution starts absent, with ASYNCHR held as a placeholder value.
			m_Execution = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Deadline_Execution.ASYNCHR;
		    m_IsValidExecution = false;
 			m_DeadlineCondition = null;
 			m_ExceptionName = null;

			_elementName = "Deadline";		
		}
		
		public override object Clone()
		{
			Deadline newCls = new Deadline(_elementName);
			
			// The value and its presence flag are copied as a pair, and the two child elements are
			// cloned so the copy shares neither.
			newCls.m_Execution = m_Execution;
			newCls.m_IsValidExecution = m_IsValidExecution;
			newCls.m_DeadlineCondition = null;
			if(m_DeadlineCondition != null) newCls.m_DeadlineCondition = (LiquidTechnologies.LtXmlLib5.Element)m_DeadlineCondition.Clone();
			
			newCls.m_ExceptionName = null;
			if(m_ExceptionName != null) newCls.m_ExceptionName = (LiquidTechnologies.LtXmlLib5.Element)m_ExceptionName.Clone();

			return newCls;
		}


		protected override string TargetNamespace   
		{
			get
			{
				return 		"http://www.wfmc.org/2002/XPDL1.0";
			}
		}

		// Class members defined in the schema
		
		public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Deadline_Execution Execution
		{
			// Setting a value also marks the attribute as present.
			set
			{
				m_Execution = value;
				m_IsValidExecution = true;
			}
			get
			{
				// Reading an absent attribute throws LtInvalidStateException instead of returning
				// the placeholder, so check IsValidExecution first.
				if(!m_IsValidExecution)
				{
					throw(new LtInvalidStateException("The Property Execution is not valid. Set ExecutionValid = true"));
				}

				return m_Execution;
			}
		}

		public bool IsValidExecution
		{
			set
			{
				// Acts only when the state changes: the Execution setter resets the value to
				// ASYNCHR and sets the flag to true, and the next line then stores the requested
				// flag. Turning presence on therefore yields ASYNCHR; turning it off keeps ASYNCHR
				// in the field but hides it; setting the current state again leaves the value
				// alone.
				if(value != m_IsValidExecution)
				{
					Execution = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Deadline_Execution.ASYNCHR;
					m_IsValidExecution = value;
				}
			}
			get
			{
				return m_IsValidExecution;
			}
		}

		public LiquidTechnologies.LtXmlLib5.Element DeadlineCondition
		{
			set
			{
				// A null value skips the check and removes the child; otherwise the element's
				// namespace is tested with the same wildcard arguments as the DeadlineCondition
				// entry in the static element table, so keep the two in step.
				if( value != null) LiquidTechnologies.LtXmlLib5.XmlObjectBase.TestNamespace(value.Namespace, "##any", "http://www.wfmc.org/2004/XPDL2.0alpha");
				m_DeadlineCondition = value;
			}
			get
			{
				return m_DeadlineCondition;
			}
		}
		
		public LiquidTechnologies.LtXmlLib5.Element ExceptionName
		{
			set
			{
				// Uses the same check and arguments as DeadlineCondition, matching the
				// ExceptionName entry in the table.
				if( value != null) LiquidTechnologies.LtXmlLib5.XmlObjectBase.TestNamespace(value.Namespace, "##any", "http://www.wfmc.org/2004/XPDL2.0alpha");
				m_ExceptionName = value;
			}
			get
			{
				return m_ExceptionName;
			}
		}
		

		public override string Namespace
		{
			get
			{
				return 		"http://www.wfmc.org/2002/XPDL1.0";
			}
		}

		public override LiquidTechnologies.LtXmlLib5.XmlObjectBase GetBase() { return this; }

		//Class members for reflection
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;
	
		protected override LiquidTechnologies.LtXmlLib5.ParentElementInfo ClassInfo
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
		static Deadline()
		{

			// Declares a Sequence group, whose child elements are listed in order in the element
			// table below.
			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Deadline", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);

			ms_elementInfo = new ElementInfo[]
			{
				new ElementInfoSeqUntpdOpt("DeadlineCondition","http://www.wfmc.org/2002/XPDL1.0", typeof(Deadline).GetProperty("DeadlineCondition"), "##any", "http://www.wfmc.org/2004/XPDL2.0alpha"),
				new ElementInfoSeqUntpdOpt("ExceptionName","http://www.wfmc.org/2002/XPDL1.0", typeof(Deadline).GetProperty("ExceptionName"), "##any", "http://www.wfmc.org/2004/XPDL2.0alpha"),
			};

			// Binds the Execution attribute to both the value property and the presence property,
			// and to string conversion methods looked up by name on Enumerations; if a method is
			// renamed, GetMethod returns null.
			ms_attributeInfo = new AttributeInfo[]
			{
				new AttributeInfoEnum("Execution","", typeof(Deadline).GetProperty("Execution"), typeof(Deadline).GetProperty("IsValidExecution"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Deadline_ExecutionFromString"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Deadline_ExecutionToString"), null),
			};
		}
	}
}
