/*
 * Enumerates a BPObject's children through ChildrenEnumerator. The installed skip test returns
 * true for items that are not BPObjects and for objects whose Parent differs from this
 * enumerator's Parent, so only direct children pass.
 */
using System;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;

namespace LANRITEC.GUI.Editors.BPMN.FlatModel
{
    public class DirectChildrenEnumerator : ChildrenEnumerator
    {
        public DirectChildrenEnumerator(BPObject parent) : base(parent)
        {
            skipDelegate = ChildrenEnumeratorSkipMethod; 
        }
    
        public bool ChildrenEnumeratorSkipMethod(Object current)
        {
            if (!(current is BPObject))
                return true;

            return ((BPObject)current).Parent != Parent; 
        }
    } // class DirectChildrenEnumerator
}
