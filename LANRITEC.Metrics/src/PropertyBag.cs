namespace LANRITEC.Metrics
{
	using System;
	using System.Collections;
	using System.ComponentModel;

	/// <summary>
	/// One property of a <see cref="PropertyBag"/>: its identifier (the metric's id), the name
	/// shown in the grid, its type, category, description and extra attributes (such as
	/// ReadOnlyAttribute.Yes).
	/// </summary>
	public class PropertySpec
	{
		private string identifier;
		private string name;
		private Type type;
		private string category;
		private string description;
		private Attribute[] attributes;

		public PropertySpec(string identifier, string name, Type type, string category, string description, object defaultValue)
		{
			this.identifier = identifier;
			this.name = name;
			this.type = type != null ? type : typeof(string);
			this.category = category;
			this.description = description;
		}

		public string Identifier
		{
			get { return identifier; }
		}

		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// The assembly-qualified name of the property's type.
		/// </summary>
		public string TypeName
		{
			get { return type.AssemblyQualifiedName; }
		}

		public Type Type
		{
			get { return type; }
		}

		public string Category
		{
			get { return category; }
		}

		public string Description
		{
			get { return description; }
		}

		public Attribute[] Attributes
		{
			get { return attributes; }
			set { attributes = value; }
		}
	}

	/// <summary>
	/// The properties of a bag, in the order they were added, found by identifier.
	/// </summary>
	public class PropertySpecCollection : IEnumerable
	{
		private ArrayList items = new ArrayList();

		public int Count
		{
			get { return items.Count; }
		}

		public void Add(PropertySpec spec)
		{
			items.Add(spec);
		}

		public void Clear()
		{
			items.Clear();
		}

		/// <summary>
		/// The property with the identifier, or null.
		/// </summary>
		public PropertySpec GetItemByName(string identifier)
		{
			foreach (PropertySpec spec in items)
				if (spec.Identifier == identifier)
					return spec;
			return null;
		}

		public bool Contains(string identifier)
		{
			return GetItemByName(identifier) != null;
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	/// <summary>
	/// An object whose properties are the specs of its collection, as a property grid shows them:
	/// values are asked from and handed to <see cref="OnGetValue"/> and <see cref="OnSetValue"/>.
	/// </summary>
	public class PropertyBag : ICustomTypeDescriptor
	{
		private PropertySpecCollection properties = new PropertySpecCollection();

		public PropertySpecCollection Properties
		{
			get { return properties; }
		}

		protected virtual void OnGetValue(PropertySpecEventArgs e)
		{
		}

		protected virtual void OnSetValue(PropertySpecEventArgs e)
		{
		}

		private class PropertySpecDescriptor : PropertyDescriptor
		{
			private PropertyBag bag;
			private PropertySpec spec;

			public PropertySpecDescriptor(PropertySpec spec, PropertyBag bag, Attribute[] attributes)
				: base(spec.Name, attributes)
			{
				this.bag = bag;
				this.spec = spec;
			}

			public override Type ComponentType
			{
				get { return bag.GetType(); }
			}

			public override bool IsReadOnly
			{
				get { return Attributes.Matches(ReadOnlyAttribute.Yes); }
			}

			public override Type PropertyType
			{
				get { return spec.Type; }
			}

			public override bool CanResetValue(object component)
			{
				return false;
			}

			public override void ResetValue(object component)
			{
			}

			public override bool ShouldSerializeValue(object component)
			{
				return false;
			}

			public override object GetValue(object component)
			{
				PropertySpecEventArgs e = new PropertySpecEventArgs(spec, null);
				bag.OnGetValue(e);
				// A value handed as text (the table rounds doubles for display) is given in the
				// property's type, as Mono's grid compares the value it set with the one it reads.
				Type type = PropertyType;
				if (e.Value is string && type != null && type != typeof(string))
				{
					TypeConverter converter = TypeDescriptor.GetConverter(type);
					try
					{
						return converter.ConvertFromString(null, System.Globalization.CultureInfo.CurrentCulture, (string)e.Value);
					}
					catch (Exception)
					{
					}
				}
				return e.Value;
			}

			public override void SetValue(object component, object value)
			{
				bag.OnSetValue(new PropertySpecEventArgs(spec, value));
			}
		}

		#region ICustomTypeDescriptor
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			ArrayList descriptors = new ArrayList();
			foreach (PropertySpec spec in properties)
			{
				ArrayList attrs = new ArrayList();
				if (spec.Category != null)
					attrs.Add(new CategoryAttribute(spec.Category));
				if (spec.Description != null)
					attrs.Add(new DescriptionAttribute(spec.Description));
				if (spec.Attributes != null)
					attrs.AddRange(spec.Attributes);
				descriptors.Add(new PropertySpecDescriptor(spec, this, (Attribute[])attrs.ToArray(typeof(Attribute))));
			}
			return new PropertyDescriptorCollection((PropertyDescriptor[])descriptors.ToArray(typeof(PropertyDescriptor)));
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(new Attribute[0]);
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return null;
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}
		#endregion
	}
}
