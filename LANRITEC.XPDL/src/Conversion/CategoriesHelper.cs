/*
 * Writes the category sets of a process object into an XPDL package, and attaches the categories
 * of an activity to its XPDL activity. CategorySetsToXPDL and InitializeCategories both refill the
 * shared static categoryHash, which maps each set name to its index. AddCategories writes only
 * those categories whose set name is in that hash, so one of those two methods has to run first.
 * CategoriesOf loads the categories plugin on its first call; if the plugin stays unset, it raises
 * a static flag that makes every later call return at once.
 */
using System;
using LANRITEC.Core.Categories;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using static LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations;
using LANRITEC.GUI.Editors;
using LANRITEC.Core.Runtime.Registry;
using static LANRITEC.Core.Runtime.Platform;
using LANRITEC.GUI;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Runtime;

namespace LANRITEC.XPDL.Conversion
{
	/// <summary>
	/// Summary description for CategoriesHelper.
	/// </summary>
	public class CategoriesHelper
	{
		
		public CategoriesHelper()
		{
		}

		
		/// <summary>
		/// Adds one extended attribute per set, named with the fixed set type name and valued with
		/// the set name. It holds one Category element per category, with Name and Id, plus
		/// backgroundColor, labelSuffix and labelPrefix only when the category has them. A set with
		/// no categories writes nothing.
		/// </summary>
		protected static void DumpSet(XPDL.WfMC.Liquid.xpdl.Package package, CategorySet categoryset)
		{
			if (categoryset.Categories.Length < 1) return;
			// Creates the container on first use, so later sets append to the same list.
			if (package.ExtendedAttributes == null)
				package.ExtendedAttributes = new XPDL.WfMC.Liquid.xpdl.ExtendedAttributes();
            XPDL.WfMC.Liquid.xpdl.ExtendedAttribute ea = package.ExtendedAttributes.ExtendedAttribute.Add();
			ea.Name = "LANRITEC.Core.Categories.CategorySet";
			ea.Value = categoryset.Name;
			foreach (Category categ in categoryset.Categories)
			{
				LiquidTechnologies.LtXmlLib5.Element e = new LiquidTechnologies.LtXmlLib5.Element("");
				e.Name = "Category";
				LiquidTechnologies.LtXmlLib5.Attribute a = e.Attributes.Add("Name");
				a.Value = categ.Name;
				a = e.Attributes.Add("Id");
				a.Value = categ.Id;
				if (categ.AttributeIsPresent("backgroundColor"))
				{
					a = e.Attributes.Add("backgroundColor");
					a.Value = categ.GetAttributeValue("backgroundColor").ToString();
				}
				if (categ.AttributeIsPresent("labelSuffix"))
				{
					a = e.Attributes.Add("labelSuffix");
					a.Value = categ.GetAttributeValue("labelSuffix").ToString();
				}
				if (categ.AttributeIsPresent("labelPrefix"))
				{
					a = e.Attributes.Add("labelPrefix");
					a.Value = categ.GetAttributeValue("labelPrefix").ToString();
				}
				ea.AnyElement.Add(e);
			}
		}
		
		/// <summary>
		/// Does nothing when o has no manager or the manager has no sets. Otherwise it rebuilds the
		/// hash and writes every set to the package in order.
		/// </summary>
		public static void CategorySetsToXPDL(XPDL.WfMC.Liquid.xpdl.Package package, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject o)
		{
			CategoriesManager mngt = LANRITEC.Core.Categories.CategoriesManager.GetManager(o);
			if (mngt !=null)
			{
				CategorySet[] sets = mngt.CategorySets;
				if (sets.Length>0)
				{
					// Resets the hash of set names and refills it with each set written below,
					// mapping every set name to its position.
					if (categoryHash == null) categoryHash = new System.Collections.Hashtable();  else 	categoryHash.Clear();
					for (int n=0;n<sets.Length;n++)
					{
						// For sets named A and B the hash becomes {A:0, B:1}. A repeated name
						// keeps the later index, while DumpSet still writes both sets.
						categoryHash[sets[n].Name] = n;
						DumpSet(package, sets[n]);
						// categCount adds one per set and keeps adding up across calls.
						categCount++;
					}
				}
			}
		}

		/// <summary>
		/// Stores the categories plugin from the registry and fills the hash with set names as
		/// CategorySetsToXPDL does, but writes nothing. It returns the number of sets counted. The
		/// result is 0 when the descriptor is missing, there is no manager or there are no sets.
		/// </summary>
		public static int InitializeCategories(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject o)
		{
			if (categoryHash != null) categoryHash.Clear();
			IPluginDescriptor pd = PluginRegistry.GetPluginDescriptor("LANRITEC.Core.Categories");
			int catCount=0;
			if (pd!=null)
			{
				try
				{
					categoriesPlugin = pd.Plugin;
					CategoriesManager mngt = LANRITEC.Core.Categories.CategoriesManager.GetManager(o);
					if (mngt !=null)
					{
						CategorySet[] sets = mngt.CategorySets;
						if (sets.Length>0)
						{
							if (categoryHash == null) categoryHash = new System.Collections.Hashtable();  else 	categoryHash.Clear();
							for (int n=0;n<sets.Length;n++)
							{
								// Post-increment gives the first set index 0, and catCount ends
								// equal to sets.Length.
								categoryHash[sets[n].Name] =  catCount++;
								categCount++;
							}
						}
					}
				}
				catch(Exception e)
				{
					string s = e.Message;
				}
			}
			return catCount;
			
		}


		
		/// <summary>
		/// For each category of entity whose set name is in the hash, writes an object_ whose id is
		/// the activity id, a dot and the set id. For example, activity "A1" and set "S2" give
		/// "A1.S2". The object_ also holds the category's id and name.
		/// </summary>
		protected static void AddCategories(object entity, object SelectedObject , XPDL.WfMC.Liquid.xpdl.Activity act)
		{
			// If no hash was ever created, nothing is written.
			if (categoryHash != null)
			{
				CategoriesManager mngt = LANRITEC.Core.Categories.CategoriesManager.GetManager(SelectedObject);
				if (mngt == null) return;
				Category[] categ = mngt.GetCategories(entity);
				if (categ.Length>0)
				{
					for (int n=0;n<categ.Length ;n++)
					{

						if (categoryHash.ContainsKey(categ[n].CategorySet.Name))
						{
							act.object_ = new XPDL.WfMC.Liquid.xpdl.object_();
							act.object_.Id = act.Id + "." + categ[n].CategorySet.Id;
							act.object_.Name = categ[n].CategorySet.Name;
							act.object_.Object_Group = new XPDL.WfMC.Liquid.xpdl.Object_Group();
							act.object_.Object_Group.Categories = new XPDL.WfMC.Liquid.xpdl.Categories();
							XPDL.WfMC.Liquid.xpdl.Category c = act.object_.Object_Group.Categories.Category.Add();
							c.Id = categ[n].Id;
							c.Name = categ[n].Name;
						}
					}
				}
			}
		}
 
		

		/// <summary>
		/// Maps set name to index. It is shared by all callers and stays null until the first fill.
		/// </summary>
		protected static System.Collections.Hashtable categoryHash = null ;
		protected static int categCount = 0 ;
		/// <summary>
		/// Set by InitializeCategories. Once non-null, CategoriesOf skips initialization.
		/// </summary>
		private static Plugin categoriesPlugin = null;

		/// <summary>
		/// Once true, CategoriesOf returns at once on every later call.
		/// </summary>
		private static bool  IgnoreCategories = false;

        public static void CategoriesOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base o, XPDL.WfMC.Liquid.xpdl.Activity act)
        {
            if (IgnoreCategories) return;
            if (categoriesPlugin == null)
            {
                // The hash is built from the manager for o, while AddCategories looks up the
                // manager for o's parent diagram.
                InitializeCategories(o);
                if (categoriesPlugin == null)
                {
                    IgnoreCategories = true;
                    return;
                }
            }
            // o must be a BPD_Object, or this cast throws.
            AddCategories(o, ((LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Object)o).ParentDiagram, act);
        }
	}
}
