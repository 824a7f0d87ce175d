/*
 * Maps a choice element that holds at most one child, Automatic or Manual, in the XPDL 1.0
 * namespace. Both branch setters go through ClearChoice, which drops both branches and records the
 * chosen element name that ChoiceSelectedElement returns. The static metadata binds each branch to
 * its property by name through reflection and lists no attributes. Clone deep-copies whichever
 * branch is set.
 */
using System.Reflection;
using LiquidTechnologies.LtXmlLib5;

namespace LANRITEC.XPDL.WfMC.Liquid.deprecated
{
	/// <summary>Represents the FinishMode in choice group.</summary>
	public class FinishMode : LANRITEC.XPDL.WfMC.Liquid.XPDL2.XmlCommonBase
	{
		protected Automatic m_Automatic;
		protected Manual m_Manual;
		/// <summary>
		/// Holds "Automatic", "Manual" or ""; only Init, ClearChoice and Clone assign it.
		/// </summary>
		protected string _validElement;
		private static readonly ParentElementInfo ms_parentElementInfo = new ParentElementInfo(XmlElementGroupType.Choice, XmlElementType.Element, "FinishMode", "http://www.wfmc.org/2002/XPDL1.0", null, true, false);
		/// <summary>
		/// Each entry finds its property through GetProperty by name, so renaming Automatic or
		/// Manual needs these strings changed as well.
		/// </summary>
		private static readonly ElementInfo [] ms_elementInfo = {
			new ElementInfoChoiceClsOpt("Automatic", "http://www.wfmc.org/2002/XPDL1.0", typeof(FinishMode).GetProperty("Automatic"), XmlElementType.Element, typeof(Automatic)),
			new ElementInfoChoiceClsOpt("Manual", "http://www.wfmc.org/2002/XPDL1.0", typeof(FinishMode).GetProperty("Manual"), XmlElementType.Element, typeof(Manual))
		 };
		private static readonly AttributeInfo [] ms_attributeInfo = {};

		public FinishMode()
		{
			this.Init();
		}
		public FinishMode(string elementName)
		{
			// Init resets the element name, so the given name must be applied after it.
			this.Init();
			this._elementName = elementName;
		}
		protected override void Init()
		{LANRITEC.XPDL.WfMC.Liquid.XPDL2.Registration.iRegistrationIndicator = 0;
			this.m_Automatic = null;
			this.m_Manual = null;
			this._elementName = "FinishMode";
			// A fresh instance has no branch, so ChoiceSelectedElement starts empty.
			this._validElement = "";
		}
		/// <summary>
		/// Drops both branches and records which one is now selected; an empty name means no branch
		/// is chosen.
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			m_Automatic = null;
			m_Manual = null;
			this._validElement = selectedElement;
		}

		public override object Clone()
		{
			FinishMode newObject = new FinishMode(this._elementName);
			newObject.m_Automatic = null;
			if (m_Automatic != null) newObject.m_Automatic = (Automatic)m_Automatic.Clone();
			newObject.m_Manual = null;
			if (m_Manual != null) newObject.m_Manual = (Manual)m_Manual.Clone();
			// Branches are cloned, not shared, and the selected name is copied so the copy reports
			// the same choice.
			newObject._validElement = this._validElement;
			return newObject;
		}
		protected override string TargetNamespace {get {return "http://www.wfmc.org/2002/XPDL1.0";}}


		public Automatic Automatic
		{
			get {return m_Automatic;}
			set 
			{
				// Setting either branch discards the other; assigning null clears both and leaves
				// the selection empty.
				this.ClearChoice((value == null)?"":"Automatic");
				if (value == null) m_Automatic = null;
				else m_Automatic = value;
			}
		}

		public Manual Manual
		{
			get {return m_Manual;}
			set 
			{
				// For example, setting Manual after Automatic leaves Automatic null and the
				// selection "Manual".
				this.ClearChoice((value == null)?"":"Manual");
				if (value == null) m_Manual = null;
				else m_Manual = value;
			}
		}

		/// <summary>
		/// Read-only, so the selection can't disagree with the branch fields through this property.
		/// </summary>
		public string ChoiceSelectedElement {get {return this._validElement;}}

		public override string Namespace {get {return "http://www.wfmc.org/2002/XPDL1.0";}}
		public override XmlObjectBase GetBase() {return this;}
		protected override ParentElementInfo ClassInfo {get{return ms_parentElementInfo;}}
		protected override ElementInfo[] ClassElementInfo {get{return ms_elementInfo;}}
		protected override AttributeInfo[] ClassAttributeInfo {get{return ms_attributeInfo;}}
	} 
}
