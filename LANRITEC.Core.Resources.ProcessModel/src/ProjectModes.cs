using LANRITEC.Core.Resources.ProcessModel.BPObjects;

namespace LANRITEC.Core.Resources.ProcessModel.BPObjects
{
    /// <summary>
    /// Indicates how a Project Model has initially been created, constructed.
    /// </summary>
    internal enum ProjectModes
    {
        /// <summary>
        /// Project Model is created/updated automatically.
        /// </summary>
        Managed,

        /// <summary>
        /// Project Model is created/updated by user interaction.
        /// </summary>
        Interactive
    }
}
