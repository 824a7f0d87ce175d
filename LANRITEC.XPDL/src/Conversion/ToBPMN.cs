/*
 * Reads an XPDL file into a generated package object and turns it into a BPMN diagram created
 * under a given object of the model tree. A caller first runs ReadPackage (XPDL 2.0) or
 * ReadPackage_deprecated (XPDL 1.0); each successful read leaves only its own package field set.
 * Convert then takes the 2.0 path, or hands over to ConvertOld when no 2.0 package is held. Both
 * paths create the diagram through a transaction and freeze it while elements are added. They
 * register each created object with IDHelper under its XPDL id, and resolve flow endpoints through
 * IDHelper afterwards, so elements must exist before the flows that join them.
 */
using System;
using LiquidTechnologies.LtXmlLib5;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;

using LANRITEC.XPDL.WfMC.Liquid.XPDL2;
using static LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations;
using LANRITEC.XPDL.WfMC.Liquid.xpdl;
using deprecated = LANRITEC.XPDL.WfMC.Liquid.deprecated;
using Transactions = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Transactions;


namespace LANRITEC.XPDL.Conversion
{
    /// <summary>
    /// Keeps state between a read call and Convert: the package read, the target insertion point
    /// and the diagram made by the last conversion.
    /// </summary>
    public class ToBPMN
    {
        private const string XPDLPreferencesSection = "LANRITEC.XPDL.Preferences";

        /// <summary>
        /// Set by Convert or ConvertOld; the catch blocks of both readers unfreeze it when a read
        /// fails after an earlier conversion.
        /// </summary>
        private LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram Diagram = null;

        /// <summary>
        /// Convert chooses the 2.0 path only when this is non-null; ReadPackage_deprecated nulls it
        /// after a successful 1.0 read.
        /// </summary>
        private Package xpdl2package = null;
        private deprecated.Package xpdl1package = null;
        /// <summary>
        /// Parent for the new diagram; its Tree is cast to BPMNTree for the diagram transaction,
        /// and Convert returns an Error status before doing anything else if it is null.
        /// </summary>
        private LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject insertionpoint = null;

        public ToBPMN(LANRITEC.Core.Resources.ProcessModel.BPObjects.BPObject insertionPoint)
        {
            insertionpoint = insertionPoint;
        }


        /// <summary>
        /// Converts an XPDL 1.0 package: one pool per workflow process, one task per activity and
        /// one sequence flow per transition. It needs xpdl1package to be set by
        /// ReadPackage_deprecated.
        /// </summary>
        private LANRITEC.Core.Runtime.IStatus ConvertOld()
        {
            // The name argument is empty here; the diagram is named from the package once it
            // exists.
            Transactions.BPD_CreateDiagramTransaction create_diagram = new Transactions.BPD_CreateDiagramTransaction("XPDL create diagram", 
                insertionpoint.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree, insertionpoint, "", System.Windows.Forms.SystemInformation.UserName, "", true, insertionpoint);
            if (create_diagram != null)
                create_diagram.Do();
            Diagram = create_diagram.TargetObject as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram;
            // Paired with the UnFreeze after the last process, so every element below is added
            // while the diagram is frozen.
            Diagram.Freeze();

            // For a package named "Orders" whose header Vendor is "Tool", the diagram is named
            // "Orders_Tool".
            Diagram.Name = xpdl1package.Name + "_" + xpdl1package.PackageHeader.Vendor;
            IDHelper.Add(xpdl1package.Id, Diagram);


            LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Pool pool = Diagram.MainPool;
            // Counts processes: the first reuses the diagram's main pool, and every later one gets
            // a new pool from a transaction.
            int i = 0;
            foreach (deprecated.WorkflowProcess wp in xpdl1package.WorkflowProcesses.WorkflowProcess)
            {
                if (i > 0)
                {
                    Transactions.BPD_CreatePoolTransaction createPool = new Transactions.BPD_CreatePoolTransaction("Create Pool", Diagram.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree, Diagram, "", Diagram);

                    createPool.Do();
                    if (createPool.TargetObject != null)
                    {
                        // A new pool falls back to the process Id when the process has no valid
                        // name, whereas the reused main pool keeps its existing name.
                        if (wp.IsValidName)
                            createPool.TargetObject.Name = wp.Name;
                        else
                            createPool.TargetObject.Name = wp.Id;
                        pool = createPool.TargetObject as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Pool;
                        // The key is the process Id, an underscore and the full name of wp's
                        // runtime type, so it never equals a bare activity or transition id that
                        // transitions look up.
                        IDHelper.Add(wp.Id + "_" + wp.GetType().ToString(), pool);
                    }
                }
                else
                {
                    if (wp.IsValidName)
                        Diagram.MainPool.Name = wp.Name;
                    IDHelper.Add(wp.Id + "_" + wp.GetType().ToString(), Diagram.MainPool);
                    pool = Diagram.MainPool;
                }
                i++;
                foreach (deprecated.Activity a in wp.Activities.Activity)
                {
                    Transactions.BPD_CreateTaskTransaction ct = null;
                    // With ImportExternalIDs the activity Id is passed to the transaction;
                    // otherwise no id is passed.
                    if (Preferences.ImportExternalIDs) ct = new Transactions.BPD_CreateTaskTransaction("XPDL Create task", Diagram.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree, pool, "", Diagram, a.Id);
                    else ct = new Transactions.BPD_CreateTaskTransaction("XPDL Create task", Diagram.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree, pool, "", Diagram);
                    ct.Do();
                    if (ct.TargetObject != null)
                    {
                        // The name is set even when the activity has none, while description and
                        // documentation are copied only when valid.
                        ct.TargetObject.Name = a.Name;

                        if (a.IsValidDescription)
                            ct.TargetObject.Description = a.Description;
                        if (a.IsValidDocumentation)
                            (ct.TargetObject as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base).Documentation = a.Documentation;
                        // Registering under the bare activity Id is what lets this process's
                        // transitions find the task below.
                        IDHelper.Add(a.Id, ct.TargetObject);
                    }
                }
                // Transitions resolve From and To through IDHelper, so every activity of this
                // process has to be registered first. An endpoint that is unknown or was not
                // created gives a null from or to. A process may have no Transitions element.
                if (wp.Transitions != null)
                foreach (deprecated.Transition t in wp.Transitions.Transition)
                {
                    LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base from = IDHelper.ReverseCanon(t.From) as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base;
                    LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base to = IDHelper.ReverseCanon(t.To) as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base;
                    Transactions.BPD_CreateSequenceFlowTransaction createFlow = null;
                    // The transition Id is handed to the transaction only under ImportExternalIDs,
                    // mirroring the task creation above.
                    if (Preferences.ImportExternalIDs) createFlow = new Transactions.BPD_CreateSequenceFlowTransaction("XPDL join", Diagram.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree, from, "", from, to, Diagram, t.Id);
                    else createFlow = new Transactions.BPD_CreateSequenceFlowTransaction("XPDL join", Diagram.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree, from, "", from, to, Diagram);
                    createFlow.Do();
                    if (createFlow.TargetObject != null)
                    {
                        // With no valid name, the flow shows its transition Id, so every created
                        // flow has a visible label.
                        if (t.IsValidName)
                            createFlow.TargetObject.Name = t.Name;
                        else
                            createFlow.TargetObject.Name = t.Id;
                        // Registering the flow makes it resolvable by id like the tasks, though no
                        // step of this method reads it back.
                        IDHelper.Add(t.Id, createFlow.TargetObject);
                    }
                }
            }

            Diagram.UnFreeze();
            // Returned with severity Unused and code 0 when the conversion runs to the end; the
            // null-insertion-point case in Convert returns Error instead.
            return new Status(LANRITEC.Core.Runtime.StatusSeverities.Unused, "LANRITEC.XPDL", 0, "Converted from XPDL 1.0", null);
            
        }

        /// <summary>
        /// Entry point for both formats. It resets the shared registries, checks the insertion
        /// point and picks the 1.0 or 2.0 path.
        /// </summary>
        public LANRITEC.Core.Runtime.IStatus Convert()
        {
            // Clearing first means ids registered by a previous conversion cannot resolve to
            // objects of an older diagram.
            IDHelper.Clear();
            DoLater.Clear();
            ArtifactCache.Clear();
            ParticipantsCache.Clear();

            if (insertionpoint == null)
                return new Status(LANRITEC.Core.Runtime.StatusSeverities.Error, "LANRITEC.XPDL", 0, "null insertion point", null);
            if ((xpdl2package == null) )  // no XPDL 2.0 package read - we must have old XPDL (1.0)
                return ConvertOld();

            

            Transactions.BPD_CreateDiagramTransaction create_diagram = null;
            string TransDesc = "XPDL create diagram";

            // The two overloads differ in how the package shows up: without ImportExternalIDs its
            // Name is passed; with it the name slot is empty and the package Id goes in an extra
            // argument. The name is set to the package Name below either way.
            if (!Preferences.ImportExternalIDs) create_diagram = new Transactions.BPD_CreateDiagramTransaction(TransDesc, insertionpoint.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree, insertionpoint, xpdl2package.Name, System.Windows.Forms.SystemInformation.UserName, "", true, insertionpoint);
            else create_diagram = new Transactions.BPD_CreateDiagramTransaction(TransDesc, insertionpoint.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree, insertionpoint, "", xpdl2package.Id, System.Windows.Forms.SystemInformation.UserName, "", true, insertionpoint);


            if (create_diagram != null)
                create_diagram.Do();

            Diagram = create_diagram.TargetObject as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Diagram;
            // Frozen until the UnFreeze after the message flows and associations are added.
            Diagram.Freeze();

            Diagram.Name = xpdl2package.Name;
            // The package Id maps to the diagram itself, as in the 1.0 path.
            IDHelper.Add(xpdl2package.Id, Diagram);

            LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Grouping.BPD_Pool pool = Diagram.MainPool;

            // Pools are built before processes so that IDHelper.ProcessPool can later find the
            // pool for each workflow process.
            int i = 0;
            if ((xpdl2package.Pools != null)  && (xpdl2package.Pools.Pool != null))
                foreach (Pool p in xpdl2package.Pools.Pool)
                {
                    // Only the first XPDL pool is mapped onto the existing main pool; each later
                    // pool is built with no existing pool passed in.
                    if (i > 0)
                        pool = PoolsHelper.ToPool(Diagram, p, null);
                    else
                        pool = PoolsHelper.ToPool(Diagram, p, Diagram.MainPool);
                    i++;

                    // Each pool's process is built from the pool element together with the whole
                    // package.
                    pool.Process = PoolsHelper.MakeBPDProcessForPool(pool, p, xpdl2package);
                }

            // Artifacts are converted before the processes and flows.
            if (xpdl2package.Artifacts != null)
                foreach (LANRITEC.XPDL.WfMC.Liquid.xpdl.Artifacts_Group a in xpdl2package.Artifacts.Artifacts_Group)
                    ArtifactsHelper.BPMNArtifactEx(a, Diagram);


            // Participants are built as plain objects, not through a transaction, and are added to
            // the tree's participant table directly.
            if (xpdl2package.Participants != null)
                foreach (Participant p in xpdl2package.Participants.Participant)
                {
                    LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Participant participant = new LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.BPD_Participant();
                    // Without ImportExternalIDs the participant keeps the ID it starts with, and
                    // that ID is the key used for the participant table below.
                    if (Preferences.ImportExternalIDs) 
                        participant.ID = p.Id;
                    if (p.IsValidName) 
                        participant.Name = p.Name;
                    if (p.Description != null && p.Description.Text != null)
                        participant.Description = p.Description.Text;

                    // A type value with no case here leaves ParticipantType at the value a new
                    // BPD_Participant starts with.
                    switch (p.ParticipantType.Type)
                    {
                        case LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ParticipantType_TypeA.SYSTEM:
                            participant.ParticipantType = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.ParticipantTypes.Entity;
                            break;
                        case LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ParticipantType_TypeA.ROLE:
                            participant.ParticipantType = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.ParticipantTypes.Role;
                            break;
                        case LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ParticipantType_TypeA.ORGANIZATIONAL_UNIT:
                            // An organizational unit is an entity, as is every listed kind but a role.
                            participant.ParticipantType = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.ParticipantTypes.Entity;
                            break;
                        case LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ParticipantType_TypeA.RESOURCE:
                            participant.ParticipantType = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.ParticipantTypes.Entity;
                            break;
                        case LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ParticipantType_TypeA.RESOURCE_SET:
                            participant.ParticipantType = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.ParticipantTypes.Entity;
                            break;
                        case LANRITEC.XPDL.WfMC.Liquid.XPDL2.Enumerations.ParticipantType_TypeA.HUMAN:
                            participant.ParticipantType = LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes.ParticipantTypes.Entity;
                            break;
                    }

                    // Adds only when no entry exists under this ID, so for two participants with
                    // the same ID the table keeps the first, while the cache and IDHelper still
                    // receive both.
                    if ((Diagram.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree).BPMN_Participants[participant.ID] == null)
                        (Diagram.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree).BPMN_Participants.Add(participant.ID, participant);
                    ParticipantsCache.Add(participant);
                    IDHelper.Add(p.Id, participant);
                }

            


            // Each process goes into the pool found for its Id; activities and then transitions
            // are converted inside it.
            foreach (WorkflowProcess wp in xpdl2package.WorkflowProcesses.WorkflowProcess)
            {
                pool = IDHelper.ProcessPool(wp.Id);
                // No pool was registered for this process, so its content goes into the main pool.
                if (pool == null)
                {
                    pool = Diagram.MainPool;
                    // A default process is made only when the main pool has none and the package
                    // holds exactly one process; with two pool-less processes, both fill the main
                    // pool and neither gets a default process.
                    if ((pool.Process == null) && (xpdl2package.WorkflowProcesses.WorkflowProcess.Count == 1))
                    {
                        Transactions.BPD_CreateProcessTransaction createProcess = null;

                        if (Preferences.ImportExternalIDs) createProcess = new Transactions.BPD_CreateProcessTransaction ("XPDL create default BPD_Process", pool.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree, "", pool, "", true, "", pool.ParentDiagram, wp.Id);
                        else createProcess = new Transactions.BPD_CreateProcessTransaction("XPDL create default BPD_Process", pool.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree, "", pool, "", true, "", pool.ParentDiagram);


                        createProcess.Do();
                        LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Process defaultProcess = createProcess.TargetObject as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Process;
                        if (defaultProcess != null)
                        {
                            // Registering the new process under the workflow Id lets later lookups
                            // by that Id find it.
                            IDHelper.Add(wp.Id, defaultProcess);
                            if (wp.IsValidName)
                                defaultProcess.Name = wp.Name;
                            // The description is taken from the process header's Description text.
                            if (wp.ProcessHeader != null)
                                defaultProcess.Description = wp.ProcessHeader.Description.Text;
                        }
                    }

                }

                // All activities of a process are converted before its transitions, which resolve
                // their endpoints through IDHelper.
                foreach (Activity activity in wp.Activities.Activity)
                    ActivityHelper.ToBPObject(pool, activity, wp);

                if (wp.Transitions != null)
                    foreach (Transition transition in wp.Transitions.Transition)
                        TransitionsHelper.ToBPMN(transition);
            }


            // Message flows run after every process is converted, since source and target may lie
            // in different pools.
            if (xpdl2package.MessageFlows != null)
                foreach (MessageFlows_Group messageflows_Group in xpdl2package.MessageFlows.MessageFlows_Group)
                {
                    // Source and target are looked up by XPDL id; an unknown id yields null, which
                    // is passed on to the transaction as is.
                    LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base source = IDHelper.ReverseCanon(messageflows_Group.MessageFlow.Source) as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base;
                    LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base target = IDHelper.ReverseCanon(messageflows_Group.MessageFlow.Target) as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPD_Base;

                    Transactions.BPD_CreateMessageFlowTransaction transaction = null;
                    if (Preferences.ImportExternalIDs) transaction = new Transactions.BPD_CreateMessageFlowTransaction("xpdl messageflow", Diagram.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree, source, "", source, target, Diagram, messageflows_Group.MessageFlow.Id);
                    else transaction = new Transactions.BPD_CreateMessageFlowTransaction("xpdl messageflow", Diagram.Tree as LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.BPMNTree, source, "", source, target, Diagram);
                    transaction.Do();
                    // When no flow is created it gets no name and no IDHelper entry.
                    if (transaction.TargetObject != null)
                    {
                        if (messageflows_Group.MessageFlow.IsValidName)
                            transaction.TargetObject.Name = messageflows_Group.MessageFlow.Name;
                        else
                            transaction.TargetObject.Name = messageflows_Group.MessageFlow.Id;
                        IDHelper.Add(messageflows_Group.MessageFlow.Id, transaction.TargetObject);
                    }
                }
                // Associations need to be processed last as id's are required for other Bpmn elements first.
                TransitionsHelper.ToBPMNAssociations(Diagram, xpdl2package);

                // Ends the freeze started after the diagram was created.
                Diagram.UnFreeze();
                return new Status(LANRITEC.Core.Runtime.StatusSeverities.Unused, "LANRITEC.XPDL", 0, "Converted from XPDL 2.0", null);
            }


        /// <summary>
        /// Reads an XPDL 2.0 file into a new package. On success it returns the package; on failure
        /// it fills errors and returns null.
        /// </summary>
        public object ReadPackage(string filename, ref string errors)
        {
            try
            {
                // Preferences is loaded before its Ignore flags are copied into the serialization
                // context below.
                Preferences.Load();

                // Clearing the 1.0 package here means only the 2.0 package is held after this
                // call.
                xpdl1package = null;

                xpdl2package = new Package();

                // The flags below are set on the library's default context object rather than on a
                // new context.
                XmlSerializationContext context = XmlSerializationContext.Default;

                context.IgnoreInvalidCollectionCounts = Preferences.IgnoreInvalidCollectionCounts;
                context.IgnoreMissingChoice = Preferences.IgnoreMissingChoice;
                context.IgnoreMissingMandatoryElements = Preferences.IgnoreMissingMandatoryElements;
                context.IgnoreNamespaces = Preferences.IgnoreNameSpaces;
                context.IgnoreUnknownAttributes = Preferences.IgnoreUnknownAttributes;
                context.IgnoreUnknownElements = Preferences.IgnoreUnknownElements;

                xpdl2package.FromXmlFile(filename);

                return xpdl2package;
            }
            catch (Exception e)
            {
                string innermessage = "";
                if (e.InnerException != null)
                {
                    innermessage = e.InnerException.Message;
                }
                // For an exception with message "Bad file" and no inner exception, errors becomes
                // "Bad file()".
                errors = e.Message + "(" + innermessage + ")";
                // Unfreezes a diagram left from an earlier conversion.
                if (Diagram != null)
                    Diagram.UnFreeze();
                return null;
            }

        }

        /// <summary>
        /// Reads an XPDL 1.0 file without loading preferences or changing the serialization
        /// context, and reports errors in the same format as ReadPackage.
        /// </summary>
        public object ReadPackage_deprecated(string filename, ref string errors)
        {
            try
            {
                xpdl1package = new deprecated.Package();
                xpdl1package.FromXmlFile(filename);
                // Nulled only after a successful read, which is what sends the next Convert call
                // to ConvertOld.
                xpdl2package = null;
                return xpdl1package;
            }
            catch (Exception e)
            {
                string innermessage = "";
                if (e.InnerException != null)
                {
                    innermessage = e.InnerException.Message;
                }
                errors = e.Message + "(" + innermessage + ")";
                if (Diagram != null)
                    Diagram.UnFreeze();
                return null;
            }

        }

    }
}
