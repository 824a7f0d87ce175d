/*
 * Filters a BPObject's child enumeration by type: the constructor hands the base FilterEnumerator
 * a skip delegate that returns true for any item that is not an instance of filterType.
 */
using System;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;

namespace LANRITEC.GUI.Editors.BPMN.FlatModel
{
    public class TypeFilterEnumerator : FilterEnumerator
    {
        protected Type filterType;

        public TypeFilterEnumerator(BPObject parent, Type filterType)
            : this(new ProcessChildrenEnumerator(parent), filterType)
        {
        }


        public TypeFilterEnumerator(ChildrenEnumerator child, Type filterType)
            : base(child)
        {
            this.SkipDelegate = new ChildrenEnumeratorSkipDelegate(SkipNotType);

            this.filterType = filterType;
        }

        /// <summary>
        /// Reads filterType on every call, so setting FilterType later changes what is skipped; a
        /// null item is an instance of no type and is skipped.
        /// </summary>
        protected bool SkipNotType(object current)
        {

            return !filterType.IsInstanceOfType(current);
        }



        #region Public Properties
        public virtual Type FilterType
        {
            get
            {
                return filterType;
            }
            set
            {
                filterType = value;
            }
        }
        #endregion
    }

}
