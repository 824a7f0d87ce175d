/*
 * Models an XPDL Split element with a Type enum attribute, an OutgoingCondition string attribute,
 * an optional TransitionRefs child, and open collections for foreign child elements and
 * attributes. The static constructor builds the element and attribute metadata tables once,
 * binding each XML item to a public property by name through reflection, and the base class reads
 * them through ClassInfo, ClassElementInfo and ClassAttributeInfo. Each attribute pairs a value
 * field with a validity flag: setting the value marks it valid, reading it while invalid throws,
 * and changing the flag resets the value to its default. Clone deep-copies the children and
 * carries the flags over unchanged.
 */
using System;
using System.Collections;
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
namespace LANRITEC.XPDL.WfMC.Liquid.xpdl
{
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
	/// <summary>
	/// class for element Split
	/// </summary>
	public class Split : XmlCommonBase
	{
		// Fields
		protected LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Split_Type m_Type;

		/// <summary>
		/// While false, the Type getter throws, so the attribute counts as absent even though
		/// m_Type holds AND.
		/// </summary>
		protected bool m_IsValidType;

		protected bool m_IsValidOutgoingCondition;

		protected string m_OutgoingCondition;

		protected TransitionRefs m_TransitionRefs;

		protected ElementCol m_AnyElement;

		protected AttributeCol _anyAttributes;

		private static ParentElementInfo ms_parentElementInfo;

		private static ElementInfo[] ms_elementInfo;

		private static AttributeInfo[] ms_attributeInfo;

		static Split() 
		{
			ms_parentElementInfo = new ParentElementInfo(LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.LtXmlLib5.XmlObjectBase.XmlElementType.Element, "Split", "http://www.wfmc.org/2004/XPDL2.0alpha", null, true, false);
			ElementInfo[] ai = new ElementInfo[2];
			// The strings passed to GetProperty must match the public property names exactly;
			// after a rename GetProperty returns null and the binding is lost.
			ai[0] =  new ElementInfoSeqClsOpt("TransitionRefs", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Split).GetProperty("TransitionRefs"), XmlObjectBase.XmlElementType.Element, typeof(TransitionRefs));
			ai[1] =  new ElementInfoSeqUntpdCol("AnyElement", "", typeof(Split).GetProperty("AnyElement"));
			ms_elementInfo = ai;
			AttributeInfo[] d = new AttributeInfo[3];
			// Type is converted to and from text by the Split_TypeFromString and
			// Split_TypeToString methods, found by name on Enumerations, and IsValidType tells
			// whether the attribute is present.
			d[0] = new AttributeInfoEnum("Type", "", typeof(Split).GetProperty("Type"), typeof(Split).GetProperty("IsValidType"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Split_TypeFromString"), typeof(LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations).GetMethod("Split_TypeToString"), null);
			d[1] = new AttributeInfoPrimitive("OutgoingCondition", "", typeof(Split).GetProperty("OutgoingCondition"), typeof(Split).GetProperty("IsValidOutgoingCondition"), Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1), null);
			// Wildcard attributes from "##other" namespaces are gathered into the AnyAttributes
			// collection.
			d[2] = new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(Split).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", null);
			ms_attributeInfo = d;
		}

		public Split()
		{
			Init();
		}

		public Split(string elementName)
		{
			// Init sets _elementName to "Split", so it must run first for the given name to win.
			Init();
			this._elementName = elementName;
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// The default is AND, but with the flag false it is treated as unset.
			this.m_Type = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Split_Type.AND;
			this.m_IsValidType = false;
			this.m_OutgoingCondition = "";
			this.m_IsValidOutgoingCondition = false;
			this.m_TransitionRefs = null;
			// Each instance gets its own fresh collections, so instances and clones never share
			// wildcard content.
			this.m_AnyElement = new ElementCol("", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			this._anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			this._elementName = "Split";
		}

		public override object Clone()
		{
			// Fields are copied directly instead of through the setters, because the setters would
			// mark unset attributes as valid.
			Split split1 = new Split(this._elementName)
			{
				m_Type = this.m_Type,
				m_IsValidType = this.m_IsValidType,
				m_OutgoingCondition = this.m_OutgoingCondition,
				m_IsValidOutgoingCondition = this.m_IsValidOutgoingCondition,
				m_TransitionRefs = null
			};
			if (this.m_TransitionRefs != null)
			{
				// TransitionRefs is deep-copied, so editing the clone's child leaves the source
				// untouched.
				split1.m_TransitionRefs = (TransitionRefs)this.m_TransitionRefs.Clone();
			}
			// This loop works like a foreach: it clones each wildcard element into the new
			// collection and disposes the enumerator when done.
			IEnumerator enumerator = this.m_AnyElement.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Element current = (Element)enumerator.Current;
					split1.m_AnyElement.Add((Element)current.Clone());
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			split1._anyAttributes = (AttributeCol)this._anyAttributes.Clone();
			return split1;
		}

		// Properties
		protected override string TargetNamespace { get { return "http://www.wfmc.org/2004/XPDL2.0alpha"; } }

		public LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Split_Type Type
		{
			get
			{
				if (!this.m_IsValidType)
				{
					throw new LtInvalidStateException("The Property Type is not valid. Set TypeValid = true");
				}
				return this.m_Type;
			}
			set
			{
				this.m_Type = value;
				this.m_IsValidType = true;
			}
		}

		public bool IsValidType
		{
			get
			{
				return this.m_IsValidType;
			}
			set
			{
				// Only a real change acts: the Type setter resets the value to AND, then the flag
				// is overwritten. For example, setting false on a valid SequentialType leaves
				// m_Type AND with the flag false, and setting true on an unset one yields a valid
				// AND.
				if (value != this.m_IsValidType)
				{
					this.Type = LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.Split_Type.AND;
					this.m_IsValidType = value;
				}
			}
		}

		public string OutgoingCondition
		{
			get
			{
				if (!this.m_IsValidOutgoingCondition)
				{
					throw new LtInvalidStateException("The Property OutgoingCondition is not valid. Set OutgoingConditionValid = true");
				}
				return this.m_OutgoingCondition;
			}
			set
			{
				// The value is stored with its whitespace as given, matching the Preserve rule in
				// the attribute metadata.
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidOutgoingCondition = true;
				this.m_OutgoingCondition = value;
			}
		}

		public bool IsValidOutgoingCondition
		{
			get
			{
				return this.m_IsValidOutgoingCondition;
			}
			set
			{
				if (value != this.m_IsValidOutgoingCondition)
				{
					// Same reset pattern as IsValidType: the value becomes the empty string, then
					// the flag takes the new state.
					this.OutgoingCondition = "";
					this.m_IsValidOutgoingCondition = value;
				}
			}
		}

		public TransitionRefs TransitionRefs
		{
			get
			{
				return this.m_TransitionRefs;
			}
			set
			{
				// Both branches just store the value; null means there is no TransitionRefs child.
				if (value != null)
				{
					this.m_TransitionRefs = value;
					return;
				}
				this.m_TransitionRefs = null;
			}
		}

		/// <summary>
		/// Read-only; callers add or remove wildcard elements on the returned collection itself.
		/// </summary>
		public ElementCol AnyElement
		{
			get
			{
				return this.m_AnyElement;
			}
		}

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

		/// <summary>
		/// These overrides hand the shared static tables to the base class, which drives reading
		/// and writing from them.
		/// </summary>
		protected override ParentElementInfo ClassInfo { get { return ms_parentElementInfo; } }

		protected override ElementInfo[] ClassElementInfo { get { return ms_elementInfo; } }

		protected override AttributeInfo[] ClassAttributeInfo { get { return ms_attributeInfo; } }

		// Methods
		public override XmlObjectBase GetBase() 
		{
			return this;
		}
	}
}
