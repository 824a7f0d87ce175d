/*
 * Wraps an existing property descriptor to supply localized metadata. DisplayName, Category and
 * Description are each looked up in the analysis plugin's resources by a key built from the
 * property name. Each falls back to the wrapped descriptor when the lookup yields null or an empty
 * string. Everything about the value itself, including type, getting, setting, resetting,
 * read-only state and serialization, passes straight to the wrapped descriptor.
 */
using System;
using System.Text;
using System.ComponentModel;
using LANRITEC.Core.Runtime;

namespace LANRITEC.Analysis.Core.Preferences
{
    public class PreferencesPropertyDescriptor : PropertyDescriptor 
    {
        PropertyDescriptor baseProp;

        /// <summary>
        /// The base constructor takes over the wrapped descriptor's name and attributes.
        /// </summary>
        public PreferencesPropertyDescriptor(PropertyDescriptor baseProp, Attribute[] filter) : base(baseProp)
        {
            this.baseProp = baseProp; 
        }
    
        public override string Name
        {
            get { return baseProp.Name; }
        }

        public override string Category
        {
            get 
            {
                // For the HeaderFont property this key is PrefProp.HeaderFont.Cat. The description
                // uses the .Desc suffix, and the display name uses no suffix.
                string val = AnalysisPlugin.Message.GetString("PrefProp." + Name + ".Cat");
                if (val == null || val == "") // no resource available?
                {
                    return baseProp.Category; // just return the default category!
                }
                else
                    return val;
            }
        }

        public override string Description
        {
            get
            {
                string val = AnalysisPlugin.Message.GetString("PrefProp." + Name + ".Desc");
                if (val == null || val == "") // no resource available?
                {
                    return baseProp.Description; // just return the default description!
                }
                else
                    return val;
            }
        }

        public override string DisplayName
        {
            get
            {
                string val = AnalysisPlugin.Message.GetString("PrefProp." + Name);
                if (val == null || val == "") // no resource available?
                {
                    // The fallback is the programmatic name rather than the wrapped DisplayName,
                    // so an untranslated property shows as, for example, HeaderRowHeight.
                    return baseProp.Name; // just return the default name!
                }
                else
                    return val;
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

        public override Type ComponentType
        {
            get { return baseProp.ComponentType; }
        }

        /// <summary>
        /// Values are read and written on the component through the wrapped descriptor, so
        /// localization never changes what is stored.
        /// </summary>
        public override object GetValue(object component)
        {
            return baseProp.GetValue(component);
        }

        public override Type PropertyType
        {
            get { return baseProp.PropertyType; }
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
