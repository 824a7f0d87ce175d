using System;
using LANRITEC.Core.Resources.ProcessModel;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
    /// <summary>
    /// An interface which defines a BPVisitor with Visited Objects of Generic Type.
    /// </summary>
    public interface BP_Visitor<T>
    {

        /// <summary>
        /// Called once for each visited object. The type parameter lets a single visitor be bound
        /// to one kind of model object.
        /// </summary>
        void Visit(T visited);
    }
}
