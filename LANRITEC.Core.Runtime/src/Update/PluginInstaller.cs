/*
 * Records a plugin id together with a set of publisher ids, each mapped to one description, and
 * the constructor registers the first publisher. Adding ignores null or empty ids and duplicates.
 * An instance counts as valid only with a non-empty id and at least one publisher.
 */
using System;
using System.Collections.Generic;

namespace LANRITEC.Core.Runtime.Update
{
	public class PluginInstaller
	{
		#region members

		private string mPluginId;
		private List<string> publishers = new List<string>();
		private Dictionary<string, string> descriptions = new Dictionary<string, string>();
		#endregion members

		#region constructors

		public PluginInstaller(string pluginId, string publishersId, string description)
		{
			PluginId = pluginId;
			// If publishersId is null or empty, nothing is added, so IsValid stays false until a
			// later AddPublisher call.
			AddPublisher(publishersId, description);
		}

		#endregion constructors
        #region members
        public void AddPublisher(string publisherId, string description)
        {
            if (!String.IsNullOrEmpty(publisherId) && !publishers.Contains(publisherId))
                publishers.Add(publisherId);
            // A repeated id keeps its first description, because the entry is only written when
            // absent.
            if (!String.IsNullOrEmpty(publisherId) && !descriptions.ContainsKey(publisherId))
                descriptions[publisherId] = description;
        }

        public void RemovePublisher(string publisherId)
        {
            if (publishers.Contains(publisherId))
               publishers.Remove(publisherId);
            if (descriptions.ContainsKey(publisherId))
               descriptions.Remove(publisherId);
        }

        public string GetDescription(string publisherId)
        {
            // An unknown id yields an empty string rather than an exception.
            return descriptions.ContainsKey(publisherId) ? descriptions[publisherId] : "";
        }

        public bool HasPublisher(string publisherId)
        {
            return publishers.Contains(publisherId);
        }
        #endregion

		#region public instance members

        public string PluginId
        {
            get { return mPluginId; }
            private set { mPluginId = value; }
        }

        public string[] Publishers
        {
            get { return publishers.ToArray(); }
        }

		public bool IsValid
		{
			get { return !String.IsNullOrEmpty(PluginId) && publishers.Count > 0; }
		}

		#endregion public instance members
	}
}
