/*
 * Adapts BPObjects for tree display: children come from VisualObjects, labels from DisplayLabel,
 * and a parent that is the tree's ProcessModelRoot is replaced by the file object from
 * ModelFileManager. Other objects get no children, a null parent and the base label.
 */
using System;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
	public class TreeAdapter : LANRITEC.Core.Runtime.TreeAdapter
	{
		public override bool HasChildren(object adapted) 
		{
			BPObject bp = adapted as BPObject;
			return (bp != null) ? bp.VisualObjects.Count > 0 : false;
		}

		public override object GetParent(object adapted)
		{
			object itsParent = null;
			BPObject bp = adapted as BPObject;
			if (bp != null) 
			{
				itsParent = bp.Parent;
				BPMNTree itsTree = bp.Tree as BPMNTree;
				// Objects directly under the model root report their file as parent, so the root
				// itself is hidden.
				if (itsTree!= null && itsParent == itsTree.ProcessModelRoot) 
				{
					// This is where the redirection happens
					itsParent = ModelFileManager.GetFile(itsTree);                    
				}
			}
			return itsParent;
		}

		public override object[] GetChildren(object adapted)
		{
			BPObject bp = adapted as BPObject;
			if (bp == null) 
				return (object[])EmptyChildren;
			return bp.VisualObjects.ToArray();
		}

		public override String GetLabel(object adapted)
		{
			BPObject bp = adapted as BPObject;
			return (bp != null)  ?  bp.DisplayLabel :  base.GetLabel(adapted);
		}
	}
}
