/*
 * Converts a BPMN diagram model into an XPDL 2.0 package and can write that package to an XML
 * file. Assigning a non-null Diagram creates a fresh Package and runs Convert at once, so the
 * diagram constructor yields a converted package. Convert fills the package header, then calls the
 * Enumerate methods in a fixed order for participants, pools with lanes, message flows, processes
 * with their activities, associations and artifacts. A shared DoneThis registry, cleared at the
 * start of each conversion, records objects already emitted so none is written twice. Helper
 * classes do most per-element mapping, while this class handles the collections and their
 * filtering by parent diagram.
 */
using System;
using System.Collections;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Categories;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using Association      = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_Association;
using xpdl             = LANRITEC.XPDL.WfMC.Liquid.xpdl;
using XPDL2            = LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using LiquidTechnologies.LtXmlLib5;
using LANRITEC.Metrics;

namespace LANRITEC.XPDL.Conversion
{
    /// <summary>
    /// Holds one source diagram, the XPDL package built from it, and the path it was last written
    /// to.
    /// </summary>
    public class FromBPMN
    {
        /// <summary>
        /// Leaves Diagram and Package null, so no conversion runs until Diagram is assigned.
        /// </summary>
        public FromBPMN()
        {
            _URI      = "";
            _Diagram  = null;
            _Package  = null;
        }

        /// <summary>
        /// Goes through the Diagram setter, so the whole conversion runs inside this constructor.
        /// </summary>
        public FromBPMN(BPD_Diagram diagram)
        {
            Diagram = diagram;
        }

        /// <summary>
        /// Depends on Diagram and Package both being set, which the Diagram setter arranges. It
        /// returns the same Info status whenever it reaches the end, so failures inside show up as
        /// exceptions, not through the status.
        /// </summary>
        public IStatus Convert()
        {
            Preferences.Load();
            // Clearing the registry and metrics first keeps a rerun from skipping objects that an
            // earlier conversion already marked as done.
            DoneThis.Clear();
            MetricsHelper.Reset();

            Package.Name                               = Diagram.Name;
            Package.Id                                 = IDHelper.Id(Diagram);
            Package.PackageHeader.Description          = new xpdl.Description();
            Package.PackageHeader.Description.Text     = Diagram.Description;
            Package.PackageHeader.Created.Text         = Diagram.CreationDate.ToLongDateString();
            Package.PackageHeader.Vendor.Text          = "Example Vendor Co. Ltd.";
            Package.PackageHeader.XPDLVersion.Text     = "2.0";

            // Documentation is written only when it is non-empty, so an empty string and null both
            // leave the element out.
            if ((Diagram.Documentation != null) &&
                (Diagram.Documentation.Length > 0))
            {
                Package.PackageHeader.Documentation    = new xpdl.Documentation();
                Package.PackageHeader.Documentation.Text=  Diagram.Documentation;
            }

            // The script type is built by prefixing the language name; for example, an
            // ExpressionLanguage of "javascript" gives "text/javascript".
            if ((Diagram.ExpressionLanguage != null) &&
                (Diagram.ExpressionLanguage.Length > 0))
            {
                Package.Script                         = new xpdl.Script();
                Package.Script.Type                    = "text/" + Diagram.ExpressionLanguage;
            }

            Package.RedefinableHeader                  = new xpdl.RedefinableHeader();
            Package.RedefinableHeader.Author           = new xpdl.Author();
            Package.RedefinableHeader.Author.Text      = Diagram.Author;
            Package.RedefinableHeader.Codepage         = new xpdl.Codepage();
            Package.RedefinableHeader.Codepage.Text    = "";
            Package.RedefinableHeader.Countrykey       = new xpdl.Countrykey();
            Package.RedefinableHeader.Countrykey.Text  = Diagram.Language;
            Package.RedefinableHeader.Version          = new xpdl.Version();
            Package.RedefinableHeader.Version.Text     = Diagram.Version;

            Package.ExtendedAttributes                 = new xpdl.ExtendedAttributes();

            // Three extended attributes follow: the plugin that created the file, the resources
            // plugin version, and the URI of the source process model.
            xpdl.ExtendedAttribute EA  = Package.ExtendedAttributes.ExtendedAttribute.Add();
            EA.Name         = "Creator";
            EA.Value        = "LANRITEC.XPDL.Plugin Vers: " +
                                       XPDLPlugin.Plugin.Descriptor.Version;

            EA              = Package.ExtendedAttributes.ExtendedAttribute.Add();
            EA.Name         = "LANRITEC.Core.Resources.ProcessModel.BPObjects";
            EA.Value        = "Vers: " + Core.Resources.ResourcesPlugin.Plugin.Descriptor.Version;
            EA              = Package.ExtendedAttributes.ExtendedAttribute.Add();
            EA.Name         = "ModelURI";
            EA.Value        = Diagram.Tree.ProcessModel.URI;

            // Runs before any enumeration, so the pools and processes that later steps read
            // reflect whatever this helper changes.
            PoolsHelper.EnsurePoolsHaveProcesses(Diagram);

            // Category sets are converted first, and only when the preference is on, so later
            // element mapping can refer to categories that already exist in the package.
            if(Preferences.UseCategories)
            {
                DoCategories();
            }
            EnumerateParticipants();
            EnumeratePools();
            EnumerateMessageFlows();
            EnumerateProcesses();
            EnumerateAssociations();
            EnumerateArtifacts();

            return new Status(StatusSeverities.Info, "LANRITEC.XPDL", 0, "Converted", null);
        }

        private void DoCategories()
        {
            CategoriesHelper.InitializeCategories(Diagram);
            CategoriesHelper.CategorySetsToXPDL(Package, Diagram);
        }

        /// <summary>
        /// Walks theParent's children depth-first when recursive is true, adding each node after
        /// its descendants; for a pool P with lane L holding task T the list becomes T, L, P. Null
        /// child entries are skipped, and with recursive false only theParent itself is added.
        /// </summary>
        private void CollectChildren(BPObject theParent,
                                     ArrayList children,
                                     bool      recursive)
        {
            foreach (DictionaryEntry childentry in theParent.Children)
            {
                BPObject bpchild = (BPObject)childentry.Value;
                if(bpchild == null) continue;
                if (recursive)
                        CollectChildren(bpchild, children, recursive);
            }
            children.Add(theParent);
        }

        /// <summary>
        /// The tree can hold participants of other diagrams, so only those whose ParentDiagram is
        /// this diagram are emitted. The Participants element is still created whenever the tree
        /// has any participant at all.
        /// </summary>
        private void EnumerateParticipants()
        {
            if (((BPMNTree)Diagram.Tree).BPMN_Participants.Count <= 0)         return;
                Package.Participants = new xpdl.Participants();

            foreach (DictionaryEntry entry in ((BPMNTree)Diagram.Tree).BPMN_Participants)
            {
                if ((entry.Value is BPD_Participant) &&
                    (((BPD_Participant)entry.Value).ParentDiagram == Diagram))
                {
                    BPD_Participant participant = entry.Value as BPD_Participant;
                    xpdl.Participant xpdlpart    = new xpdl.Participant();
                    xpdlpart.Name                = participant.Name;
                    xpdlpart.Id                  = IDHelper.Id(participant);
                    xpdlpart.Description         = new xpdl.Description();
                    xpdlpart.Description.Text    = participant.Description;

                    // Role maps to ROLE and Entity to ORGANIZATIONAL_UNIT; any other participant
                    // type leaves ParticipantType unset.
                    switch(participant.ParticipantType)
                    {
                        case ParticipantTypes.Role:
                            xpdlpart.ParticipantType = new xpdl.ParticipantType();
                            xpdlpart.ParticipantType.Type = XPDL2.Enumerations.ParticipantType_TypeA.ROLE;
                            break;

                        case ParticipantTypes.Entity:
                            xpdlpart.ParticipantType = new xpdl.ParticipantType();
                            xpdlpart.ParticipantType.Type = XPDL2.Enumerations.ParticipantType_TypeA.ORGANIZATIONAL_UNIT;
                            break;
                    }

                    Package.Participants.Participant.Add(xpdlpart);
                }
            }
        }

        /// <summary>
        /// The first pass only counts associations belonging to this diagram, so no empty
        /// Associations element is created when there are none.
        /// </summary>
        private void EnumerateAssociations()
        {
            int noAssociations = 0;
            foreach (DictionaryEntry entry in ((BPMNTree)Diagram.Tree).BPMN_Connections)
            {
                if ((entry.Value is Association) &&
                    (((BPD_Association)entry.Value).ParentDiagram == Diagram))
                    noAssociations++;
            }

            if(noAssociations == 0) return;
            if(Package.Associations == null) Package.Associations = new xpdl.Associations();

            foreach (DictionaryEntry entry in ((BPMNTree)Diagram.Tree).BPMN_Connections)
            {
                // Connections already emitted during this conversion are skipped before the type
                // test.
                if(DoneThis.Thing(entry.Value))      continue;

                if ((entry.Value is Association) &&
                    (((BPD_Association)entry.Value).ParentDiagram == Diagram))
                {
                    DoneThis.Add(entry.Value);
                    BPD_Association   bpmnAssociation = entry.Value as BPD_Association;
                    xpdl.Association  association = new xpdl.Association();
                    xpdl.Associations_Group aAssoc= Package.Associations.Associations_Group.Add();

                    association.Name                = bpmnAssociation.Name;
                    association.Id                  = IDHelper.Id(bpmnAssociation);
                    // Source and Target are set only when the linked object exists, so a dangling
                    // association keeps just its name and id.
                    if(bpmnAssociation.SourceObject != null)
                        association.Source          = IDHelper.Id(bpmnAssociation.SourceObject);
                    if(bpmnAssociation.TargetObject != null)
                        association.Target          = IDHelper.Id(bpmnAssociation.TargetObject);
                    // Any direction value not listed in the switch leaves AssociationDirection
                    // unassigned.
                    switch(bpmnAssociation.Direction)
                    {
                        case BPD_Association.AssociationDirection.None:
                        association.AssociationDirection = XPDL2.Enumerations.Association_AssociationDirection.None;
                        break;

                        case BPD_Association.AssociationDirection.To:
                        association.AssociationDirection = XPDL2.Enumerations.Association_AssociationDirection.From;
                        break;

                        case BPD_Association.AssociationDirection.Both:
                        association.AssociationDirection = XPDL2.Enumerations.Association_AssociationDirection.Both;
                        break;

                        case BPD_Association.AssociationDirection.From:
                        association.AssociationDirection = XPDL2.Enumerations.Association_AssociationDirection.To_;
                        break;
                    }
                    aAssoc.Association              = association;
                }
            }
        }

        /// <summary>
        /// Returns early when the tree has no artifacts or none belonging to this diagram, so the
        /// Artifacts element is created only when needed.
        /// </summary>
        private void EnumerateArtifacts()
        {
            if(((BPMNTree)Diagram.Tree).BPMN_Artifacts.Count == 0) return;

            int noArtifacts = 0;
            foreach (DictionaryEntry entry in ((BPMNTree)Diagram.Tree).BPMN_Artifacts)
            {
                if ((entry.Value is BPD_Artifact) &&
                    (((BPD_Artifact)entry.Value).ParentDiagram == Diagram))
                    noArtifacts++;
            }

            if(noArtifacts == 0) return;
            if(Package.Artifacts == null) Package.Artifacts = new xpdl.Artifacts();

            // Every BPD_Artifact in the tree's artifact table is passed to ArtifactsHelper
            // together with Diagram and Package; the helper does the per-artifact mapping.
            foreach (DictionaryEntry entry in ((BPMNTree)Diagram.Tree).BPMN_Artifacts)
            {
                if (entry.Value is BPD_Artifact)
                    ArtifactsHelper.XPDLArtifact(Diagram, entry.Value as BPD_Artifact, Package);
            }
        }

        /// <summary>
        /// Uses the same count-then-emit pattern as associations, over the same connection table,
        /// filtered to message flows of this diagram.
        /// </summary>
        private void EnumerateMessageFlows()
        {
            int noMessageFlows = 0;
            foreach (DictionaryEntry entry in ((BPMNTree)Diagram.Tree).BPMN_Connections)
            {
                if ((entry.Value is BPD_MessageFlow) &&
                    (((BPD_MessageFlow)entry.Value).ParentDiagram == Diagram))
                    noMessageFlows++;
            }

            if(noMessageFlows == 0) return;
            if(Package.MessageFlows == null) Package.MessageFlows = new xpdl.MessageFlows();

            foreach (DictionaryEntry entry in ((BPMNTree)Diagram.Tree).BPMN_Connections)
            {
                if ((entry.Value is BPD_MessageFlow) &&
                    (((BPD_MessageFlow)entry.Value).ParentDiagram == Diagram))
                {
                    // Marking the flow in DoneThis keeps it from being emitted again if the
                    // connection table is walked once more in the same conversion.
                    if(DoneThis.Thing(entry.Value)) continue;
                    DoneThis.Add(entry.Value);
                    BPD_MessageFlow   flow         = entry.Value as BPD_MessageFlow;
                    xpdl.MessageFlow  xpdlFlow     = new xpdl.MessageFlow();
                    xpdl.MessageFlows_Group   flows= Package.MessageFlows.MessageFlows_Group.Add();

                    xpdlFlow.Name                = flow.Name;
                    xpdlFlow.Id                  = IDHelper.Id(flow);
                    xpdlFlow.Source              = IDHelper.Id(flow.SourceObject);
                    xpdlFlow.Target              = IDHelper.Id(flow.TargetObject);
                    flows.MessageFlow            = xpdlFlow;
                }
            }
        }

        /// <summary>
        /// True only for events whose trigger is Compensation; EnumerateActivities uses it to let
        /// compensation boundary events through.
        /// </summary>
        bool IsCompensation(BPD_Event e)
        {
            return ( e.Trigger == BPD_EventTrigger.BPD_Triggers.Compensation );
        }

        /// <summary>
        /// Emits the transitions of bp, then maps every node under its enclosing pool into proc. A
        /// process without an enclosing pool gets neither transitions nor activities.
        /// </summary>
        private void EnumerateActivities(xpdl.WorkflowProcess proc, BPD_Process bp)
        {
            if (bp.EnclosingPool == null) return;

            TransitionsHelper.Enumerate(proc, bp);

            if(bp.EnclosingPool != null)
                {
                    ArrayList children = new ArrayList();
                    // The recursive walk reaches nodes nested in lanes, and the pool itself comes
                    // last in the list.
                    CollectChildren(bp.EnclosingPool, children, true);
                    if(children.Count == 0) return;

                    if(proc.Activities == null) proc.Activities = new xpdl.Activities();

                    foreach(BPObject child in children)
                    {
                        // Tasks become plain activities unless they belong to an activity set;
                        // subprocesses go to MakeActivitySet instead of becoming an activity here.
                        if ((child is BPD_Task) || (child is BPD_SubProcess))
                        {
                            if(DoneThis.Thing(child))    continue;
                            DoneThis.Add(child);
                            if(child is BPD_Task)  // Not SubProcess
                            {
                                if(!ActivityHelper.IsActivitySetMember(child as BPD_Activity))
                                {
                                    xpdl.Activity a = proc.Activities.Activity.Add();
                                    ActivityHelper.To_Activity((child as BPD_Task), a);
                                    NodeGraphicsHelper.Graphics(a, child);
                                    MetricsHelper.MetricsOf((child as BPD_Base), a);
                                }
                            }
                            else // Is SubProcess
                            {
                                ActivityHelper.MakeActivitySet( (child as BPD_SubProcess), proc);
                            }
                        }
                        else if (child is BPD_Gateway)
                        {
                            if ( DoneThis.Thing(child) )    continue;
                            DoneThis.Add( child );
                            xpdl.Activity a = proc.Activities.Activity.Add();
                            ActivityHelper.MakeRoute(child as BPD_Gateway, a);
                            NodeGraphicsHelper.Graphics(a, child);
                            MetricsHelper.MetricsOf((child as BPD_Base), a);
                        }
                        else if ((child is BPD_Event) && (!(child as BPD_Event).IsBoundaryEvent || IsCompensation(child as BPD_Event)))
                        {
                            if(DoneThis.Thing(child))    continue;
                            DoneThis.Add(child);
                            EventFactory.ToXPDL(child as BPD_Event, proc);
                        }
                    }
                }
        }

        /// <summary>
        /// The WorkflowProcesses element is always created, even when the diagram has no processes
        /// of its own.
        /// </summary>
        private void EnumerateProcesses()
        {
            if(Package.WorkflowProcesses == null) Package.WorkflowProcesses = new xpdl.WorkflowProcesses();

            foreach (BPD_Process bp in Diagram.Processes)
                {
                    // Skips processes owned by another diagram and processes already converted in
                    // this run.
                    if (bp.ParentDiagram != Diagram) continue;
                    if(DoneThis.Thing(bp)) continue;
                    xpdl.WorkflowProcess proc       = Package.WorkflowProcesses.WorkflowProcess.Add();
                    proc.Name                       = bp.Name;
                    proc.Id                         = IDHelper.Id(bp);
                    proc.AdHoc                      = bp.AdHoc;
                    // Any ordering other than Sequential, including unset values, becomes
                    // Parallel.
                    if(bp.AdHocOrdering == BPD_Activity.AdHocOrderings.Sequential)
                        proc.AdHocOrdering          = XPDL2.Enumerations.WorkflowProcess_AdHocOrdering.Sequential;
                    else
                        proc.AdHocOrdering          = XPDL2.Enumerations.WorkflowProcess_AdHocOrdering.Parallel;
                    // The process is marked done before its activities are enumerated.
                    DoneThis.Add(bp);
                    EnumerateActivities(proc, bp);
                }
        }

        /// <summary>
        /// Pools are read from the diagram's direct children, so only top-level pools are written.
        /// Each pool gets its graphics and lanes straight away.
        /// </summary>
        private void EnumeratePools()
        {
            if(Diagram.Pools.Count > 0) Package.Pools = new xpdl.Pools();

            foreach (DictionaryEntry childentry in Diagram.Children)
                {
                    BPObject bpchild = childentry.Value as BPObject;
                    if (bpchild is BPD_Pool)
                        {
                            BPD_Pool       pool      = bpchild as BPD_Pool;
                            xpdl.Pool      xpdlpool  = Package.Pools.Pool.Add();
                            xpdlpool.Name            = pool.Name;
                            xpdlpool.Id              = IDHelper.Id(pool);
                            xpdlpool.BoundaryVisible = pool.BoundaryVisible;
                            // The pool links to its process only by id; the process itself is
                            // written later by EnumerateProcesses.
                            if(pool.Process != null)
                                xpdlpool.Process     = IDHelper.Id(pool.Process);
                            NodeGraphicsHelper.Graphics(xpdlpool, pool);
                            EnumerateLanes(pool, xpdlpool);
                        }
                }
        }

        /// <summary>
        /// Only BPD_Swimlane entries among the pool's lanes are written. Each lane records its
        /// pool's id, and nested lanes also record their parent lane's id.
        /// </summary>
        private void EnumerateLanes(BPD_Pool bpmnpool, xpdl.Pool xpdlpool)
        {
            if(bpmnpool.Lanes.Count == 0) return;
            xpdlpool.Lanes = new xpdl.Lanes();

            foreach (BPD_Grouping grouping in bpmnpool.Lanes)
            {
                if (grouping is BPD_Swimlane)
                {
                    BPD_Swimlane lane = grouping as BPD_Swimlane;
                    xpdl.Lane xlane   = xpdlpool.Lanes.Lane.Add();
                    xlane.Name        = lane.Name;
                    xlane.Id          = IDHelper.Id(lane);
                    xlane.ParentPool  = IDHelper.Id(bpmnpool);
                    if(lane.ParentLane != null)
                        xlane.ParentLane  = IDHelper.Id(lane.ParentLane);
                }
            }
        }

        /// <summary>
        /// Holds the path last passed to WriteXPDL; it stays empty until a write happens.
        /// </summary>
        private string            _URI;
        public  string URI
        {
            get { return _URI;  }
            set { _URI = value; }
        }

        private BPD_Diagram       _Diagram;
        public BPD_Diagram Diagram
        {
            get { return _Diagram;  }
            // Assigning a non-null diagram discards the previous package and runs a full
            // conversion; assigning null clears the diagram and keeps the old package.
            set
                {
                    _Diagram = null;
                    _Diagram = value;
                    if(_Diagram != null)
                    {
                        Package                  = new xpdl.Package();
                        // NoBanner is a static library setting, so it affects every serialization
                        // in the process, not only this package.
                        XmlObjectBase.NoBanner   = true;
                        Convert();
                    }
                }
        }

        /// <summary>
        /// Does nothing when no diagram is set; otherwise it records the path and serializes the
        /// current package there.
        /// </summary>
        public void WriteXPDL(string outputfile)
        {
            if(Diagram == null) return;
            URI = outputfile;
            Package.ToXmlFile(URI);
        }

        /// <summary>
        /// Built by the Diagram setter and filled by Convert; assigning another package replaces
        /// what WriteXPDL will serialize.
        /// </summary>
        private xpdl.Package      _Package;
        public  xpdl.Package Package
        {
            get { return _Package;  }
            set { _Package = value; }
        }
    }
}
