namespace LANRITEC.Core.Resources.ProcessModel
{
    /// <summary>
    /// Indicates where a Process Model is stored.
    /// </summary>
    public enum ModelPersistence
    {
        /// <summary>
        /// The numbers are fixed explicitly, so any stored or compared integer keeps its meaning
        /// only while these values stay as they are.
        /// </summary>
        Database = 0,
        Xml = 1,
        DatabaseSynchronized = 2,
        Both = 3
    }
}
