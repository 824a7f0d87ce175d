/*
 * Registers property contributors under type names and finds the ones that apply to an object from
 * its runtime type. A lookup builds an order made of the type itself, each base type up to Object,
 * and then all its interfaces. It gathers the contributor lists stored under each type's FullName
 * in that order. RegisterType fills a separate table keyed by type id, which the lookups here
 * never read.
 */
using System;
using System.Collections;

using LANRITEC.GUI.Viewers;

namespace LANRITEC.Metrics
{
  public class ObjectPropertyManager
  {
    /// <summary>
    /// Maps a full type name to the ArrayList of contributors registered for it.
    /// </summary>
    protected Hashtable contributors;
    /// <summary>
    /// Maps a type id to one contributor; registering an id again replaces the earlier one.
    /// </summary>
    protected Hashtable types;
    protected Hashtable objectLookup;
    
    public ObjectPropertyManager()
    {
      this.contributors = new Hashtable(); 
      this.types = new Hashtable();
      this.objectLookup = null;
    }

    /**
     * Collect contributors for a list of classes.
     */
    private void AddContributorsFor(ArrayList types, ArrayList result) 
    {
      foreach (Type type in types)
      {
        // Keys must equal Type.FullName, so a contributor registered under a short name is never
        // found.
        ArrayList contributorByType = (ArrayList)this.contributors[type.FullName];
        if(contributorByType!=null)
          result.AddRange(contributorByType);
      }
    }

    /**
     * A generator to enumerate all classes for the receiverClass, going up 
     * its hierarchy chain. The first element in the list is the original class.
     */
    protected ArrayList GetClasses(Type extensibleClass)
    {
      ArrayList result = new ArrayList();
      for (Type clasS = extensibleClass; clasS != null; clasS = clasS.BaseType) {
        result.Add(clasS);
      }

      return result;
    }
    protected ArrayList GetInterfaces(Type extensibleClass)
    {
      ArrayList result = new ArrayList();
      if(extensibleClass!=null)
        result.AddRange(extensibleClass.GetInterfaces());

      return result;
    }

    /// <summary>
    /// Example: for class D deriving from B and implementing I, the order is D, B, Object, I;
    /// interfaces inherited through B are included, because GetInterfaces returns them too.
    /// </summary>
    protected ArrayList ComputeClassOrder(Type extensibleClass)
    {
      ArrayList classes = new ArrayList();

      Type clasS = extensibleClass;
      while (clasS!=null)
      {
        classes.Add(clasS);
        clasS = clasS.BaseType;
      }

      if(extensibleClass!=null)
        classes.AddRange(extensibleClass.GetInterfaces());

      return classes;
    }

    private ICollection Contributors
    {
      get
      {
        // Each value is a per-type list, so the read-only snapshot holds lists rather than single
        // contributors.
        return ArrayList.ReadOnly(new ArrayList(this.contributors.Values));
      }
    }

    // ------------------------ New methods -----------------
    protected ArrayList AddContributorsFor(Type objectClass)
    {
      ArrayList orderList = ComputeClassOrder(objectClass);
      ArrayList result = new ArrayList();
      // A contributor registered under both a class and an interface of the object appears twice
      // in the result.
      AddContributorsFor(orderList, result);

      return result;
    }


    protected ArrayList GetContributors(object obj) 
    {
      // obj must not be null, since GetType on null throws.
      Type t = obj.GetType();
      return AddContributorsFor(t);
    }

    public bool HasContributorsFor(object obj)
    {
      ArrayList contribs = GetContributors(obj);

      return contribs.Count>0;
    }

    /// <summary>
    /// True only when every selected object accepts the contributor; an empty selection gives true.
    /// </summary>
    public bool IsApplicableTo(IStructuredSelection selection, IObjectPropertyContributor contributor)
    {
      IEnumerator objIt = selection.Enumerator;
      while(objIt.MoveNext())
      {
        if(!contributor.IsApplicableTo(objIt.Current))
          return false;

      }

      return true;
    }
    /// <summary>
    /// Applies the same all-must-accept rule to a list, again giving true when it is empty.
    /// </summary>
    public bool IsApplicableTo(ArrayList list, IObjectPropertyContributor contributor)
    {
      IEnumerator objIt = list.GetEnumerator();
      while(objIt.MoveNext())
      {
        if(!contributor.IsApplicableTo(objIt.Current))
          return false;

      }

      return true;
    }

    public void RegisterType(IObjectPropertyContributor contributor, String typeId) 
    {
        if (this.types == null) {
            this.types = new Hashtable();
        }
        this.types[typeId] = contributor;
    }

    public void RegisterContributor(IObjectPropertyContributor contributor, String targetType)
    {
      ArrayList contribList = (ArrayList)this.contributors[targetType];
      if(contribList==null)
      {
        contribList = new ArrayList();
        this.contributors[targetType] = contribList;
      }
      // Duplicates are not checked, so registering the same contributor twice makes it appear
      // twice in lookups.
      contribList.Add(contributor);
    }

  }
}
