/*
 * Wraps another property descriptor so a property grid shows translated labels: category,
 * description and display name are looked up in the plugin's message resources by a key built from
 * the property name. When the lookup returns null or empty, the wrapped descriptor's own text is
 * used. All other members pass straight through to the wrapped descriptor.
 */
using System;
using System.Text;
using System.ComponentModel;

namespace LANRITEC.Import.ExcelAutoShapes.Preferences
{
	public class PreferencesPropertyDescriptor : PropertyDescriptor
	{
		private PropertyDescriptor baseProp;

		public PreferencesPropertyDescriptor(PropertyDescriptor baseProp, Attribute[] filter)
			: base(baseProp)
		{
			this.baseProp = baseProp;
		}

		public override string Name
		{
			get
			{
				return baseProp.Name;
			}
		}

		public override string Category
		{
			get
			{
				// For a property named Width, the keys are "PrefProp.Width.Cat",
				// "PrefProp.Width.Desc" and, for the display name, the bare "PrefProp.Width".
				string val = ExcelFlowReaderPlugin.Message.GetString("PrefProp." + this.Name + ".Cat");
				return (val == null || val == "" ? baseProp.Category : val);
			}
		}

		public override string Description
		{
			get
			{
				string val = ExcelFlowReaderPlugin.Message.GetString("PrefProp." + this.Name + ".Desc");
				return (val == null || val == "" ? baseProp.Description : val);
			}
		}

		public override string DisplayName
		{
			get
			{
				string val = ExcelFlowReaderPlugin.Message.GetString("PrefProp." + this.Name);
				// Falls back to the wrapped Name rather than its DisplayName, so an untranslated
				// property shows its code name.
				return (val == null || val == "" ? baseProp.Name : val);
			}
		}

		public override bool IsReadOnly
		{
			get
			{
				return baseProp.IsReadOnly;
			}
		}

		public override bool CanResetValue(object component)
		{
			return baseProp.CanResetValue(component);
		}

		public override System.Type ComponentType
		{
			get
			{
				return baseProp.ComponentType;
			}
		}

		/// <summary>
		/// Values go through the wrapped descriptor unchanged; only the labels are translated.
		/// </summary>
		public override object GetValue(object component)
		{
			return baseProp.GetValue(component);
		}

		public override Type PropertyType
		{
			get
			{
				return baseProp.PropertyType;
			}
		}

		public override void ResetValue(object component)
		{
			baseProp.ResetValue(component);
		}

		public override void SetValue(object component, object Value)
		{
			baseProp.SetValue(component, Value);
		}

		public override bool ShouldSerializeValue(object component)
		{
			return baseProp.ShouldSerializeValue(component);
		}
	}
}
