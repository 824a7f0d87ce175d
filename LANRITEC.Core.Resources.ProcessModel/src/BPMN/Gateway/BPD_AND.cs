/*
 * Gateway whose kind is fixed to AND: it overrides OnGetGatewayKind so that the base GateKind
 * property reports AND whatever value was stored. It otherwise reuses BPD_Gateway's gate handling
 * and adds its own icon, ID prefix and numbered default name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Collections;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway
{
    [Serializable]
    public class BPD_AND : BPD_Gateway, IANDGatewayObjectAttr
    {
        /// <summary>
        /// Static, so it is shared by all AND gateways; each DefaultName call takes the next
        /// number, so names run 1, 2, 3 across instances.
        /// </summary>
        static int fNextSequenceNumber = 1;

        /// <summary>BPD_AND constructor</summary>
        public BPD_AND(BPTree itsTree, string itsID)
        {
            XBPD_AND();
            ID = itsID;
            Tree = itsTree;
        }

        void XBPD_AND()
        {
        }

        public override string UniqueID()
        {
            // Prefixes the base unique ID with "an".
            return "an" + base.UniqueID();
        }

        public override bool IsMoveable()
        {
            return false;
        }

        public override bool IsCopyable()
        {
            return false;
        }

        public override bool OnCheckIsDropDestination(BPObject theObject)
        {
            return false;
        }

        public override bool Move(BPObject FromParentObject, BPObject ToParentObject)
        {
            return base.Move(FromParentObject, ToParentObject);
        }

        public override void Accept(BP_BaseVisitor visitor) { Accept(this, visitor); }

        //GEARS::REGION Properties
        [XmlIgnoreAttribute, Category("IANDGatewayObjectAttr"), Description("Gate collection")]
        new public BPD_GateCollection Gates
        {
            get
            {
                return base.Gates;
            }
        }
        //GEARS::ENDREGION 


        public override BPTree.TreeIconIndex IconIndex()
        {
            return BPTree.TreeIconIndex.GatewayAND;
        }
        public override string DefaultName()
        {
            string csTypeName = LANRITEC.Core.Resources.ProcessModel.ProcessModelPlugin.Plugin.GetResourceString("DefaultNames.BPD_AND");
            return (csTypeName + " " + fNextSequenceNumber++);
        }

        public virtual void Copy(BPD_AND x, BPD_AND y)
        {
            base.Copy(x, y);
        }

        public override void OnDeSerialize(BPTree theModel)
        {
        }

        protected override Color getRenderColor()
        {
            return Color.Black;
        }

        protected override string getRenderName()
        {
            return base.getRenderName();
        }


        public override object OnOpenRequest()
        {
            return null;
        }

        /// <summary>
        /// Fixed result; because GateKind reads through this method, setting GateKind on an AND
        /// gateway never changes what it reports.
        /// </summary>
        protected override GatewayKind OnGetGatewayKind()
        {
            return GatewayKind.AND;
        }

        public BPD_AND() {
            XBPD_AND();
        }
    }
}
