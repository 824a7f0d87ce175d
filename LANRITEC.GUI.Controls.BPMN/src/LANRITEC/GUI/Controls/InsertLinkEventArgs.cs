/*
 * Records a link request, with its link type, subtype and the ids of its source and target. The
 * constructor fixes all four, and read-only virtual properties expose them.
 */
using System;

namespace LANRITEC.GUI.Controls
{
    public class InsertLinkEventArgs : EventArgs
    {
        private int linkType;
        private int linkSubType;
        private int sourceId;
        private int targetId;

        public InsertLinkEventArgs(int linkType, int linkSubType, int sourceId, int targetId)
        {
            this.linkType = linkType;
            this.linkSubType = linkSubType;
            this.sourceId = sourceId;
            this.targetId = targetId;
        }

        public virtual int LinkType => linkType;

        public virtual int LinkSubType => linkSubType;

        public virtual int SourceId => sourceId;

        public virtual int TargetId => targetId;
    }
}
