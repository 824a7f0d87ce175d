namespace LANRITEC.GUI
{
    /// <summary>
    /// Allow this class to run at startup time
    /// </summary>
    public interface IStartup
    {
        /// <summary>
        /// Tells the plugin to run, specified by this instance.
        /// </summary>
        void RunAtStartup();
    }
}
