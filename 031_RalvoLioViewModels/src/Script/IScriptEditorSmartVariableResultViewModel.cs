namespace RalvoLio.ViewModels.Script
{
    /// <summary>
    /// A ViewModel that wraps a criteria view model and its respective variable.
    /// </summary>
    public interface IScriptEditorSmartVariableResultViewModel : IBaseViewModel
    {
        /// <summary>
        /// Determines whether the variable has been accepted by the listeners.
        /// </summary>
        bool IsBound { get; set; }

        /// <summary>
        /// The title of the given variable.
        /// </summary>
        string Title { get; }

        /// <summary>
        /// The weight of the given variable.
        /// </summary>
        double Weight { get; }

        /// <summary>
        /// Current weight showed with currency.
        /// </summary>
        string WeightString { get; }

        /// <summary>
        /// Tells the test client to request selection of the variable.
        /// </summary>
        void Select();

        /// <summary>
        /// Determines whether the result is being previewed (highlighted).
        /// </summary>
        bool Previewing { get; set; }
    }
}
