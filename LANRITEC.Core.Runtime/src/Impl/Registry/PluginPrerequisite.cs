/*
 * Holds one plugin dependency: the required plugin's identifier, an optional requested version,
 * whether the dependency is optional, and a resolved version that is set separately from the
 * constructor.
 */
using System;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Core.Runtime.Impl.Registry
{
    internal class PluginPrerequisite : IPluginPrerequisite
    {
		private string identifier = null;
		private bool optional = false;
		private Version version = null;
		private Version resolvedVersion = null;

		public PluginPrerequisite()
		{}

		public PluginPrerequisite(string identifier, Version version, bool optional)
		{
			// Assigning through the property applies the same identifier normalization as later
			// sets.
			Identifier = identifier;
			Version = version;
			IsOptional = optional;
		}

		#region IPluginPrerequisite
		public string Identifier 
		{
			get 
			{
				return identifier;
			}
			set 
			{
				// Surrounding whitespace is trimmed, and blank input becomes null, so " core " is
				// stored as "core" and "   " as null.
				identifier = (value != null) ? value.Trim() : null;
				if (identifier == string.Empty)
					identifier = null;
			}
		}

		public bool IsOptional 
		{
			get 
			{
				return optional;
			}
			set 
			{
				optional = value;
			}
		}

		public Version Version 
		{
			get 
			{
				return version;
			}
			set 
			{
				version = value;
			}
		}

		public Version ResolvedVersion 
		{
			get 
			{
				return resolvedVersion;
			}
			set 
			{
				resolvedVersion = value;
			}
		}
		#endregion
    }
}
