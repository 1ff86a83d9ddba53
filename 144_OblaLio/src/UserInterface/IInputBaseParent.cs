namespace OblaLio.UserInterface
{
    /// <summary>
    /// Base for objects that can be the parent of a Dotnetbar ItemContainer
    /// </summary>
    internal interface IInputBaseParent
    {
        /// <summary>
        /// Called by an input if its state is changed by the user
        /// </summary>
        /// <param name="source">The input control checking in</param>
        void OnValueChanged(IToolOptionsPanelInput source);

        /// <summary>
        /// Called by the object to make any parent adjustments
        /// </summary>
        void Refresh();

        /// <summary>
        /// Allows outside object to add inputs to the layout
        /// </summary>
        /// <param name="input">The input to be added</param>
        void AddInput(IToolOptionsPanelInput input);
    }
}
