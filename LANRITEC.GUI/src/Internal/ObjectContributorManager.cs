/*
 * Stores contributors in a table keyed by target type name. It looks them up for an object's type
 * by walking the type, its base types up to Object, and then all its interfaces, so contributors
 * for more specific classes come first. RegisterContributor appends to the list for a name,
 * creating the list on first use. UnRegisterContributor removes the contributor from every list.
 */
using System;
using System.Collections;
using LANRITEC.GUI.Viewers;


namespace LANRITEC.GUI.Internal
{
    public class ObjectContributorManager
    {
        /// <summary>
        /// Maps a type-name string to an ArrayList of contributors.
        /// </summary>
        protected Hashtable contributors;
        protected Hashtable objectLookup;

        public ObjectContributorManager() 
		{
            contributors = new Hashtable();
			objectLookup = null;
        }
         
        private void AddContributorsFor(ArrayList types, ArrayList result) 
		{
            foreach (Type type in types)
			{
				// The lookup key is Type.FullName; a type with no entry adds nothing.
				ArrayList newContributors = contributors[type.FullName] as ArrayList;
				if(newContributors != null) 
					result.AddRange(newContributors);
			}
        }
        
        protected ArrayList GetClasses(Type extensibleClass) 
		{
            ArrayList types = new ArrayList();
			for(Type type = extensibleClass; type != null; type = type.BaseType)
			{
				types.Add(type);
			}
            return types;
        }
        protected ArrayList GetInterfaces(Type extensibleClass) 
		{
            ArrayList types = new ArrayList();
            if (extensibleClass != null)
                types.AddRange(extensibleClass.GetInterfaces());
            return types;
        }
        protected ArrayList ComputeClassOrder(Type extensibleClass) 
		{
            ArrayList types = new ArrayList();

            for (Type type = extensibleClass; type != null; type = type.BaseType)
            {
                types.Add(type);
            }

            if (extensibleClass != null)
                types.AddRange(extensibleClass.GetInterfaces());

            return types;
        }
        private ICollection Contributors 
		{
            get 
			{
                return ArrayList.ReadOnly(new ArrayList(contributors.Values));
            }
        }
		
		protected ArrayList AddContributorsFor(Type objectClass)
		{
            ArrayList classOrder = ComputeClassOrder(objectClass);
            ArrayList result     = new ArrayList();
            AddContributorsFor(classOrder, result);
            return result;
        }
        
        protected ArrayList GetContributors(Object obj) 
		{
            // obj must not be null, because GetType is called on it.
            Type objectClass = obj.GetType();
            return AddContributorsFor(objectClass);
        }
        public bool HasContributorsFor(object obj) 
		{
            ArrayList result = GetContributors(obj);
            return result.Count > 0;
        }
        /// <summary>
        /// Every element must be accepted; an empty selection returns true.
        /// </summary>
        public bool IsApplicableTo(IStructuredSelection selection, IObjectActionContributor contributor) 
		{
            IEnumerator    e = selection.Enumerator;
            while (e.MoveNext()) 
			{
                if (!contributor.IsApplicableTo(e.Current))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Same rule as the selection overload: every element must be accepted, and an empty list
        /// returns true.
        /// </summary>
        public bool IsApplicableTo(ArrayList list, IObjectActionContributor contributor) 
		{
            foreach (object o in list) 
			{
                if (!contributor.IsApplicableTo(o))
                    return false;
            }
            return true;
        }

		/// <summary>
		/// targetType is compared with Type.FullName at lookup, so it must be a namespace-qualified
		/// name to match.
		/// </summary>
		public void RegisterContributor(IObjectActionContributor contributor, string targetType)
		{
			ArrayList list = contributors[targetType] as ArrayList;
			if(list == null)
			{
				list = new ArrayList();
				contributors[targetType] = list;
			}
			// Registering the same contributor twice for one name adds it twice; ArrayList.Remove
			// in UnRegisterContributor drops only the first occurrence in each list.
			list.Add(contributor);
		}

        public void UnRegisterContributor(IObjectActionContributor contributor) 
		{
            if (contributor != null && contributors != null) 
            {
                foreach (object value in contributors.Values)
                {
                    ArrayList list = value as ArrayList;
                    if (list != null)
                        list.Remove(contributor);
                }
            }
        }
    }
}
