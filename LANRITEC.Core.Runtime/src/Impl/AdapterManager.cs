using System;
using System.Collections;

namespace LANRITEC.Core.Runtime.Impl
{
    /// <summary>
    /// Standard implementation of an adapter manager.
    /// </summary>
    public class AdapterManager : IAdapterManager
    {
        /// <summary>
        /// Registrations as made, keyed by the exact adaptable type given.
        /// </summary>
        private Hashtable factories = null; // of Type (adaptable class) -> ArrayList of IAdapterFactory
        /// <summary>
        /// Per-concrete-type lookup built lazily from factories; cleared on every registration
        /// change.
        /// </summary>
        private Hashtable cache = null; // of adaptable Type -> (Hashtable of adapter type -> IAdapterFactory)

        public AdapterManager()
        {
            factories = new Hashtable();
            cache = new Hashtable();
        }

        private object SyncRoot
        {
            get
            {
                // One lock object guards both tables.
                return cache.SyncRoot;
            }
        }

        private IAdapterFactory GetAdapterFactory(Type adaptableType, Type adapterType)
        {
            IAdapterFactory factory = null;
            Hashtable factoriesByType;
            ArrayList order; // list of classes and interfaces in scope

            lock (this.SyncRoot)
            {
                factoriesByType = (Hashtable)cache[adaptableType];
                if (factoriesByType != null)
                    factory = (IAdapterFactory)factoriesByType[adapterType];
                else
                {
                    factoriesByType = new Hashtable();

                    // Classes are added before interfaces, and the first factory for an adapter
                    // type wins, so base class factories beat interface factories. Example: for a
                    // type deriving from a class that implements an interface, the order is the
                    // type, its base, object, then the interface.
                    order = ComputeClassOrder(adaptableType);
                    AddFactoriesFor(order, factoriesByType);
                    order = ComputeInterfaceOrder(adaptableType);
                    AddFactoriesFor(order, factoriesByType);

                    factory = (IAdapterFactory)factoriesByType[adapterType];
                    // Built under the lock, so a second thread finds the finished table rather
                    // than adding the same key twice.
                    cache.Add(adaptableType, factoriesByType);
                }
            }
            return factory;
        }

        /// <summary>
        /// Return an array of Classes which includes the given class and all its super classes.
        /// </summary>
        /// <param name="clazz"></param>
        /// <returns></returns>
        private ArrayList ComputeClassOrder(Type clazz)
        {
            ArrayList classes = new ArrayList();
            // Walks to System.Object, whose BaseType is null.
            for (Type current = clazz; current != null; current = current.BaseType)
            {
                classes.Add(current);
            }
            return classes;
        }

        /// <summary>
        /// Compute a collection of interfaces implemented by the given class. We should do an exhaustive search of interfaces of all implemented
        /// interfaces as well as all super classes.
        /// </summary>
        /// <param name="clazz"></param>
        /// <returns></returns>
        private ArrayList ComputeInterfaceOrder(Type clazz)
        {
            ArrayList classes = new ArrayList();
            Hashtable visited = new Hashtable();
            // list of interfaces declared by the class
            Type[] declaredInterfaces = clazz.GetInterfaces();
            SortBySpecificity(declaredInterfaces);

            // iterate over each interface, adding the interface and all of its super interfaces to the list
            for (int i = declaredInterfaces.Length - 1; i >= 0; --i)
            {
                Type current = declaredInterfaces[i];
                if (false == visited.ContainsKey(current))
                {
                    classes.Add(current);
                    visited.Add(current, current);
                    Type[] superInterfaces = current.GetInterfaces();
                    SortBySpecificity(superInterfaces);
                    for (int j = superInterfaces.Length - 1; j >= 0; --j)
                        if (false == visited.ContainsKey(superInterfaces[j]))
                        {
                            classes.Add(superInterfaces[j]);
                            visited.Add(superInterfaces[j], superInterfaces[j]);
                        }
                }
            }
            return classes;
        }

        /// <summary>
        /// GetInterfaces has no fixed order. Sorted by how many interfaces each extends, an
        /// interface stands after those it extends, so a walk from the end meets the most specific
        /// one first and its factory answers before a base interface's.
        /// </summary>
        private static void SortBySpecificity(Type[] interfaces)
        {
            Array.Sort(interfaces, delegate(Type a, Type b) { return a.GetInterfaces().Length - b.GetInterfaces().Length; });
        }

        /// <summary>
        /// Earlier types and earlier-registered factories take precedence for each adapter type.
        /// </summary>
        private void AddFactoriesFor(ArrayList types, Hashtable table)
        {
            ArrayList
            factoryList;
            foreach (Type type in types)
            {
                factoryList = (ArrayList)factories[type];
                if (factoryList != null)
                {
                    foreach (IAdapterFactory factory in factoryList)
                    {
                        foreach (Type adapterType in factory.GetAdapterList())
                            if (false == table.ContainsKey(adapterType)) // work on insertion order to determine which factory will be used
                                table.Add(adapterType, factory);
                    }
                }
            }
        }

        private void FlushCache()
        {
            lock (this.SyncRoot)
            {
                cache.Clear();
            }
        }

        /// @see IAdapterManager#getAdapter
        public object GetAdapter(object adaptableObject, Type adapterType)
        {
            // Throws if adaptableObject is null, since GetType is called on it.
            IAdapterFactory factory = GetAdapterFactory(adaptableObject.GetType(), adapterType);
            object adapter = null;
            if (factory != null)
                adapter = factory.GetAdapter(adaptableObject, adapterType);
            // Falls back to the object itself when it already is of the requested type.
            if (adapter == null && adapterType.IsInstanceOfType(adaptableObject))
                adapter = adaptableObject;
            return adapter;
        }

        /// @see IAdapterManager#registerAdapters
        public void RegisterAdapters(IAdapterFactory factory, Type adaptableType)
        {
            ArrayList list; // of IAdapterFactory
            lock (this.SyncRoot)
            {
                if (false == factories.ContainsKey(adaptableType))
                    factories.Add(adaptableType, new ArrayList());
                list = (ArrayList)factories[adaptableType];
                list.Add(factory);
            }
            // Runs after the lock is released; the cache is rebuilt on the next lookup.
            FlushCache();
        }

        /// @see IAdapterManager#unregisterAdapters
        public void UnregisterAdapters(IAdapterFactory factory, Type adaptableType)
        {
            ArrayList factoryList;
            lock (this.SyncRoot)
            {
                factoryList = (ArrayList)factories[adaptableType];
                if (factoryList == null)
                    return;
                factoryList.Remove(factory);
            }
            FlushCache();
        }

        public void UnregisterAdapters(IAdapterFactory factory)
        {
            ArrayList factoryList;
            lock (this.SyncRoot)
            {
                foreach (DictionaryEntry de in factories)
                {
                    factoryList = (ArrayList)de.Value;
                    // Removes the factory from every adaptable type it was registered for; empty
                    // lists stay in the table.
                    factoryList.Remove(factory);
                }
            }
            FlushCache();
        }
    }
}
