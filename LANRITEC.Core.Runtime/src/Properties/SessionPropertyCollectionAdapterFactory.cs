/*
 * Caches adapters created for an adaptable object inside one session property of that object,
 * under the name given to the constructor. The property holds either a single adapter or an
 * ArrayList of them, and an entry matches when it is an instance of the requested adapter type and
 * GetKey returns a value equal to the requested key. The two-argument GetAdapter asks SuggestKey
 * for a key, then the three-argument GetAdapter looks the entry up with FindAdapter and, on a
 * miss, builds one with CreateAdapter and stores it with AddAdapter. Subclasses must supply
 * GetKey; SuggestKey and CreateAdapter return null by default, so nothing is ever created unless
 * CreateAdapter is overridden.
 */
using System;
using System.Collections;

namespace LANRITEC.Core.Runtime.Properties
{
    /// <summary>
    /// Save collection of adapters into session properties
    /// </summary>
    public abstract class SessionPropertyCollectionAdapterFactory : IAdapterFactory
    {
        // We use array here. we assume rare changes here and nearly static data.


        private string propertyName;

        /// <summary>
        /// The adapter types this factory serves; requests for any other type return null.
        /// </summary>
        private Type[] adapterList;

        /// <summary>
        /// A single adapter type is wrapped in a one-element array.
        /// </summary>
        public SessionPropertyCollectionAdapterFactory(string propertyName, Type adapterType)
            : this(propertyName, new Type[] { adapterType })
        {
        }

        public SessionPropertyCollectionAdapterFactory(string propertyName, Type[] adapterList)
        {
            this.propertyName = propertyName;
            this.adapterList = adapterList;
        }

        /// <summary>
        /// The default null key matches stored adapters whose GetKey also returns null, since
        /// object.Equals(null, null) is true.
        /// </summary>
        protected virtual object SuggestKey(object adaptableObject, Type adapterType)
        {
            return null;
        }

        protected virtual object CreateAdapter(object adaptableObject, Type adapterType, object key)
        {
            return null;
        }

        protected abstract object GetKey(object adapterObject, Type adapterType);

        /// <summary>
        /// A created adapter is kept only if it has the requested type and its GetKey equals the
        /// requested key; e.g. asking for key "a" and getting an adapter whose key is "b" returns
        /// null and stores nothing, so a later FindAdapter can never find an entry under the wrong
        /// key.
        /// </summary>
        public virtual object GetAdapter(object adaptableObject, Type adapterType, object key)
        {
            if (Array.IndexOf(adapterList, adapterType) < 0)
                return null;

            // Key not found for adapter with this key we create it
            object adapterObject = FindAdapter(adaptableObject, adapterType, key);
            if (adapterObject == null)
            {
                // If the adaptable object is not an ISessionPropertiesHolder, AddAdapter stores
                // nothing, so a new adapter is created on every call.
                adapterObject = CreateAdapter(adaptableObject, adapterType, key);
                if (adapterObject != null && 
                    adapterType.IsInstanceOfType(adapterObject) && 
                    object.Equals(key, GetKey(adapterObject, adapterType)))
                    AddAdapter(adaptableObject, adapterObject, adapterType, key);
                else
                    adapterObject = null;

            }
            return adapterObject;
        }

        /// <summary>
        /// Returns the first entry matching both type and key, or null when the object holds no
        /// session properties or none match.
        /// </summary>
        public virtual object FindAdapter(object adaptableObject, Type adapterType, object key)
        {
            ISessionPropertiesHolder propertiesHolder = adaptableObject as ISessionPropertiesHolder;
            object adapterObjects = propertiesHolder == null ? null : propertiesHolder.GetSessionProperty(propertyName);
            if (adapterObjects == null)
                return null;

            ArrayList adapterList = adapterObjects as ArrayList;
            if (adapterList == null)
            {
                if (adapterType.IsInstanceOfType(adapterObjects) && object.Equals(key, GetKey(adapterObjects, adapterType)))
                    return adapterObjects;
            }
            else
            {
                foreach (object adapterObject in adapterList)
                {
                    if (adapterType.IsInstanceOfType(adapterObject) && object.Equals(key, GetKey(adapterObject, adapterType)))
                        return adapterObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Walks the list backwards and removes only the last match; a matching single value clears
        /// the property, but an emptied list stays stored.
        /// </summary>
        public virtual void ClearAdapter(object adaptableObject, Type adapterType, object key)
        {
            ISessionPropertiesHolder propertiesHolder = adaptableObject as ISessionPropertiesHolder;
            object adapterObjects = propertiesHolder == null ? null : propertiesHolder.GetSessionProperty(propertyName);
            if (adapterObjects == null)
                return;
            ArrayList adapterList = adapterObjects as ArrayList;
            if (adapterList == null)
            {
                if (adapterType.IsInstanceOfType(adapterObjects) && object.Equals(key, GetKey(adapterObjects, adapterType)))
                    propertiesHolder.SetSessionProperty(propertyName, null);
                return;
            }
            else
            {
                for (int i = adapterList.Count - 1; i >= 0; --i)
                {
                    object adapterObject = adapterList[i];
                    if (adapterType.IsInstanceOfType(adapterObject) && object.Equals(key, GetKey(adapterObject, adapterType)))
                    {
                        adapterList.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        protected virtual void AddAdapter(object adaptableObject, object adapterObject, Type adapterType, object key)
        {
            // The same type and key checks as in GetAdapter, so a direct call with a mismatched
            // adapter stores nothing.
            if (adapterObject == null || !adapterType.IsInstanceOfType(adapterObject) || !object.Equals(key, GetKey(adapterObject, adapterType)))
                return;
            ISessionPropertiesHolder propertiesHolder = adaptableObject as ISessionPropertiesHolder;
            if (propertiesHolder == null) // Can not save
                return;

            object adapterObjects = propertiesHolder.GetSessionProperty(propertyName);
            // The first adapter is stored bare; a second one turns the property into an ArrayList
            // holding both; later ones are appended to that list. An entry with the same type and
            // key already present leaves the property unchanged.
            if (adapterObjects == null)
            {
                adapterObjects = adapterObject;
            }
            else
            {
                ArrayList adapterList = adapterObjects as ArrayList;
                if (adapterList == null)
                {
                    if (adapterType.IsInstanceOfType(adapterObjects) && object.Equals(key, GetKey(adapterObjects, adapterType)))
                        return;

                    adapterList = new ArrayList();
                    adapterList.Add(adapterObjects);
                    adapterList.Add(adapterObject);
                    adapterObjects = adapterList;
                }
                else
                {
                    foreach (object adapterO in adapterList)
                    {
                        if (adapterType.IsInstanceOfType(adapterO) && object.Equals(key, GetKey(adapterO, adapterType)))
                            return; // Exists, so do nothing.
                    }
                    adapterList.Add(adapterObject);
                    // The list is changed in place and is already the property value, so null
                    // skips the write back below.
                    adapterObjects = null;
                }
            }

            // Store it back in session context
            if (adapterObjects != null)
                propertiesHolder.SetSessionProperty(propertyName, adapterObjects);
        }

        public virtual Type[] GetAdapterList()
        {
            // The stored array itself is returned, so a caller that changes its elements changes
            // which types this factory serves.
            return adapterList;
        }

        public virtual object GetAdapter(object adaptableObject, Type adapterType)
        {
            if (Array.IndexOf(adapterList, adapterType) < 0)
                return null;
            // Rejected before asking for a key so SuggestKey is only called for supported types.
            object key = SuggestKey(adaptableObject, adapterType);
            return GetAdapter(adaptableObject, adapterType, key);
        }
    }
}
