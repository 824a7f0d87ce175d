using System;
using System.Collections;

using LANRITEC.GUI;
using LANRITEC.GUI.Viewers;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Runtime.Registry;

namespace LANRITEC.Metrics
{
	/// <summary>
	/// Holds the object property contributors and hands the current
	/// selection to those that apply.
	/// </summary>
	public class ObjectPropertyContributorManager : ObjectPropertyManager
	{
		//Static Reference to this
		private static ObjectPropertyContributorManager instance;
		
		/// <summary>
		/// Access to singleton instance 
		/// </summary>
		public static ObjectPropertyContributorManager Manager
		{
			// Lazily created on first access with no lock, so two threads reading this at once can
			// each build an instance and load the contributors twice.
			get
			{
				if ( instance == null )
					instance = new ObjectPropertyContributorManager();
				return instance;
			}
		}

		/// <summary>
		/// ObjectPropertyManager constructor. Loads the contributors.
		/// </summary>
		public ObjectPropertyContributorManager() : base()
		{
			// Contributors are read once, at construction; later registry changes are not picked
			// up by an existing instance.
			LoadContributors();
		}

		private void LoadContributors ()
		{
			ObjectPropertyContributorReader reader = new ObjectPropertyContributorReader();
			reader.ReadPropertyContributors(this);
		}

		/// <summary>
		/// Contribute an objects rules and parameters
		/// by extracting selected objects.
		/// </summary>
		/// <param name="selection"></param>
		public bool ContributeObjectProperties(IMetricsManager metricsManager, ISelection selection)
		{
			// Make sure we have a valid selection.
			if (selection == null)
				return false;

			// Get all of the selected objects into a stand alone collection.
			ArrayList selectedObjs = null;
			if (selection is IStructuredSelection)
			{
				// A structured selection contributes each of its elements; any other selection is
				// treated as a single selected object itself.
				selectedObjs = ((IStructuredSelection) selection).ToArrayList();
			}
			else
			{
				selectedObjs = new ArrayList(1);
				selectedObjs.Add(selection);
			}

			// Get the classes that all selected objects pass the is-a test with.
			ArrayList commonClasses = GetCommonClasses(selectedObjs);
			if (commonClasses == null || commonClasses.Count == 0)
				return false;
						
			// Combine all of the common classes with wild card classes
			//  into one collection.
			ArrayList allValidContributors = null;
			// With one common type the contributor list from AddContributorsFor is used directly,
			// and may be null, which the check below treats as nothing to contribute.
			if (commonClasses.Count == 1)
			{
				allValidContributors = AddContributorsFor(commonClasses[0] as Type);
			}
			else
			{
				allValidContributors = new ArrayList();
				foreach (Type t in commonClasses)
				{
					ArrayList contributors = AddContributorsFor(t);
					if (contributors != null)
						allValidContributors.AddRange(contributors);
				}
			}
			if (allValidContributors == null || allValidContributors.Count == 0)
				return false;

			// Hold a successful contribution should be made.
			bool successfulContribution = false;
			
			// Create a collection of override ids from the filtered contributions.
			ArrayList overrideIds = new ArrayList(4);
			// Metrics and override ids are gathered from every applicable contributor first, so
			// the second pass can skip any property another contributor overrides.
			foreach (IObjectPropertyContributor contributor in allValidContributors)
			{
				if (!IsApplicableTo(selectedObjs, contributor))
					continue;
				if (contributor.ContributeObjectMetrics(metricsManager, selection))
					successfulContribution = true;
				// Overrides are collected even when ContributeObjectMetrics returns false.
				contributor.ContributeObjectPropertyIdOverrides(overrideIds);
			}

			// Call each contributor with the IsApplicable() == true
			// and the override collection.
			foreach (IObjectPropertyContributor contributor in allValidContributors)
			{
				if (!IsApplicableTo(selectedObjs, contributor))
					continue;	
				if (contributor.ContributeObjectProperties(metricsManager, selection, overrideIds))
					successfulContribution = true;
			}
			return successfulContribution;
		}

		/// <summary>
		/// Returns the first entry of class1's order that also appears in class2's, so the result
		/// depends on ComputeClassOrder listing nearer ancestors first.
		/// </summary>
		private Type GetCommonClass(Type class1, Type class2)
		{
			ArrayList class1Inheritence = ComputeClassOrder(class1);
			ArrayList class2Inheritence = ComputeClassOrder(class2);
			
			// Check for a common class in each tree.
			foreach (Type class1Base in class1Inheritence)
			{
				foreach (Type class2Base in class2Inheritence)
				{
					if (class1Base.Equals(class2Base))
						return class1Base;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Shared code of GetCommonClass
		/// </summary>
		private Type GetCommonClass(ArrayList objects)
		{
			if (objects == null || objects.Count == 0)
				return null;
			
			// The first object's type seeds the search; each differing type narrows it to a shared
			// ancestor, and null means no shared ancestor.
			Type baseClass = objects[0].GetType();
			if (objects.Count == 1)
				return baseClass;
			
			// Find the lowest common class between all objects.
			foreach (object obj in objects)
			{
				Type nextClass = obj.GetType();
				if (nextClass.Equals(baseClass))
					continue;
				
				// Get the common ancestor.
				baseClass = GetCommonClass(baseClass, nextClass);
				
				// No common ancestor for all.
				if (baseClass == null)
					return null;
			}
			
			return baseClass;
		}
		
		private ArrayList GetCommonClasses(ArrayList objects)
		{
			
			if (objects == null || objects.Count == 0)
				return null;
			
			// Get the base classes for each object and find the
			// lowest common information between all classes.
			if (objects.Count == 1)
			{
				ArrayList results = new ArrayList(1);
				results.Add(objects[0].GetType());
				return results;
			}
			
			// Candidate classes and interfaces come from the first object; entries are nulled
			// rather than removed so indexes stay fixed while the list is scanned.
			ArrayList classList = GetClasses(objects[0].GetType());
			ArrayList interList = GetInterfaces(objects[0].GetType());
			
			bool commonClassesAreEmpty = (classList.Count == 0);
			bool commonInterfacesAreEmpty = (interList.Count == 0);
			
			foreach (object obj in objects)
			{
				ArrayList objClassList = GetClasses(obj.GetType());
				if (!commonClassesAreEmpty)
				{
					// The flag is reset and set back only if a non-null entry survives the scan,
					// so it ends true once every candidate has been nulled.
					commonClassesAreEmpty = true;
					
					// Abort if the object to check has no classes.
					if (objClassList.Count == 0)
					{
						// An object with no classes leaves nothing in common, so the whole list is
						// cleared.
						classList.Clear();
					}
					else
					{
						// Clear out any classes not contained by the common.
						for (int i=0; i < classList.Count; ++i)
						{
							if (classList[i] != null)
							{
								commonClassesAreEmpty = false;
								if (!objClassList.Contains(classList[i]))
								{
									classList[i] = null;
								}
							}
						}
					}
				}
						
				// Check and process interfaces
				if (!commonInterfacesAreEmpty)
				{
					// Get the list of interfaces for this class
					ArrayList objInterList = GetInterfaces(obj.GetType());
					
					// Assume we are emptied of inheritence information.
					commonInterfacesAreEmpty = true;
				
					// Abort if the object to check has no interfaces.
					if (objInterList.Count == 0)
					{
						interList.Clear();
					}
					else
					{
						// Clear out any interfaces not contained by the common.
						for (int i=0; i < interList.Count; ++i)
						{
							if (interList[i] != null)
							{
								commonInterfacesAreEmpty = false;
								if (!objInterList.Contains(interList[i]))
								{
									interList[i] = null;
								}
							}
						}
					}
				}
				
				// Check for no intersection between. End the search.
				if (commonClassesAreEmpty && commonInterfacesAreEmpty)
				{
					// Neither classes nor interfaces remain shared, so there is no common type at
					// all.
					return null;
				}
			}
					
			// Build the return array as the sum of the list and interfaces.
			ArrayList returnArray = new ArrayList(4);
			ArrayList classSubset = new ArrayList(4);
			
			// Add the first class list entity in the hierarchy.
			if (!commonClassesAreEmpty)
			{
				foreach (Type thisClassSubset in classList)
				{
					if (thisClassSubset != null)
					{
						classSubset.Add(thisClassSubset);
					}
				}
				// Only the first surviving class is returned, which relies on GetClasses listing
				// the most derived class first.
				if (classSubset.Count != 0)
					returnArray.Add(classSubset[0]);
			}
			
			// Process the interfaces list.
			if (!commonInterfacesAreEmpty)
			{
				// Get a list of class hierarchy interfaces to ensure uniqueness.
				ArrayList classHierarchyInterfaces = new ArrayList();
				// This list holds the interfaces of the common class itself.
				if (classSubset.Count != 0)
					classHierarchyInterfaces = GetInterfaces((Type) classSubset[0]);
				
				// Add all the interfaces that intersect and are not part of a class hierarchy.
				foreach (Type thisIfaceSubset in interList)
				{
					// Interfaces in this list are left out of the result; all other shared
					// interfaces are added after the class.
					if (thisIfaceSubset != null && !classHierarchyInterfaces.Contains(thisIfaceSubset))
						returnArray.Add(thisIfaceSubset);
				}
			}
			return returnArray;
		}
	}
}
