/*
 * Type filter enumerator whose skip test is the negation of the base's SkipNotType, so it reverses
 * the base's type test. Given only a BPObject parent, it walks that parent with a
 * ProcessChildrenEnumerator.
 */
using System;

using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.GUI.Editors.BPMN.FlatModel;

namespace LANRITEC.GUI.Editors.BPMN.FlatModel
{
    public class NotTypeFilterEnumerator : TypeFilterEnumerator
    {
        public NotTypeFilterEnumerator(BPObject parent, Type filterType) : this(new ProcessChildrenEnumerator(parent), filterType)
        {}

        public NotTypeFilterEnumerator(ChildrenEnumerator child, Type filterType) : base(child, filterType)
        {
            SkipDelegate = SkipType;
        }

        protected bool SkipType(Object current)
        {
            return ! SkipNotType(current);
        }
    } // class NotTypeFilterEnumerator
}
