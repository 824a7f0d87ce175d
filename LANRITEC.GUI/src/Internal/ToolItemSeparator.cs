/*
 * A toolbar separator that also serves as an IToolItemGroup by carrying the id of its contributor.
 * The id is fixed in the constructor and only read back through ContributingId.
 */
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Actions;
using LANRITEC.GUI.Dialogs;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Resources;

namespace LANRITEC.GUI.Internal
{
    public class ToolItemSeparator : SeparatorItem, IToolItemGroup
    {
        public ToolItemSeparator(string contributingId)
        {
            this.contributingId = contributingId;
        }

        #region IToolItemGroup Members

        string contributingId;
        public virtual string ContributingId
        {
            get { return contributingId; }
        }

        #endregion
    }
}
