using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections {
    /// <summary>
    /// Extends the gateway collection contract with list editing of BPD_Gateway items, with the
    /// non-generic IList member set typed to gateways.
    /// </summary>
    public interface IBPD_GatewayList : IBPD_GatewayCollection {
        
        /// <summary>
        /// Let a caller check whether the list accepts Add, Insert or Remove, as IList's flags of
        /// the same names do.
        /// </summary>
        bool IsFixedSize {
            get;
        }
        
        bool IsReadOnly {
            get;
        }
        
        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gateway this[int index] {
            get;
            set;
        }
        
        int Add(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gateway value);
        
        void Clear();
        
        bool Contains(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gateway value);
        
        /// <summary>
        /// Gives a position where Contains gives only yes or no; IList reports -1 when absent.
        /// </summary>
        int IndexOf(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gateway value);
        
        void Insert(int index, LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gateway value);
        
        void Remove(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_Gateway value);
        
        void RemoveAt(int index);
    }
}
