/*
 * Models a Deadline element: an optional Execution attribute with a separate validity flag,
 * optional DeadlineDuration and ExceptionName children, and collections of extra elements and
 * attributes. The Execution getter throws until a value is set. The static tables pass both the
 * value property and the flag property to the serializer. DeadlineCol holds repeated Deadline
 * elements: FromXml consumes consecutive matching sibling elements and returns the first one that
 * does not match, and ToXml writes each item with the collection's namespace.
 */
using System;
using System.Xml;

using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	public class Deadline : XmlCommonBase
	{
		protected Enumerations.Deadline_ExecutionA	m_Execution;
		/// <summary>
		/// Becomes true once Execution holds a real value. Init leaves it false, so a new Deadline
		/// has no Execution even though m_Execution holds ASYNCHR.
		/// </summary>
		protected bool    	m_IsValidExecution;
		protected ExpressionType	m_DeadlineDuration;
		protected ExceptionName	m_ExceptionName;
		protected ElementCol	m_AnyElement;

		protected AttributeCol	_anyAttributes;

		public Deadline()
		{
			Init();
		}

		public Deadline(string elementName)
		{
			Init();
			_elementName = elementName;
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Execution = Enumerations.Deadline_ExecutionA.ASYNCHR;
			m_IsValidExecution = false;
			m_DeadlineDuration = null;
			m_ExceptionName = null;

			// Both wildcard collections are created here, so AnyElement and AnyAttributes are not
			// null after construction.
			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");

			_elementName = "Deadline";
		}

		/// <summary>
		/// Copies the value fields and the validity flag, and clones the child objects and every
		/// extra element, so edits to the copy do not reach the original.
		/// </summary>
		public override Object Clone()
		{
			Deadline ret = new Deadline(_elementName);
			ret.m_Execution = m_Execution;
			ret.m_IsValidExecution = m_IsValidExecution;
			ret.m_DeadlineDuration = null;
			if (m_DeadlineDuration != null)
				ret.m_DeadlineDuration = (ExpressionType) m_DeadlineDuration.Clone();
			ret.m_ExceptionName = null;
			if (m_ExceptionName != null)
				ret.m_ExceptionName = (ExceptionName) m_ExceptionName.Clone();
			foreach (Element i in m_AnyElement)
				ret.m_AnyElement.Add((Element) i.Clone());
			ret._anyAttributes = (AttributeCol) _anyAttributes.Clone();
			return ret;
		}

		protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }

		public Enumerations.Deadline_ExecutionA Execution
		{
			get
			{
				// Reading before any value is set throws instead of returning the ASYNCHR
				// placeholder.
				if (!m_IsValidExecution)	
					throw new LtInvalidStateException("The Property Execution is not valid. Set ExecutionValid = true");
				return m_Execution;
			}
			set
			{
				// Setting any value, ASYNCHR included, marks the attribute as present.
				m_Execution = value;
				m_IsValidExecution = true;
			}
		}

		public bool IsValidExecution
		{
			get { return m_IsValidExecution; }
			set {
				// Only a real change has any effect: the Execution setter resets the value to
				// ASYNCHR and sets the flag true, then the requested flag is stored. As a result,
				// clearing the flag drops the old value, and raising it yields ASYNCHR.
				if (value != m_IsValidExecution)
				{
					Execution = Enumerations.Deadline_ExecutionA.ASYNCHR;;
					m_IsValidExecution = value;
				}
			}
		}
			public ExpressionType DeadlineDuration
		{
			get { return m_DeadlineDuration; }
			set
			{
				// Assigning null removes the child. A non-null value first gets the element name
				// DeadlineDuration through SetElementName, whatever name it had before.
				if (value == null) 
					m_DeadlineDuration = null;
				else
				{
					SetElementName(value, "DeadlineDuration");
					m_DeadlineDuration = value;
				}
			}
		}
		public ExceptionName ExceptionName
		{
			get { return m_ExceptionName; }
			set
			{
				if (value == null) 
					m_ExceptionName = null;
				else
				{
					SetElementName(value, "ExceptionName");
					m_ExceptionName = value;
				}
			}
		}

		public ElementCol AnyElement
		{
			get
			{
				return m_AnyElement;
			}
		}

		public AttributeCol AnyAttributes
		{
			get
			{
				return _anyAttributes;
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

		protected override ParentElementInfo ClassInfo					{ get { return ms_parentElementInfo; } }
		protected override ElementInfo[] ClassElementInfo						{ get { return ms_elementInfo; } }
		protected override AttributeInfo[] ClassAttributeInfo					{ get { return ms_attributeInfo; } }

		/// <summary>
		/// A sequence group: the children follow the order of ms_elementInfo, the two optional
		/// children first and then any extra elements.
		/// </summary>
		private static ParentElementInfo ms_parentElementInfo =
			new ParentElementInfo(
			XmlElementGroupType.Sequence,
			XmlElementType.Element,
			"Deadline",
			"http://www.wfmc.org/2004/XPDL2.0alpha",
			null,
			true,
			false);
		private static ElementInfo[] ms_elementInfo =
			new ElementInfo[] {
new ElementInfoSeqClsOpt("DeadlineDuration",
"http://www.wfmc.org/2004/XPDL2.0alpha",
typeof(Deadline).GetProperty("DeadlineDuration"),
XmlElementType.Element, typeof(ExpressionType)),
new ElementInfoSeqClsOpt("ExceptionName",
"http://www.wfmc.org/2004/XPDL2.0alpha",
typeof(Deadline).GetProperty("ExceptionName"),
XmlElementType.Element, typeof(ExceptionName)),
new ElementInfoSeqUntpdCol("AnyElement",
"",
typeof(Deadline).GetProperty("AnyElement"))			};
		private static AttributeInfo[] ms_attributeInfo =
			new AttributeInfo[] {
				new AttributeInfoEnum(
				"Execution",
				"",
				typeof(Deadline).GetProperty("Execution"),
				typeof(Deadline).GetProperty("IsValidExecution"),
				typeof(Enumerations).GetMethod("Deadline_ExecutionAFromString"),
				typeof(Enumerations).GetMethod("Deadline_ExecutionAToString"),
				null),
				new AttributeInfoAny(
				"Any",
				"http://www.wfmc.org/2004/XPDL2.0alpha",
				typeof(Deadline).GetProperty("AnyAttributes"),
				true,
				"##other",
				"http://www.wfmc.org/2004/XPDL2.0alpha",
				null)				};
	}
	/// <summary>
	/// A typed collection of Deadline elements that share one element name and namespace, together
	/// with the occurrence bounds passed in.
	/// </summary>
	public class DeadlineCol : XmlCollectionCommonBase
	{
		protected string _targetNamespace;
		internal DeadlineCol(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
		{
			_targetNamespace = targetNamespace;
			_elementName = elementName;
			_minOccurs = minOccurs;
			_maxOccurs = maxOccurs;
		}

		public Deadline Add(Deadline newCls)
		{
			base.Add(newCls);
			return newCls;
		}

		/// <summary>
		/// Creates an item that already carries the collection's element name, adds it, and returns
		/// it for the caller to fill in.
		/// </summary>
		public Deadline Add()
		{
			Deadline ret = new Deadline(_elementName);
			base.Add(ret);
			return ret;
		}
		
		/// <summary>
		/// Inserts directly into the underlying list instead of going through base.Add.
		/// </summary>
		public void Insert(int index, Deadline obj)
		{
			_coll.Insert(index, obj);
		}

		public new Deadline this[int index]
		{
			get { return (Deadline) _coll[index]; }
		}

		public override Object Clone()
		{
			DeadlineCol ret = new DeadlineCol(_elementName, _targetNamespace, _minOccurs, _maxOccurs);

			foreach (Deadline item in _coll)
			    ret.Add(item.Clone());
			return ret;
		}

		protected override void ToXml(LiquidTechnologies.LtXmlLib5.XmlWriter xmlOut, bool bRegisterNamespaces,string namespaceUri, XmlSerializationContext context, bool isOptionalChoice)
		{
			// The count check runs before any item is written, and each item is written with the
			// collection's namespace.
			ValidateCount(context);
			foreach (Deadline item in _coll)
				base.ToXml(item.GetBase(), xmlOut, false, _targetNamespace, context, isOptionalChoice);
		}

		/// <summary>
		/// Walks the siblings starting at xmlChild. Non-element nodes are skipped, and each element
		/// that matches the collection's name and namespace becomes a new Deadline filled from its
		/// own children. The first element that does not match stops the loop and is returned, or
		/// null at the end, so the caller can go on parsing the parent's remaining children.
		/// </summary>
		protected override XmlElement FromXml(XmlElement xmlParent, XmlElement xmlChild, XmlSerializationContext context, bool isOptionalChoice)
		{
			while (xmlChild != null)
			{
				if (xmlChild.NodeType == XmlNodeType.Element)
				{
					if (!DoesElementNameMatch(context, xmlChild, _elementName, _targetNamespace))
					{
						break;
					}
					else
					{
						Deadline item = new Deadline(_elementName);
						FromXml(item.GetBase(), xmlChild, FindFirstSliblingElement(xmlChild.FirstChild), context);
						this.Add(item);
					}
				}
				xmlChild = MoveNextSiblingElement(xmlChild);
			}
			return xmlChild;
		}

		protected override string TargetNamespace { get { return _targetNamespace; } }

		public override string Namespace
		{
			get
			{
				return _targetNamespace;
			}
		}
	}
}
