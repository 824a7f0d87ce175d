/*
 * Fills a popup menu with actions from contributors that are registered against the types of the
 * selected objects. ContributeObjectActions turns the selection into a list, finds the types that
 * every selected object shares, and gathers the contributors for those types and their ancestors.
 * It then makes two passes over the contributors that accept every selected object: the first adds
 * menus and collects action-ID overrides, and the second adds actions using the full override
 * list. Manager creates one shared instance on first access, and each construction loads
 * contributors through the registry reader.
 */
using System;
using System.Collections;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Internal.Registry;

namespace LANRITEC.GUI.Internal
{
	public class ObjectActionContributorManager :	ObjectContributorManager
	{
		private static ObjectActionContributorManager instance;

		/// <summary>
		/// Creates the instance on first access. The public constructor still allows other
		/// instances, each of which loads its own contributors.
		/// </summary>
		public static ObjectActionContributorManager Manager
		{
			get
			{
				if(instance == null)
					instance = new ObjectActionContributorManager();
				return instance;
			}
		}
		
		public ObjectActionContributorManager()
		{
			LoadContributors();
		}
        
        private void LoadContributors()
        {
			ObjectActionContributorReader reader = new ObjectActionContributorReader();
			reader.ReadPopupContributors(this);			
        }
		
		public bool ContributeObjectActions(IWorkbenchPart part, IMenuManager popupMenu,	ISelection selection)
		{
			if (selection == null) 
				return false;

			ArrayList selectedObjects = null;

			if (selection is IStructuredSelection) 
			{   		
				// A structured selection supplies its elements; any other selection is treated as
				// a single selected object.
				selectedObjects = ((IStructuredSelection)selection).ToArrayList();
			} 
			else 
			{
				selectedObjects = new ArrayList(1);
				selectedObjects.Add(selection);
			}

			ArrayList commonClasses = GetCommonClasses(selectedObjects);
       
			// If the selection shares no type, no menu items are added.
			if(commonClasses == null || commonClasses.Count == 0)
				return false;

			ArrayList contributors = null;
			
			if(commonClasses.Count == 1) 
			{
				contributors = AddContributorsFor(commonClasses[0] as Type);
			} 
			else 
			{
				// With several common types, each type's contributors are appended in turn, so a
				// contributor found through more than one of those types appears once per type.
				contributors = new ArrayList();
				foreach(Type currentClass in commonClasses)
				{
					ArrayList classContributors = AddContributorsFor(currentClass);
					if(classContributors != null)
						contributors.AddRange(classContributors);
				}
			}

			if(contributors == null || contributors.Count == 0)
				return false;
			
			bool addedAny = false;

			// Overrides from every applicable contributor are collected before any action is
			// contributed, so the second pass sees the complete list.
			ArrayList actionOverrides = new ArrayList(4);

			foreach(object obj in contributors)

			{
				IObjectActionContributor contributor = (IObjectActionContributor)obj;
				// A contributor takes part only if it accepts every selected object.
				if(!this.IsApplicableTo(selectedObjects, contributor))
					continue;
				if(contributor.ContributeObjectMenus(popupMenu, selection)) 
					addedAny = true;	
				contributor.ContributeObjectActionIdOverrides(actionOverrides);
			}

			foreach(object obj in contributors)

			{
				IObjectActionContributor contributor = (IObjectActionContributor)obj;
				if(!this.IsApplicableTo(selectedObjects,contributor))
					continue;
				if(contributor.ContributeObjectActions(part, popupMenu, selection, actionOverrides))
					addedAny = true;
			}
		
			return addedAny;
		}

		private Type GetCommonClass(Type class1, Type class2) 
		{         
			ArrayList list1 = ComputeClassOrder(class1);
			ArrayList list2 = ComputeClassOrder(class2);

			foreach(Type currentType in list1)
			{
				foreach(Type contributor in list2)
				{
                    if (currentType.Equals(contributor))
						return currentType;
				}
			}
			return null;
		}
		
		private Type GetCommonClass(ArrayList objects) 
		{
            if (objects == null || objects.Count == 0) 
			{
                return null;
            }
			Type firstClass = objects[0].GetType();
			if(objects.Count == 1)
				return firstClass;

             		
			foreach(object selectedObject in objects)
			{
				Type currentClass = selectedObject.GetType();

                if (currentClass.Equals(firstClass))
					continue;

				firstClass = GetCommonClass(firstClass, currentClass);
				
				if(firstClass == null)
					return null;
			}
			return firstClass;
		}
		private ArrayList GetCommonClasses(ArrayList objects)
		{
			if (objects == null || objects.Count == 0) 
			{
				return null;
			}
			object firstSelection = objects[0];

			ArrayList commonClasses;
			// A single object yields just its runtime type.
			if(objects.Count == 1) 
			{
				commonClasses = new ArrayList(1);
				commonClasses.Add(objects[0].GetType());
				return commonClasses;
			}

			// Candidates start as the first object's class chain, most derived first, plus all its
			// interfaces. Each object then sets to null the candidates it lacks.
			ArrayList classArray = GetClasses(objects[0].GetType());
			ArrayList interfaceArray = GetInterfaces(objects[0].GetType());
			bool noClasses = (classArray.Count == 0);
			bool noInterfaces = (interfaceArray.Count == 0);

			foreach(object o in objects)
			{
				commonClasses = GetClasses(o.GetType());
				// The flag becomes false only if some candidate was still non-null before this
				// object filtered the array.
				if(!noClasses)
				{
					noClasses = true;
					if(commonClasses.Count == 0)
						classArray.Clear();
					else 
					{
						for(int i = 0; i < classArray.Count; i++) 
						{
							if(classArray[i] != null) 
							{
								noClasses= false;
								if(!commonClasses.Contains(classArray[i])) 
								{
									classArray[i] = null;
								}
							}
						}
					}
				}
				if(!noInterfaces)
				{
					commonClasses = GetInterfaces(o.GetType());
					noInterfaces = true;
					if(commonClasses.Count == 0)
						interfaceArray.Clear();
					else 
					{
						for(int i = 0; i < interfaceArray.Count; i++) 
						{
							if(interfaceArray[i] != null) 
							{
								noInterfaces= false;
								if(!commonClasses.Contains(interfaceArray[i])) 
								{
									interfaceArray[i] = null;
								}
							}
						}
					}
				}
				if(noInterfaces && noClasses) 
				{
					return null;
				}
			}
			// The result is the first surviving class in chain order, which is the most derived
			// shared class, followed by the shared interfaces that class does not already
			// implement. For example, take Derived1 : Base and Derived2 : Base, where Base
			// implements IFoo and Derived1 also implements IBar. The classes reduce to Base and
			// Object and the interfaces to IFoo, which Base already has, so the result is [Base].
			ArrayList commonOrder = new ArrayList(4);
			ArrayList classResult = new ArrayList(4);
			if(!noClasses)
			{
				foreach(Type classObject in classArray)
				{
					if(classObject != null)
						classResult.Add(classObject);
				}
				if(classResult.Count != 0)
					commonOrder.Add(classResult[0]);
			}
			if(!noInterfaces) 
			{
				ArrayList firstClassInterfaces = new ArrayList();
				if(classResult.Count != 0)
					firstClassInterfaces = GetInterfaces((Type)classResult[0]);
				foreach(Type interfaceObject in interfaceArray)
				{
					if(interfaceObject != null && !firstClassInterfaces.Contains(interfaceObject)) 
					{
						commonOrder.Add(interfaceObject);
					}
				}
			}
			return commonOrder;
		}
	}
}
