/*
 * Declares untyped, settable content, model and controller slots for one object.
 */
namespace LANRITEC.Core.Resources.ProcessModel
{
    public interface IMvc
    {
        // Properties
        object Content { get; set; }
        object Model { get; set; }
        object Controller { get; set; }

    }
}
