/*
 * Declares a controller that initializes, shuts down and holds a process model.
 */
namespace LANRITEC.Core.Resources.ProcessModel
{
    public interface IProcessModelController 
    {
        void Initialize();
        void ShutDown();
        IProcessModel Model { get; set; }

    }
}
