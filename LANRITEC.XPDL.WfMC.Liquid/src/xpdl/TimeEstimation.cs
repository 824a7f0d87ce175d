/*
 * Holds one XPDL TimeEstimation element: three optional child objects for waiting time, working
 * time and duration, plus wildcard collections for elements and attributes from other namespaces.
 * Init leaves every child null, so a fresh object carries no timing data until one is assigned.
 * Clone deep-copies each non-null child and the wildcard content. The static constructor builds
 * the reflection tables, in element order, that the ClassInfo overrides expose to the base class.
 */
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;

#pragma warning disable 1591 //disables warnings that are generated if you don't add XML comments to public methods, etc. 
	
	public class TimeEstimation : XmlCommonBase
	{
		protected WaitingTime m_WaitingTime;
		protected WorkingTime m_WorkingTime;
		protected Duration m_Duration;
		protected ElementCol m_AnyElement;
		protected AttributeCol _anyAttributes;
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

	/* Class Constructors */
		public TimeEstimation()
		{
			Init();
			
		}
		/// <summary>
		/// Init sets the default name first, so the given elementName must be assigned after it.
		/// </summary>
		public TimeEstimation(string elementName)
		{
			Init();

			_elementName = elementName;

		}

	/* Class Common Members */
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// All three children default to null, and each is described by an optional entry in
			// the element table.
			m_WaitingTime = null;
			m_WorkingTime = null;
			m_Duration = null;
			m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "TimeEstimation";
		}
		public override object Clone()
		{
			// The element-name constructor runs Init, giving the copy fresh empty wildcard
			// collections before anything is copied in.
			TimeEstimation objectToCopy = new TimeEstimation(_elementName);
			objectToCopy.m_WaitingTime = null;
			// Each non-null child is cloned so the copy and original don't share objects; null
			// children stay null.
			if (m_WaitingTime != null)
			  objectToCopy.m_WaitingTime = (WaitingTime)m_WaitingTime.Clone();
			objectToCopy.m_WorkingTime = null;
			if (m_WorkingTime != null)
			  objectToCopy.m_WorkingTime = (WorkingTime)m_WorkingTime.Clone();
			objectToCopy.m_Duration = null;
			if (m_Duration != null)
			  objectToCopy.m_Duration = (Duration)m_Duration.Clone();
			// Foreign elements are cloned one by one into the copy's collection; the attribute
			// collection is cloned as a whole and replaces the one from Init.
			foreach (Element elem in m_AnyElement)
				objectToCopy.m_AnyElement.Add((Element)elem.Clone());
			objectToCopy._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			return objectToCopy;
		}

	/* Class Namespace & TargetNamespace */
		protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }}

	/* Class Properties */
		public WaitingTime WaitingTime
		{
			get { return m_WaitingTime; }
			set 
			{ 
				// Null is allowed and removes the WaitingTime child; WorkingTime and Duration
				// below behave the same way.
				if (value == null)
					m_WaitingTime = null;
				else
					m_WaitingTime = value; 
			}
		}
		public WorkingTime WorkingTime
		{
			get { return m_WorkingTime; }
			set 
			{ 
				if (value == null)
					m_WorkingTime = null;
				else
					m_WorkingTime = value; 
			}
		}
		public Duration Duration
		{
			get { return m_Duration; }
			set 
			{ 
				if (value == null)
					m_Duration = null;
				else
					m_Duration = value; 
			}
		}
		public ElementCol AnyElement
		{
			//AnyElement variables are Initialised when the object is Created
			//AnyElement variables have no default values
			//AnyElement variables cannot be null
			//AnyElement variables cannot have a Set (assignment) method
			get { return m_AnyElement; }
		}

		public AttributeCol AnyAttributes
		{
			//AnyAttribute variables are Initialised when the object is Created
			//AnyAttribute variables have no default values
			//AnyAttribute variables cannot be null
			//AnyAttribute variables cannot have a Set (assignment) method
			get { return _anyAttributes; }
		}

	/* Class Common functions */
		public override string Namespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }}

	/* Class Common Virtual functions */
		public override XmlObjectBase GetBase() 
		{
			return this; 
		}
		
	/* Class Common Information properties */
		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; }}
		protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; }}
		protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; }}

	/* Class Static Constructor */
		static TimeEstimation()
		{
			ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "TimeEstimation", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
			// The order here is the order of the children in the sequence: WaitingTime,
			// WorkingTime, Duration, then foreign elements. Properties are resolved by name
			// through reflection, so renaming a property needs the matching string changed too.
			ms_elementInfo = new ElementInfo[]
			{
				new ElementInfoSeqClsOpt("WaitingTime", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TimeEstimation).GetProperty("WaitingTime"), XmlElementType.Element, typeof(WaitingTime)),
				new ElementInfoSeqClsOpt("WorkingTime", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TimeEstimation).GetProperty("WorkingTime"), XmlElementType.Element, typeof(WorkingTime)),
				new ElementInfoSeqClsOpt("Duration", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TimeEstimation).GetProperty("Duration"), XmlElementType.Element, typeof(Duration)),
				new ElementInfoSeqUntpdCol("AnyElement", "", typeof(TimeEstimation).GetProperty("AnyElement"))
			};
			// The wildcard is the only attribute entry, so only foreign-namespace attributes,
			// gathered in AnyAttributes, are described for this element.
			ms_attributeInfo = new AttributeInfo[]
			  {
				    new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(TimeEstimation).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null),
			  };
		}

	}
}
