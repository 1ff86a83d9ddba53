namespace OblaLio.UserInterface
{
    using Commands.SheetMetal;
    using Commands;
    using SheetMetal;
    using Geometry;
    using Collections;
    using Properties;

    /// <summary>
    /// Defines a class to handle hem creation.
    /// </summary>
    internal class SmtHemTool : SmtBaseAssignmentTool, IHasToolHints
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SmtHemTool" /> class.
        /// </summary>
        /// <param name="window">The window in which Sheet Metal Assignment tool is used.</param>
        public SmtHemTool(IInteractionWindow window) : base(window)
        {
            // The handler does the per-edge hem work for this tool and is created with the same
            // window.
            Handler = new SmtHemHandler(window); 
        }

        /// <summary>
        /// Hint shown while the tool is active, telling the user to create a hem or apply a type.
        /// </summary>
        string IHasToolHints.Hint 
        {
            get 
            {
                return HintResources.SmtCreateOrApplyHemType; 
            }
        }
    }
}
