/*
 * Navigator adapter for business-process objects in an organisation structure; it reroutes parent
 * lookups so that the organisation root's direct children point to the file itself.
 */
using LANRITEC.Core.OrgStructure;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Runtime;
using LANRITEC.GUI.Views.Navigator.BPMN;

namespace LANRITEC.GUI.OrgStructure
{
    public class OrgStructureWorkbenchAdapter : BPObjectWorkbenchAdapter
    {
        public OrgStructureWorkbenchAdapter(IDelayedTreeAdapter treeAdapter) : base(treeAdapter)
        { }

        public override object GetParent(object adapted)
        {
            object parent = null;
            BPObject bpObj = adapted as BPObject;
            if (bpObj != null)
            {
                parent = bpObj.Parent;
                BPMNTree tree = bpObj.Tree as BPMNTree;
                // For example, a department directly under the root reports the file as its
                // parent, while deeper objects keep their real parent. Input that is not a
                // BPObject gets null.
                if (tree != null && parent == tree.OrganizationRoot)
                    parent = OrgStructureFileManager.GetFile(tree);
            }
            return parent;
        }
    }
}
