namespace OblaLio
{
    /// <summary>
    /// An interface that allows an add-in to extend the mini-tool bar in the ribbon.
    /// </summary>    
    public interface IMiniToolbarExtension
    {
        /// <summary>
        /// Create an instance of a mini-toolbar that should be shown for the eval.
        /// </summary>
        /// <param name="eval">The selected evaluation.</param>
        /// <returns>The mini-toolbar.</returns>
        MiniToolbarBase Create(IEvaluation eval);
    }
}
