using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI
{
    /// <summary>
    /// Interface to management of decorators, both lightweight and heavyweight.
    /// </summary>
    public interface IDecoratorManager
    {
        /// <summary>
        /// The label decorator for this decorator manager.
        /// </summary>
        ILabelDecorator LabelDecorator
        {
            // Decorates labels using the decorators registered with this manager.
            get;
        }

        /// <summary>
        /// Answer the label provider for the decorator with id <code>decoratorId</code>.
        /// </summary>
        /// <param name="decoratorId">The identifier of the decorator</param>
        IBaseLabelProvider GetBaseLabelProvider(string decoratorId);

        /// <summary>
        /// Answer <code>true</code> if the decorator with given id is enabled.
        /// </summary>
        /// <param name="decoratorId">The identifier of a decorator.</param>
        /// <returns>True if the decorator is enabled.</returns>
        bool GetEnabled(string decoratorId);

        /// <summary>
        /// Set the enablement state of the decorator with the given id.
        /// </summary>
        /// <param name="decoratorId">The unique ID of a decorator.</param>
        /// <param name="enabled">True if the decorator is to be enabled.</param>
        void SetEnabled(string decoratorId, bool enabled);

        /// <summary>
        /// Updates any label providers with an interest in the specific decorator.
        /// </summary>
        /// <param name="decoratorId">The id of a decorator to update.</param>
        void Update(string decoratorId);
    }
}
