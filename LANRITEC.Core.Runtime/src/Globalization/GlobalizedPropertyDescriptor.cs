#region Using directives

using System;
using System.Resources;
using System.ComponentModel;
using LANRITEC.Core.Runtime.Globalization;

#endregion

namespace LANRITEC.Core.Runtime.Globalization {

/// <summary>
/// Wraps an existing PropertyDescriptor to provide localized attributes.
/// </summary>
public class GlobalizedPropertyDescriptor : PropertyDescriptor
{
	/// <summary>
	/// Every member that is not localized here is passed straight to this wrapped descriptor.
	/// </summary>
	private PropertyDescriptor basePropertyDescriptor;

	// this string variable will hold the Name value retrieved from the
	// string table in the satellite assembly
	private string localizedName = "";

	// this string variable will hold the Desc.. value retrieved 
	// from the string table in the satellite assembly
	private string localizedDescription = "";

	/// <summary>
	/// The constructor.
	/// </summary>
	public GlobalizedPropertyDescriptor(PropertyDescriptor basePropertyDescriptor)
		: base(basePropertyDescriptor)
	{
		this.basePropertyDescriptor = basePropertyDescriptor;
	}

	/// <summary>
	///  This property has non-localized category.
	/// </summary>
	public override AttributeCollection Attributes
	{
		get
		{
			// This returns the wrapped descriptor's collection and changes its
			// GlobalizedCategoryAttribute instances in place on every read.
			AttributeCollection attributeCollection = 
				basePropertyDescriptor.Attributes;

			// We need to localize the Category attribute only.
			// It is of GlobalizedCategory type.
			foreach(Attribute attribute in attributeCollection)
			{
				if(attribute is GlobalizedCategoryAttribute)
				{
					GlobalizedCategoryAttribute categoryAttribute = 
						(GlobalizedCategoryAttribute)attribute;
				
					// set the string table name where the category name resides
					// in this case we assume this table will be named as the host
					// component
					categoryAttribute.TableName = basePropertyDescriptor.ComponentType.Namespace + "." + basePropertyDescriptor.ComponentType.Name;
			
				}
			}

			return attributeCollection;
		}
	}

	public override bool CanResetValue(object component)
	{
		return basePropertyDescriptor.CanResetValue(component);
	}

	public override Type ComponentType
	{
		get
		{
			return basePropertyDescriptor.ComponentType;
		}
	}

	/// <summary>
	/// Returns localized string as the display name, from the string table in the component's assembly.
	/// The string table might be overriden in the component's metadata attributes by the GlobalizedProperty attribute.
	/// 
	/// Search in the following order:
	/// globalized property attribute on the code member;
	/// globalized object attribute on the host type;
	/// string table named like the host type's namespace and type name;
	/// code member's display name.
	/// </summary>
	public override string DisplayName
	{
		get
		{
			// this is where the localize operation takes place!!!
			string stringTable = "";
			string propertyName = "";
			
			foreach(Attribute attribute in basePropertyDescriptor.Attributes)
			{
				// An exact type match, so subclasses of GlobalizedPropertyAttribute are ignored.
				// If several match, the last one wins.
				if(attribute.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
				{
					propertyName = ((GlobalizedPropertyAttribute)attribute).Name;
					stringTable = ((GlobalizedPropertyAttribute)attribute).Table;
				}
			}

			// The type-level table is used only when no property attribute gave one. Passing
			// inherit false ignores attributes declared on base types.
			if(stringTable.Length == 0)
			{
				// Search the host object type for GlobalizedObjectAttribute
				GlobalizedObjectAttribute[] gOAttributes = (GlobalizedObjectAttribute[])basePropertyDescriptor.ComponentType.GetCustomAttributes(typeof(GlobalizedObjectAttribute), false);

				if(gOAttributes.Length > 0)
				{
					stringTable = gOAttributes[0].Table;
				}
			}
			
			if(stringTable.Length == 0)
				stringTable = basePropertyDescriptor.ComponentType.Namespace + "." + basePropertyDescriptor.ComponentType.Name;
			// The resource key falls back to the base display name.
			if(propertyName.Length == 0)
				propertyName = basePropertyDescriptor.DisplayName;

			// A new ResourceManager is created on every read. GetString uses the current UI
			// culture and throws MissingManifestResourceException if the named table is not in the
			// assembly.
			ResourceManager rm = new ResourceManager(stringTable, basePropertyDescriptor.ComponentType.Assembly);
			
			// If the display name lookup finds nothing,
			// fall back to the one provided by the base property descriptor.
			localizedName = rm.GetString(propertyName) ?? basePropertyDescriptor.DisplayName;

			// The field is overwritten on every read, so nothing is cached between calls.
			return localizedName;
		}
	}


	/// <summary>
	/// Returns localized string as the description, from the string table in the component's assembly.
	/// The string table might be overriden in the component's metadata attributes by the GlobalizedProperty attribute.
	/// 
	/// Search in the following order:
	/// globalized property attribute on the code member;
	/// globalized object attribute on the host type;
	/// string table named like the host type's namespace and type name;
	/// empty string.
	/// </summary>
	public override string Description
	{
		get
		{
			// this is where the localize operation takes place!!!
			string stringTable = "";
			string propertyDesc = "";
			
			foreach(Attribute attribute in basePropertyDescriptor.Attributes)
			{       					  
				if(attribute.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
				{
					propertyDesc = ((GlobalizedPropertyAttribute)attribute).Description;
					stringTable = ((GlobalizedPropertyAttribute)attribute).Table;
				}
			}

			if(stringTable.Length == 0)
			{
				// Search the host object type for GlobalizedObjectAttribute
				GlobalizedObjectAttribute[] gOAttributes = (GlobalizedObjectAttribute[])basePropertyDescriptor.ComponentType.GetCustomAttributes(typeof(GlobalizedObjectAttribute), false);

				if(gOAttributes.Length > 0)
				{
					stringTable = gOAttributes[0].Table;
				}
			}

			if(stringTable.Length == 0)
				stringTable = basePropertyDescriptor.ComponentType.Namespace + "." + basePropertyDescriptor.ComponentType.Name;
			// The default key is the base display name plus "Description". For a property shown as
			// "Speed", the key is "SpeedDescription". A Name set in GlobalizedProperty is not used
			// here.
			if(propertyDesc.Length == 0)
				propertyDesc = basePropertyDescriptor.DisplayName + "Description";

			// The base descriptor's own Description is never used, even when the resource lookup
			// fails.
			ResourceManager rm = new ResourceManager(stringTable, basePropertyDescriptor.ComponentType.Assembly);

			// If the description lookup finds nothing,
			// fall back to a default empty string.
			localizedDescription = rm.GetString(propertyDesc) ?? "";
			
			return localizedDescription;
		}
	}

	public override object GetValue(object component)
	{
		return basePropertyDescriptor.GetValue(component);
	}

	public override bool IsReadOnly
	{
		get { return basePropertyDescriptor.IsReadOnly; }
	}

	public override string Name
	{
		get { return basePropertyDescriptor.Name; }
	}

	public override Type PropertyType
	{
		get { return basePropertyDescriptor.PropertyType; }
	}

	public override void ResetValue(object component)
	{
		basePropertyDescriptor.ResetValue(component);
	}

	public override bool ShouldSerializeValue(object component)
	{
		return basePropertyDescriptor.ShouldSerializeValue(component);
	}

	public override void SetValue(object component, object value)
	{
		basePropertyDescriptor.SetValue(component, value);
	}

}
}
