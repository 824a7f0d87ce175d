/*
 * Wraps an existing property descriptor so that a property grid can show localized text. The
 * category, description and display name are looked up in XPDLPlugin.Message under keys built from
 * the property name. When a lookup returns null or an empty string, the wrapped descriptor's own
 * value is used instead. Type, value access, reset and serialization are forwarded to the wrapped
 * descriptor unchanged.
 */
using System;
using System.ComponentModel;

namespace LANRITEC.XPDL.Preferences
{
	public class PreferencesPropertyDescriptor : PropertyDescriptor
	{
		/// <summary>
		/// The wrapped descriptor that every override in this class reads from or forwards to.
		/// </summary>
		PropertyDescriptor baseProp;

		public PreferencesPropertyDescriptor(PropertyDescriptor baseProp, Attribute[] filter) : base(baseProp)
		{
			this.baseProp = baseProp;
		}

		public override string Name
		{
			get {
				return baseProp.Name;
			}
		}
		public override string Category
		{
			get {
				// For a property named Width, the key is "PrefProp.Width.Cat".
				string catKey = XPDLPlugin.Message.GetString("PrefProp." + Name + ".Cat");
				if(catKey != null && catKey != "")
					return catKey;
				return baseProp.Category;
			}
		}

		public override string Description
		{
			get{
				string desKey = XPDLPlugin.Message.GetString("PrefProp." + Name + ".Desc");
				if(desKey != null && desKey != "")
					return desKey;
				return baseProp.Description;
			}
		}
		public override string DisplayName 
		{ 
			get
			{
				// The display-name key has no suffix, so for Width it is just "PrefProp.Width".
				string dpNameKey = XPDLPlugin.Message.GetString("PrefProp." + Name);
				if(dpNameKey != null && dpNameKey != "")
				   return dpNameKey;
				return baseProp.Name;
			}
		}

		public override bool IsReadOnly
		{
			get{return baseProp.IsReadOnly;}
		}

		public override bool CanResetValue(object component)
		{return baseProp.CanResetValue(component);}

		public override System.Type ComponentType
		{get{return baseProp.ComponentType;}}
		public override object GetValue(object component)
		{return baseProp.GetValue(component);}

		public override System.Type PropertyType
		{get{return baseProp.PropertyType;}}

		public override void ResetValue(object component)
		{baseProp.ResetValue(component);}

		public override void SetValue(object component, object Value)
		{baseProp.SetValue(component, Value);}

		public override bool ShouldSerializeValue(object component)
		{return baseProp.ShouldSerializeValue(component);}
	}
}
