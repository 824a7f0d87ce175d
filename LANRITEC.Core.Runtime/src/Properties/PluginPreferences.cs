using System;
using System.Collections;
using System.Security.Cryptography;

namespace LANRITEC.Core.Runtime.Properties
{
	/// <summary>
	/// Keeps two Hashtables: current values, which override defaults. A current value is stored
	/// only while it differs from its default. Both tables are created on first write, so a null
	/// table means empty.
	/// </summary>
	public class PluginPreferences
	{
        #region Constructors
		protected static readonly string[] EmptyNames = new string[0];
		public static readonly byte[] ByteArrayDefault = new byte[0];
		public const string StringDefault = "";
		public const bool BooleanDefault = false;
		public const double DoubleDefault = 0.0D;

		private Hashtable properties;
		private Hashtable defaultProperties;
		protected bool isDirty;

		public PluginPreferences ()
		{
			this.properties = null;
			this.defaultProperties = null;
			this.isDirty = false;
		}
        #endregion

        public string[] PropertyNames
		{
			get
			{
				// A null table gives the shared EmptyNames array. The name order follows the
				// Hashtable and is not insertion order.
				ArrayList names= this.properties == null ?  null : new ArrayList (this.properties.Keys);
				return names == null ? PluginPreferences.EmptyNames : (string[]) names.ToArray (typeof(string));
			}
		}

		public string[] DefaultPropertyNames
		{
			get
			{
				ArrayList names = (this.defaultProperties == null) ? null : new ArrayList(this.defaultProperties.Keys);
				return (names == null) ? PluginPreferences.EmptyNames : (string[]) names.ToArray(typeof(string));
			}
		}

		public bool IsDirty
		{
			get { return this.isDirty; }
		}

		/// <summary>
		/// True when the name has a current value, a default, or both.
		/// </summary>
		public bool Contains (string name)
		{
			return (this.properties != null && this.properties.ContainsKey (name))
				|| (this.defaultProperties != null && this.defaultProperties.ContainsKey (name));
		}

		/// <summary>
		/// Dropping the current value makes GetValue fall back to the default. This does nothing
		/// when no current values exist.
		/// </summary>
		public void SetToDefault (string name)
		{
			this.isDirty = true;
			if (this.properties != null)
				this.properties.Remove (name);
		}

		/// <summary>
		/// Also true when the name has no default at all, so it does not mean "known".
		/// </summary>
		public bool IsDefault (string name)
		{
			return this.properties == null || !this.properties.ContainsKey (name);
		}

		public object GetValue (string name)
		{
			// The Hashtable indexer returns null for a missing key, so a missing current value
			// falls through to the default. When neither exists the result is null. A null name
			// throws once a table exists.
			object value= this.properties == null ? null : this.properties [name];
			return value != null ? value : (this.defaultProperties != null ? this.defaultProperties [name] : null);
		}

		public void SetValue (string name, object value)
		{
			this.isDirty = true;
			object defaultValue= this.defaultProperties == null ? null : this.defaultProperties[name];
			// A value equal to the default removes the current entry instead of storing a copy, so
			// IsDefault becomes true. Boxed numbers compare by value, so SetValue("n", 1.0) with a
			// default of 1.0 stores nothing. Byte arrays compare by reference, so an array with
			// equal content is still stored.
			if (object.Equals(value, defaultValue)) {
				if (this.properties != null)
					this.properties.Remove(name);
			} else {
				if (this.properties == null)
					this.properties = new Hashtable(2);
				this.properties [name] = value;
			}
		}

		/// <summary> Gets the default value of a choosen preference.
		/// 
		/// </summary>
		/// <param name="name">The property to look up.
		/// </param>
		/// <returns> The default value.
		/// </returns>
		public object GetDefaultValue (string name)
		{
			return (this.defaultProperties == null) ? null : this.defaultProperties [name];
		}


		/// <summary> Sets the default value of a choosen preference.  True, false, or any
		/// string can be used.
		/// 
		/// </summary>
		/// <param name="name">The property to be set.
		/// </param>
		/// <param name="value">The value to use as this property's default.
		/// 
		/// </param>
		public void SetDefault (string name, object value)
		{
			object currentValue= this.properties == null ? null : this.properties [name];
			// A current value that equals the new default is redundant and is dropped. A current
			// value that differs stays. The default is stored either way.
			if (object.Equals(value, currentValue)) {
				if (this.properties != null)
					this.properties.Remove(name);
			}
			if (this.defaultProperties == null)
				this.defaultProperties = new Hashtable(2);
			this.defaultProperties [name] = value;
		}


		/// <summary> Gets the current value of a String property, which is
		/// empty if it hasn't been set yet.
		/// 
		/// </summary>
		/// <param name="name">The property to lookup.
		/// </param>
		/// <returns> The requested property.  If not in this Properties table, the
		/// default properties are searched.
		/// </returns>
		public string GetString (string name)
		{
			object value= this.GetValue (name);
			// The cast throws InvalidCastException if the stored value is not a string.
			return (value != null) ?  (string) value :  PluginPreferences.StringDefault;
		}


		/// <summary> Sets the current value of a String property, which can be null.
		/// 
		/// </summary>
		/// <param name="name">The name of the property to be set.
		/// </param>
		/// <param name="value">The value to be set for this property.
		/// 
		/// </param>
		public void SetValue (string name, string value)
		{
			// The object cast selects the general overload. Without it this call would resolve to
			// itself and recurse.
			this.SetValue (name, (object) value);
		}

		/// <summary> Gets the default value of a String property, which is an
		/// empty string, if no default has been set.
		/// 
		/// </summary>
		/// <param name="name">The property to lookup.
		/// </param>
		/// <returns> The requested property's default value.
		/// </returns>
		public string GetDefaultString (string name)
		{
			object defaultValue= this.defaultProperties == null ? null : this.defaultProperties[name];
			return (defaultValue != null) ? (string) defaultValue : PluginPreferences.StringDefault;
		}
	

		/// <summary> Sets the default value of a String property, which can be
		/// null.
		/// 
		/// </summary>
		/// <param name="name">The name of the property to be set.
		/// </param>
		/// <param name="value">The value to be set for this property.
		/// 
		/// </param>
		public void SetDefault (string name, string value)
		{
			this.SetDefault (name, (object) value);
		}

		/// <summary> Gets the current value of a boolean property.  If the property was set
		/// to true or false, that value is returned.
		/// 
		/// </summary>
		/// <param name="name">The property to lookup.
		/// </param>
		/// <returns> The value of this property if it has been set or has a default.
		/// false is returned for all unknown values.
		/// 
		/// </returns>
		public bool GetBoolean (string name)
		{
			object currentValue= this.GetValue (name);
			// Unboxing throws if the stored value is not a bool.
			return (currentValue != null) ? (bool) currentValue : PluginPreferences.BooleanDefault;
		}


		/// <summary> Sets the current value of a boolean property, either true or false.
		/// 
		/// </summary>
		/// <param name="name">The name of the property to be set.
		/// </param>
		/// <param name="value">The current value of this property.
		/// 
		/// </param>
		public void SetValue (string name, bool value)
		{
			this.SetValue (name, (object) value);
		}


		/// <summary> Gets the default value of a boolean property, either true or
		/// false, if a default was previously set.
		/// 
		/// </summary>
		/// <param name="name">The property to lookup.
		/// </param>
		/// <returns> The default value of this property.
		/// 
		/// </returns>
		public bool GetDefaultBoolean (string name)
		{
			object defaultValue= this.GetDefaultValue (name);
			return (defaultValue != null) ? (bool) defaultValue : PluginPreferences.BooleanDefault;
		}


		/// <summary> Sets the default value of a boolean property, either true as false.
		/// 
		/// </summary>
		/// <param name="name">The name of the property to be set.
		/// </param>
		/// <param name="value">The default value of this property.
		/// 
		/// </param>
		public void SetDefault (string name, bool value)
		{
			this.SetDefault (name, (object) value);
		}


		/// <summary> Gets the current value of a double property.
		/// 
		/// </summary>
		/// <param name="name">The property to looked up.
		/// </param>
		/// <returns> The requested double property.
		/// 
		/// </returns>
		public double GetDouble (string name)
		{
			object value= this.GetValue (name);
			// Unboxing needs an exact double. The int setters store doubles, so ints read back
			// here without error.
			return (value != null) ? (double) value : PluginPreferences.DoubleDefault;
		}


		/// <summary> Sets the current value of a double to be stored in this Properties
		/// table.
		/// 
		/// </summary>
		/// <param name="name">The name of the property to be set.
		/// </param>
		/// <param name="value">The double value to be assigned to this property.
		/// 
		/// </param>
		public void SetValue (string name, double value)
		{
			this.SetValue (name, (object) value);
		}


		/// <summary> Gets the default value of a double property.
		/// 
		/// </summary>
		/// <param name="name">The property to looked up.
		/// </param>
		/// <returns> The requested double property's default value.
		/// 
		/// </returns>
		public double GetDefaultDouble (string name)
		{
			object value= this.GetDefaultValue (name);
			return (value != null) ? (double) value : PluginPreferences.DoubleDefault;
		}


		/// <summary> Sets the default value of a double to be stored in this Properties
		/// table.
		/// 
		/// </summary>
		/// <param name="name">The name of the property to be set.
		/// </param>
		/// <param name="value">The double value to be assigned to this property.
		/// 
		/// </param>
		public void SetDefault (string name, double value)
		{
			this.SetDefault (name, (object) value);
		}


		/// <summary> Gets the current value of a int property.  If the property is not defined, 
		/// a value of 0 is returned.
		/// 
		/// </summary>
		/// <param name="name">The property to looked up.
		/// </param>
		/// <returns> The requested int property.
		/// 
		/// </returns>
		public int GetInt (string name)
		{
			// Ints share their storage with doubles, and the cast truncates toward zero. A stored
			// 2.7 reads as 2, and -2.7 reads as -2.
			return (int) this.GetDouble (name);
		}


		/// <summary> Sets the current value of a int to be stored in this PluginPreferences
		/// table.
		/// 
		/// </summary>
		/// <param name="name">The name of the property to be set.
		/// </param>
		/// <param name="value">The int value to be assigned to this property.
		/// 
		/// </param>
		public void SetValue (string name, int value)
		{
			// The int is stored as a double, so GetDouble and GetInt read the same entry.
			// SetValue("n", 3) makes GetDouble("n") return 3.0.
			this.SetValue (name, (double) value);
		}

		/// <summary> Gets the default value of a int property.  If the property has no default, 
		/// a value of 0 is returned.
		/// 
		/// </summary>
		/// <param name="name">The property to looked up.
		/// </param>
		/// <returns> The requested int property's default value.
		/// 
		/// </returns>
		public int GetDefaultInt (string name)
		{
			return (int) this.GetDefaultDouble (name);
		}


		/// <summary> Sets the default value of a int to be stored in this PluginPreferences
		/// table.
		/// 
		/// </summary>
		/// <param name="name">The name of the property to be set.
		/// </param>
		/// <param name="value">The int value to be assigned to this property.
		/// 
		/// </param>
		public void SetDefault (string name, int value)
		{
			// The int default is stored as a double, for the same reason as in SetValue.
			this.SetDefault (name, (double) value);
		}


		/// <summary> Gets the current value of a bytearray property.  
		/// 
		/// </summary>
		/// <param name="name">The property to look up.
		/// </param>
		/// <returns> The requested property.  If not in this table, the
		/// default PluginPreferences are searched.  ByteArrayDefault is returned
		/// if name Is Not in this table.
		/// </returns>
		public byte[] GetByteArray (string name)
		{
			object value= this.GetValue (name);
			// A missing entry returns the shared empty ByteArrayDefault. Any other value is
			// returned as the instance that was stored.
			return (value != null) ? (byte[]) value : ByteArrayDefault;
		}


		/// <summary> Sets the current value of a byte array property, which can be null.
		/// 
		/// </summary>
		/// <param name="name">The name of the property to be set.
		/// </param>
		/// <param name="value">The value to be set for this property.
		/// 
		/// </param>
		public void SetValue (string name, byte[] value)
		{
			this.SetValue (name, (object) value);
		}

		/// <summary> Gets the default value of a byte array property.
		/// 
		/// </summary>
		/// <param name="name">The property to look up.
		/// </param>
		/// <returns> The requested default property.  ByteArrayDefault is returned
		/// if name has no default.
		/// </returns>
		public byte[] GetDefaultByteArray (string name)
		{
			object defaultValue= this.GetDefaultValue (name);
			return (defaultValue != null) ? (byte[]) defaultValue : ByteArrayDefault;
		}


		/// <summary> Sets the default value of a byte array property, which can be
		/// null.
		/// 
		/// </summary>
		/// <param name="name">The name of the property to be set.
		/// </param>
		/// <param name="value">The value to be set as this property's default.
		/// 
		/// </param>
		public void SetDefault (string name, byte[] value)
		{
			this.SetDefault (name, (object) value);
		}
	}
}
