/*
 * Identifies what an analysis editor shows: a process-model object paired with an analysis type.
 * The constructor looks up the type's localized name once, and that name drives the editor's Name
 * and ToolTip. Equals and GetHashCode treat two inputs as the same when both the object and the
 * analysis type match.
 */
using System;
using System.Text;
using LANRITEC.GUI.Workbench;
using LANRITEC.GUI.Resources;

using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;


namespace LANRITEC.Analysis.Core
{
    public class AnalysisEditorInput : ObjectEditorInput
    {
        BaseAnalysisType analysisType;

        string analysisTypeName;

        public AnalysisEditorInput(BPD_Base bpdObject, BaseAnalysisType analysisType) : base (bpdObject)
        {
            this.analysisType = analysisType;
            this.analysisTypeName = GetBaseAnalysisTypeName (analysisType);
        }
        
        public BPD_Base BPDObject
        {
            get { return (BPD_Base) TargetObject; }
        }

        /// <summary>
        /// Maps each analysis type to a localized display name. Each XL variant shares the resource
        /// key of its base type, and any type not listed in the switch gets an empty string.
        /// </summary>
        public static string GetBaseAnalysisTypeName (BaseAnalysisType analysisType)
        {
            string nAnalysisTypeName = string.Empty;
            switch (analysisType)
            {
                case BaseAnalysisType.VolumesAndCosts:
                case BaseAnalysisType.VolumesAndCostsXL:
                    nAnalysisTypeName = AnalysisPlugin.Message.GetString("AnalysisType.VolumesAndCosts");
                    break;
                case BaseAnalysisType.WhereUsed:
                case BaseAnalysisType.WhereUsedXL:
                    nAnalysisTypeName = AnalysisPlugin.Message.GetString("AnalysisType.WhereUsed");
                    break;
                case BaseAnalysisType.GroupsAndCosts:
                case BaseAnalysisType.GroupsAndCostsXL:
                    nAnalysisTypeName = AnalysisPlugin.Message.GetString("AnalysisType.GroupsAndCosts");
                    break;
                case BaseAnalysisType.CategoriesXL:
                    nAnalysisTypeName = AnalysisPlugin.Message.GetString("AnalyzisType.Categories");
                    break;
            }
            return nAnalysisTypeName;
        }

        /// <summary>
        /// Setting this replaces the name computed from the type, and Name and ToolTip then show
        /// the new value.
        /// </summary>
        public virtual string AnalysisTypeName
        {
            get { return analysisTypeName; }
            set { analysisTypeName = value; }
        }

        public virtual BaseAnalysisType BaseAnalysisType
        {
            get { return analysisType; }
        }

        public override string Name
        {
            // A volumes-and-costs analysis of an object named Order gives the localized type name,
            // two colons, then Order.
            get { return string.Format ("{0}::{1}", analysisTypeName , BPDObject.Name); }
        }

        public override ImageDescriptor Icon
        {
            get { return ImageDescriptor.FromXmlAttribute(null, "ireg:WorkbenchIcons/Table"); }
        }

        public override string ToolTip
        {
            get { return string.Format("{0} - {1}", analysisTypeName , BPDObject.Name); }
        }

        public override int GetHashCode()
        {
            // Sums the object's hash and the type's hash, so inputs that Equals matches hash alike
            // as long as the object's own Equals and GetHashCode agree.
            return BPDObject.GetHashCode() + analysisType.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // The reference check comes first. Any object that is not an AnalysisEditorInput,
            // including null, compares unequal.
            if (this == obj) return true;
            if (!(obj is AnalysisEditorInput)) return false;
            AnalysisEditorInput input = obj as AnalysisEditorInput;
            return BPDObject.Equals(input.BPDObject) && analysisType.Equals(input.analysisType);
        }

    }
}
