/*
 * Lua plugin preferences shown in a property grid. PreferencesContainer holds a default script
 * path and a startup-script flag, and when its properties are requested with a filter it wraps
 * each one in PreferencesPropertyDescriptor. The wrapper passes all value access to the original
 * descriptor, but it looks up the display name, category and description in the plugin's message
 * resources, using keys built from the property name. When a lookup gives null or empty, it falls
 * back to the original. DefaultScript is edited with a file dialog filtered to Lua files.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using LANRITEC.Core.Runtime;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace LANRITEC.Lua.Preferences
{

	class LuaFileEditor : FileNameEditor
	{
		protected override void InitializeDialog(OpenFileDialog openFileDialog)
		{
			// With the existence check turned off, the user can name a script file that does not
			// exist yet.
			openFileDialog.CheckFileExists=false;
			openFileDialog.Filter = LuaPlugin.Message.GetString("AddExistingLuaFile.FileFilter");
		}
	}

	public class PreferencesPropertyDescriptor: PropertyDescriptor
	{
		private PropertyDescriptor baseProp = null;

		public PreferencesPropertyDescriptor (PropertyDescriptor baseProp, Attribute [] filter): base (baseProp)
		{
			this.baseProp = baseProp;
		}

		public override string Name => baseProp.Name;
        public override string Category
		{
			get
			{
				// For DefaultScript the key is "PrefProp.DefaultScript.Cat". A missing or empty
				// entry falls back to the wrapped category.
				var cat = LuaPlugin.Message.GetString( "PrefProp."+Name+".Cat");

				if (cat != null && cat != "") return cat;
				else return baseProp.Category;
			}
		}
		public override string Description
		{
			get
			{
				var desc = LuaPlugin.Message.GetString( "PrefProp."+Name+".Desc");

				if (desc != null && desc != "") return desc;
				else return baseProp.Description;
			}
		}

		public override string DisplayName 
		{
			get
			{
				// The key here is just "PrefProp." plus the name. The fallback is the raw property
				// Name, not the wrapped DisplayName.
				var desc = LuaPlugin.Message.GetString( "PrefProp."+Name);

				if (desc != null && desc != "") return desc;
				else return baseProp.Name;
			}
		}
		public override bool IsReadOnly => baseProp.IsReadOnly;

        public override bool CanResetValue(object component)
		{
            return baseProp.CanResetValue (component);
		}
		public override Type ComponentType => baseProp.ComponentType;

        public override object GetValue(object component)
		{
            return baseProp.GetValue (component);
		}

		public override Type PropertyType => baseProp.PropertyType;

        public override void ResetValue(object component)
		{
            baseProp.ResetValue (component);
		}

		public override void SetValue(object component, object Value)
		{
            baseProp.SetValue (component, Value);
		}

		public override bool ShouldSerializeValue(object component)
		{
            return baseProp.ShouldSerializeValue (component);
		}
	}

	public class PreferencesContainer : ICustomTypeDescriptor
	{
        private string defaultscript;

		/// <summary>
		/// This attribute makes the property grid open LuaFileEditor's file dialog for this value.
		/// </summary>
		[Editor(typeof(LuaFileEditor), typeof(UITypeEditor))]
		public string DefaultScript {
			get { return defaultscript;}
			set{ defaultscript = value;}
		}

        private bool runstartupscript;

		public bool RunStartupScript {
			get { return runstartupscript;}
			set{ runstartupscript= value;}
		}

		public PreferencesContainer ()
		{
			// Defaults: the startup script is off and the default script is null.
			runstartupscript = false;
		}

		/// <summary>
		/// Only this filtered overload wraps the descriptors. The parameterless overload below
		/// returns them unwrapped, without the resource-based names.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties (Attribute [] filter)
		{
			var propds = TypeDescriptor.GetProperties (GetType (), filter);

			var pdescs = new PropertyDescriptor [propds.Count];

			for (var i = 0; i < propds.Count; i ++)
			{
				pdescs [i] = new PreferencesPropertyDescriptor (propds [i], filter);

				var x = propds [i].DisplayName;
				var y = pdescs[i].DisplayName;
			}

			return new PropertyDescriptorCollection (pdescs);
		}

		AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			// Passing true makes TypeDescriptor skip this class's own ICustomTypeDescriptor, so
			// the call does not loop back into these methods.
			return TypeDescriptor.GetAttributes (this, true);
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			return TypeDescriptor.GetClassName (this, true);
		}

		string ICustomTypeDescriptor.GetComponentName()
		{
			return TypeDescriptor.GetComponentName (this, true);
		}

		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			return TypeDescriptor.GetConverter (this, true);
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent (this, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents (Attribute [] attributes)
		{
			return TypeDescriptor.GetEvents (this, attributes, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{	
			return TypeDescriptor.GetEvents (this, true);
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty (this, true);
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return TypeDescriptor.GetProperties (this, true);
		}

		object ICustomTypeDescriptor.GetEditor (Type editorBaseType)
		{
			return TypeDescriptor.GetEditor (this, editorBaseType, true);
		}

		object ICustomTypeDescriptor.GetPropertyOwner (PropertyDescriptor pd)
		{
			// Returns the container itself, so the grid reads and writes values on this object.
			return this;
		}
	}
}
