/*
 * Declares what a process model offers: a storage kind and URI, open, save and close calls that
 * return a bool, and backup generations to rotate or revert to.
 */
namespace LANRITEC.Core.Resources.ProcessModel
{
    public interface IProcessModel
    {
        #region Properties
        /// <summary>
        /// Takes one of the ModelPersistence values.
        /// </summary>
        ModelPersistence Storage { get; set; }
        string URI { get; set; }
        #endregion

        #region Methods

            #region Persistence
            bool Open();
            bool Save();
            bool SaveAs(string ModelURI);
            bool Close();
            #endregion

            #region BackupGenerations
            int BackupGenerations { get; set; }
            void RotateBackups();
            void RevertToGeneration(int generation);
            #endregion

        #endregion
    }
}
