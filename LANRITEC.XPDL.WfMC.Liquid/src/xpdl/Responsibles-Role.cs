/*
 * Maps five XPDL 2.0 elements (Responsibles, ResultCompensation, ResultError, ResultMultiple and
 * Role) onto objects derived from XmlCommonBase, for use with the LiquidTechnologies LtXmlLib5 XML
 * library. Each class keeps three static tables that describe its element, its child elements and
 * its attributes. The tables tie XML names to the class's own properties by reflection, and the
 * ClassInfo, ClassElementInfo and ClassAttributeInfo overrides hand them to the base class. Every
 * constructor runs Init, which resets all fields to an empty state, and Clone builds a deep copy
 * on top of that fresh instance. ResultMultiple holds optional ResultCompensation and ResultError
 * children, so those two classes also serve as its parts.
 */
using System.Xml.Schema;
using System.Reflection;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
	/// <summary>
	/// Holds a collection of Responsible child elements, followed by any elements and attributes
	/// from foreign namespaces.
	/// </summary>
	public class Responsibles : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		/// <summary>
		/// Created once in Init and never replaced afterwards; callers change the content through
		/// the Responsible property rather than by assigning a new collection.
		/// </summary>
		protected ResponsibleCol m_Responsible;
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
		protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
		/// <summary>
		/// Static, so a single descriptor is shared by all instances; it names the element
		/// "Responsibles" in the XPDL namespace.
		/// </summary>
		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(XmlElementGroupType.None, XmlElementType.Element, "Responsibles", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
		/// <summary>
		/// Each entry finds its property by name with GetProperty, which returns null when no
		/// property has that name, so renaming Responsible or AnyElement requires changing these
		/// strings too.
		/// </summary>
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[] 
		{
			new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsCol("Responsible", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Responsibles).GetProperty("Responsible"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element),
			new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement", "", typeof(Responsibles).GetProperty("AnyElement"))
		};
		/// <summary>
		/// Wildcard attribute entry; attributes that do not belong to the XPDL namespace are
		/// collected in AnyAttributes.
		/// </summary>
		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[] 
		{
			new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Responsibles).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
		};
		public Responsibles() { Init(); }
		/// <summary>
		/// Init runs first because it sets _elementName to "Responsibles"; assigning the custom
		/// name afterwards is what lets it survive.
		/// </summary>
		public Responsibles(string elementName) { Init(); _elementName = elementName; }
		/// <summary>
		/// Shared reset used by both constructors. It creates fresh, empty collections, so a new
		/// instance starts with no Responsible children and no wildcard content.
		/// </summary>
		protected override void Init()
		{
			// Writes a static field that is shared across the program, so every construction of
			// any class in this file resets it to 0.
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			m_Responsible = new ResponsibleCol("Responsible", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "Responsibles";
		}
		/// <summary>
		/// Deep copy: every Responsible and wildcard element is cloned one by one, so changing the
		/// copy leaves the source unchanged; passing _elementName keeps a renamed element's name.
		/// </summary>
		public override object Clone()
		{
			Responsibles newVal = new Responsibles(_elementName);
			foreach (Responsible o in m_Responsible)
				newVal.m_Responsible.Add((Responsible) o.Clone());
			foreach (LiquidTechnologies.LtXmlLib5.Element o in m_AnyElement)
				newVal.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element) o.Clone());
			// Replaces the empty collection that Init created for the copy with a clone of the
			// source's wildcard attributes.
			newVal._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
			return newVal;
		}
		/// <summary>
		/// Returns the same namespace string as Namespace and as the static tables; all of these
		/// must be changed together.
		/// </summary>
		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		/// <summary>
		/// Read-only property; the collection it returns is the live field, so adding to it changes
		/// this object directly.
		/// </summary>
		public ResponsibleCol Responsible
		{
			get { return m_Responsible; }
		}
		public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement
		{
			get { return m_AnyElement; }
		}
		public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes
		{
			get { return _anyAttributes; }
		}
		public override string Namespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		/// <summary>
		/// Returns this instance itself, with no wrapper.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}
		/// <summary>
		/// These three overrides expose the static tables to XmlCommonBase; each instance returns
		/// the same shared arrays.
		/// </summary>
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
	}
	/// <summary>
	/// Element with an optional ActivityId attribute, which has an explicit "is set" flag, plus
	/// wildcard elements and attributes.
	/// </summary>
	public class ResultCompensation : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		/// <summary>
		/// Tracks whether ActivityId holds a value; while it is false, reading ActivityId throws.
		/// </summary>
		protected bool m_IsValidActivityId;
		protected string m_ActivityId;
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
		protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(XmlElementGroupType.None, XmlElementType.Element, "ResultCompensation", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[] 
		{
			new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement", "", typeof(ResultCompensation).GetProperty("AnyElement"))
		};
		/// <summary>
		/// Unlike the other attribute entries in this file, the ActivityId entry also names the
		/// IsValidActivityId property, so the library can tell an unset attribute from an empty
		/// one. The entry uses the collapse whitespace rule.
		/// </summary>
		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[] 
		{
			new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("ActivityId", "", typeof(ResultCompensation).GetProperty("ActivityId"), typeof(ResultCompensation).GetProperty("IsValidActivityId"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Collapse, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
			new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ResultCompensation).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
		};
		public ResultCompensation() { Init(); }
		public ResultCompensation(string elementName) { Init(); _elementName = elementName; }
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			// Starts out unset: an empty string with the flag false.
			m_ActivityId= ""; m_IsValidActivityId = false;
			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "ResultCompensation";
		}
		public override object Clone()
		{
			ResultCompensation newVal = new ResultCompensation(_elementName);
			// Copies the fields directly rather than through the properties, because reading
			// ActivityId on an unset source would throw.
			newVal.m_ActivityId = m_ActivityId; newVal.m_IsValidActivityId = m_IsValidActivityId;
			foreach (LiquidTechnologies.LtXmlLib5.Element o in m_AnyElement)
				newVal.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element) o.Clone());
			newVal._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
			return newVal;
		}
		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		/// <summary>
		/// Reading requires IsValidActivityId to be true. Any assignment, even of "", marks the
		/// value as set.
		/// </summary>
		public string ActivityId
		{
			get
			{
				if (!m_IsValidActivityId) throw new LiquidTechnologies.LtXmlLib5.LtInvalidStateException("The Property ActivityId is not valid. Set ActivityIdValid = true");
				return m_ActivityId;
			}
			set {
				// Applies the XML Schema collapse rule: tabs and line breaks become spaces, runs
				// of spaces shrink to one, and leading and trailing spaces are removed, so "  a\t
				// b " is stored as "a b".
				value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Collapse(value);
				m_IsValidActivityId = true;
				m_ActivityId = value;
			}
		}
		public bool IsValidActivityId
		{
			get
			{
				return m_IsValidActivityId;
			}
			set
			{
				// Does nothing when the flag already matches, so setting true again keeps the
				// current ActivityId.
				if (value != m_IsValidActivityId)
				{
					// Goes through the ActivityId setter, which sets the flag to true, so the flag
					// must be assigned on the next line. Trace for setting false: the value
					// becomes "", the flag briefly becomes true, then it ends as false.
					ActivityId = "";
					m_IsValidActivityId = value;
				}
			}
		}
		public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement
		{
			get { return m_AnyElement; }
		}
		public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes
		{
			get { return _anyAttributes; }
		}
		public override string Namespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		public override XmlObjectBase GetBase()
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
	}
	/// <summary>
	/// Element with a plain ErrorCode attribute plus wildcard elements and attributes.
	/// </summary>
	public class ResultError : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected string m_ErrorCode;
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
		protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(XmlElementGroupType.None, XmlElementType.Element, "ResultError", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[] 
		{
			new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement", "", typeof(ResultError).GetProperty("AnyElement"))
		};
		/// <summary>
		/// ErrorCode has no validity property, so it is never unset: it defaults to "" and always
		/// returns a string.
		/// </summary>
		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[] 
		{
			new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("ErrorCode", "", typeof(ResultError).GetProperty("ErrorCode"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
			new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ResultError).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
		};
		public ResultError() { Init(); }
		public ResultError(string elementName) { Init(); _elementName = elementName; }
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			m_ErrorCode= "";
			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "ResultError";
		}
		public override object Clone()
		{
			ResultError newVal = new ResultError(_elementName);
			newVal.m_ErrorCode = m_ErrorCode;
			foreach (LiquidTechnologies.LtXmlLib5.Element o in m_AnyElement)
				newVal.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element) o.Clone());
			newVal._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
			return newVal;
		}
		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		public string ErrorCode
		{
			get { return m_ErrorCode; }
			set { 
				// Uses the preserve rule, so whitespace is stored exactly as given; " E1 " stays "
				// E1 ".
				value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value);
				m_ErrorCode = value; 
			}
		}
		public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement
		{
			get { return m_AnyElement; }
		}
		public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes
		{
			get { return _anyAttributes; }
		}
		public override string Namespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		public override XmlObjectBase GetBase()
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
	}
	/// <summary>
	/// Element with up to four optional typed children, each of which may be null, followed by
	/// wildcard elements and attributes.
	/// </summary>
	public class ResultMultiple : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		/// <summary>
		/// These four child fields are set to null by Init, and null means the child element is
		/// absent.
		/// </summary>
		protected TriggerResultMessage m_TriggerResultMessage;
		protected TriggerResultLink m_TriggerResultLink;
		protected ResultCompensation m_ResultCompensation;
		protected ResultError m_ResultError;
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
		protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(XmlElementGroupType.None, XmlElementType.Element, "ResultMultiple", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
		/// <summary>
		/// Entries are listed in the order TriggerResultMessage, TriggerResultLink,
		/// ResultCompensation, ResultError, with the AnyElement wildcard collection last; each
		/// typed entry also names the class to create for that child.
		/// </summary>
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[] 
		{
			new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("TriggerResultMessage", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ResultMultiple).GetProperty("TriggerResultMessage"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(TriggerResultMessage)),
			new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("TriggerResultLink", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ResultMultiple).GetProperty("TriggerResultLink"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(TriggerResultLink)),
			new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("ResultCompensation", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ResultMultiple).GetProperty("ResultCompensation"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(ResultCompensation)),
			new LiquidTechnologies.LtXmlLib5.ElementInfoSeqClsOpt("ResultError", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ResultMultiple).GetProperty("ResultError"), LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, typeof(ResultError)),
			new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement", "", typeof(ResultMultiple).GetProperty("AnyElement"))
		};
		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[] 
		{
			new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ResultMultiple).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
		};
		public ResultMultiple() { Init(); }
		public ResultMultiple(string elementName) { Init(); _elementName = elementName; }
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			m_TriggerResultMessage = null; 
			m_TriggerResultLink = null; 
			m_ResultCompensation = null; 
			m_ResultError = null; 
			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "ResultMultiple";
		}
		public override object Clone()
		{
			ResultMultiple newVal = new ResultMultiple(_elementName);
			// Each child is cloned only when it is present; an absent child stays null in the copy
			// instead of causing a NullReferenceException.
			newVal.m_TriggerResultMessage = null; if (m_TriggerResultMessage!=null) newVal.m_TriggerResultMessage = (TriggerResultMessage) m_TriggerResultMessage.Clone();
			newVal.m_TriggerResultLink = null; if (m_TriggerResultLink!=null) newVal.m_TriggerResultLink = (TriggerResultLink) m_TriggerResultLink.Clone();
			newVal.m_ResultCompensation = null; if (m_ResultCompensation!=null) newVal.m_ResultCompensation = (ResultCompensation) m_ResultCompensation.Clone();
			newVal.m_ResultError = null; if (m_ResultError!=null) newVal.m_ResultError = (ResultError) m_ResultError.Clone();
			foreach (LiquidTechnologies.LtXmlLib5.Element o in m_AnyElement)
				newVal.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element) o.Clone());
			newVal._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
			return newVal;
		}
		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		public TriggerResultMessage TriggerResultMessage
		{
			get	{ return m_TriggerResultMessage; }
			// Both branches store the value as given, so assigning null removes the child; the
			// same pattern is used by the other three setters.
			set	{ if (value == null) m_TriggerResultMessage=null; else m_TriggerResultMessage = (TriggerResultMessage) value;}
		}
		public TriggerResultLink TriggerResultLink
		{
			get	{ return m_TriggerResultLink; }
			set	{ if (value == null) m_TriggerResultLink=null; else m_TriggerResultLink = (TriggerResultLink) value;}
		}
		public ResultCompensation ResultCompensation
		{
			get	{ return m_ResultCompensation; }
			set	{ if (value == null) m_ResultCompensation=null; else m_ResultCompensation = (ResultCompensation) value;}
		}
		public ResultError ResultError
		{
			get	{ return m_ResultError; }
			set	{ if (value == null) m_ResultError=null; else m_ResultError = (ResultError) value;}
		}
		public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement
		{
			get { return m_AnyElement; }
		}
		public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes
		{
			get { return _anyAttributes; }
		}
		public override string Namespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		public override XmlObjectBase GetBase()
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
	}
	/// <summary>
	/// Element with two plain string attributes, portType and Name, plus wildcard elements and
	/// attributes.
	/// </summary>
	public class Role : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected string m_PortType;
		protected string m_Name;
		protected LiquidTechnologies.LtXmlLib5.ElementCol m_AnyElement;
		protected LiquidTechnologies.LtXmlLib5.AttributeCol _anyAttributes;
		private static LiquidTechnologies.LtXmlLib5.ParentElementInfo ms_parentElementInfo = new LiquidTechnologies.LtXmlLib5.ParentElementInfo(XmlElementGroupType.None, XmlElementType.Element, "Role", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
		private static LiquidTechnologies.LtXmlLib5.ElementInfo[] ms_elementInfo = new LiquidTechnologies.LtXmlLib5.ElementInfo[] 
		{
			new LiquidTechnologies.LtXmlLib5.ElementInfoSeqUntpdCol("AnyElement", "", typeof(Role).GetProperty("AnyElement"))
		};
		/// <summary>
		/// The XML attribute is spelled "portType" with a lower-case p, while the property it binds
		/// to is PortType; only the property name string has to match the C# member.
		/// </summary>
		private static LiquidTechnologies.LtXmlLib5.AttributeInfo[] ms_attributeInfo = new LiquidTechnologies.LtXmlLib5.AttributeInfo[] 
		{
			new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("portType", "", typeof(Role).GetProperty("PortType"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
			new LiquidTechnologies.LtXmlLib5.AttributeInfoPrimitive("Name", "", typeof(Role).GetProperty("Name"), LiquidTechnologies.LtXmlLib5.Conversions.ConversionType.type_string, null, LiquidTechnologies.LtXmlLib5.WhitespaceUtils.WhitespaceRule.Preserve, new LiquidTechnologies.LtXmlLib5.PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null),
			new LiquidTechnologies.LtXmlLib5.AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Role).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null)
		};
		public Role() { Init(); }
		public Role(string elementName) { Init(); _elementName = elementName; }
		protected override void Init()
		{
			LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			// Both attributes default to "" and have no unset state, like ErrorCode.
			m_PortType= "";
			m_Name= "";
			m_AnyElement = new LiquidTechnologies.LtXmlLib5.ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new LiquidTechnologies.LtXmlLib5.AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementName = "Role";
		}
		public override object Clone()
		{
			// The constructor already builds fresh wildcard collections, so only the two strings
			// need copying before the element and attribute clones are added.
			Role newVal = new Role(_elementName);
			newVal.m_PortType = m_PortType;
			newVal.m_Name = m_Name;
			foreach (LiquidTechnologies.LtXmlLib5.Element o in m_AnyElement)
				newVal.m_AnyElement.Add((LiquidTechnologies.LtXmlLib5.Element) o.Clone());
			newVal._anyAttributes = (LiquidTechnologies.LtXmlLib5.AttributeCol) _anyAttributes.Clone();
			return newVal;
		}
		protected override string TargetNamespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		public string PortType
		{
			get { return m_PortType; }
			set { 
				// Preserve keeps the value unchanged, including leading and trailing spaces.
				value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value);
				m_PortType = value; 
			}
		}
		public string Name
		{
			get { return m_Name; }
			set { 
				// Same preserve rule as PortType; an empty or whitespace-only name is stored as
				// given.
				value = LiquidTechnologies.LtXmlLib5.WhitespaceUtils.Preserve(value);
				m_Name = value; 
			}
		}
		public LiquidTechnologies.LtXmlLib5.ElementCol AnyElement
		{
			get { return m_AnyElement; }
		}
		public LiquidTechnologies.LtXmlLib5.AttributeCol AnyAttributes
		{
			get { return _anyAttributes; }
		}
		public override string Namespace
		{
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; }
		}
		public override XmlObjectBase GetBase()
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
	}
}
