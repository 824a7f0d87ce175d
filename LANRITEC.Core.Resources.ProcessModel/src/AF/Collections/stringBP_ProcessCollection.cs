namespace LANRITEC.Core.Resources.ProcessModel.BPObjects.AF.Collections
{
}
