/*
 * Binds an XPDL expression element for the LtXmlLib5 data-binding library. The element has an
 * optional ScriptGrammar attribute, a list of child groups, extra attributes from other
 * namespaces, and its own text. Instance constructors run Init to build empty state. The static
 * constructor builds reflection-based metadata, which the base class reads through ClassInfo,
 * ClassElementInfo and ClassAttributeInfo when reading or writing XML. ScriptGrammar and
 * IsValidScriptGrammar work as a pair: the flag records whether the attribute is present, and the
 * getter refuses to read while the flag is false.
 */
using System;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using static LiquidTechnologies.LtXmlLib5.Conversions;
using System.Reflection;

namespace LANRITEC.XPDL.WfMC.Liquid.xpdl {
	public class ExpressionType : XmlCommonBase {        
		// Attributes
		protected bool m_IsValidScriptGrammar;  // isUsed Flag for ScriptGrammar Attribute
		protected string m_ScriptGrammar;  // Attribute
		// SubElements       
		protected ExpressionType_GroupCol m_ExpressionType_Group;
		// AnyAttributes
		protected AttributeCol _anyAttributes; // AnyAttributes                
		// Element Text Property		
		protected string _elementText;

		// Static class info
		private static ParentElementInfo ms_parentElementInfo;
		private static ElementInfo[] ms_elementInfo;
		private static AttributeInfo[] ms_attributeInfo;

		public ExpressionType()  {
			Init();
		}

		/// <summary>
		/// Init runs first because it resets _elementName to "ExpressionType"; assigning afterwards
		/// lets the caller's name win.
		/// </summary>
		public ExpressionType( string elementName ) { 
			Init();
			_elementName = elementName;
		}

		// Init Class Members
		protected override void Init() {
			Registration.iRegistrationIndicator = 0;
			m_ScriptGrammar = "";
			m_IsValidScriptGrammar = false;
			m_ExpressionType_Group = new ExpressionType_GroupCol("ExpressionType_Group", "http://www.wfmc.org/2004/XPDL2.0alpha", 0, -1);
			_anyAttributes = new AttributeCol("##other", "##other", "http://www.wfmc.org/2004/XPDL2.0alpha");
			_elementText = "";
			_elementName = "ExpressionType";
		}

	
		// Clone Class Method 
		public override object Clone() {
			// The constructor already builds fresh empty collections, so only values are copied
			// in. Backing fields are set directly rather than through the setters, so the text is
			// not collapsed again and the presence flag carries over unchanged.
			ExpressionType c = new ExpressionType(_elementName);
			c.m_ScriptGrammar = m_ScriptGrammar;
			c.m_IsValidScriptGrammar = m_IsValidScriptGrammar;
			// Each group is cloned rather than shared, so editing the copy's groups leaves this
			// instance untouched.
			foreach (ExpressionType_Group o in m_ExpressionType_Group) {
				c.m_ExpressionType_Group.Add((ExpressionType_Group)o.Clone());
			}
			
			c._anyAttributes = (AttributeCol)_anyAttributes.Clone();
			c._elementText = _elementText;

			return c;
		}

		protected override string TargetNamespace {
			get { return "http://www.wfmc.org/2004/XPDL2.0alpha";}
		}
        // Properties
		public string ScriptGrammar {
			get {
				// Reading an absent attribute throws instead of returning the stored empty string,
				// so callers check IsValidScriptGrammar first.
				if (m_IsValidScriptGrammar == false) {
					throw new LtInvalidStateException("The Property " + "ScriptGrammar" + " is not valid. Set " + "ScriptGrammarValid" + " = true");
				}
				return m_ScriptGrammar;
			} 
			set {
				// Whitespace goes through the same Collapse rule that the attribute metadata
				// declares. Any assignment, even of an empty string, marks the attribute present.
				value = WhitespaceUtils.Collapse(value);
				m_IsValidScriptGrammar = true;
				m_ScriptGrammar  = value;
			}
		}
		public bool IsValidScriptGrammar {
			get { return m_IsValidScriptGrammar;}
			set {
				// Get rid of the old value and IsValid State
				if (value != m_IsValidScriptGrammar) {
					ScriptGrammar = "";
					m_IsValidScriptGrammar = value;
				}
			}
		}
		public ExpressionType_GroupCol ExpressionType_Group {
			get {return m_ExpressionType_Group;}
		}
		public AttributeCol AnyAttributes {
			get {return _anyAttributes;}
		}
		public string Text {
			get {return _elementText;}
			set {_elementText = value;}			
		}

	
		public override String Namespace {
			get {return "http://www.wfmc.org/2004/XPDL2.0alpha";}
		}

		public override XmlObjectBase GetBase() {
			return this;
		}

		protected override ParentElementInfo ClassInfo {
			get {return ms_parentElementInfo;} 
		}

		protected override ElementInfo[] ClassElementInfo {
			get {return ms_elementInfo;}
		}

		protected override AttributeInfo[] ClassAttributeInfo {
			get {return ms_attributeInfo;}
		}

		static ExpressionType() {
			// Properties are looked up by name, so the element's character content maps to
			// _elementText through Text. GetProperty returns null if any property named in this
			// constructor is renamed.
			ms_parentElementInfo = new ParentElementInfo(XmlObjectBase.XmlElementGroupType.Sequence,XmlObjectBase.XmlElementType.Element, "ExpressionType", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ExpressionType).GetProperty("Text"), false, false);


			ms_elementInfo = new ElementInfo[1];
			ms_elementInfo[0] = new ElementInfoSeqClsCol("ExpressionType_Group", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ExpressionType).GetProperty("ExpressionType_Group"), XmlObjectBase.XmlElementType.Group);

			ms_attributeInfo = new AttributeInfo[2];
			// Links the ScriptGrammar attribute to both its value property and its
			// IsValidScriptGrammar flag, so XML reading and writing go through the same presence
			// check.
			ms_attributeInfo[0] = new AttributeInfoPrimitive("ScriptGrammar", "", typeof(ExpressionType).GetProperty("ScriptGrammar"),typeof(ExpressionType).GetProperty("IsValidScriptGrammar") , ConversionType.type_string ,null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions( "", -1, -1, "", "", "", "", -1), null );
			// The second entry maps wildcard attributes from namespaces other than the target into
			// AnyAttributes.
			ms_attributeInfo[1] = new AttributeInfoAny("Any", "http://www.wfmc.org/2004/XPDL2.0alpha", typeof(ExpressionType).GetProperty("AnyAttributes"), true, "##other", "http://www.wfmc.org/2004/XPDL2.0alpha", (string)null);
		}
	}
}
