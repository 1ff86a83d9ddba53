using OblaLio.Drawing;

namespace OblaLio.Commands
{
    /// <summary>
    /// The remove drawing format command.
    /// </summary>
    public sealed class RemoveDrawingFormatCommand : ICommand
    {
        #region "Constructors"
        // --- Internal data ---
        // Operation arguments
        IDrawingSheet sheet;
        /// <summary>
        /// Chooses between FromThisSheetToAll and ThisSheetOnly when the format is cleared in
        /// Apply.
        /// </summary>
        readonly bool applyToAllSheets;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sheet"> The target sheet to remove format </param>
        /// <param name="applyToAllSheets"> Format removal affecting all sheets or not </param>
        public RemoveDrawingFormatCommand(IDrawingSheet sheet, bool applyToAllSheets)
        {
            // The sheet is required here, so a null sheet fails at construction rather than later
            // in Apply.
            Argument.IsNotNull(nameof(sheet), sheet);
            this.sheet = sheet;
            this.applyToAllSheets = applyToAllSheets;
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name => Properties.Resources.RemoveDrawingFormat;
        #endregion

        #region "Methods"
        /// <summary>
        /// Prepare Method  
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Apply Method
        /// </summary>
        public void Apply()
        {
            // Passing null for both format arguments clears the format. With the all-sheets flag
            // the clearing is applied from this sheet to every sheet; otherwise only this sheet
            // changes.
            sheet.SetFormat(null, null, applyToAllSheets ? SetFormatOption.AllSheets : SetFormatOption.CurrentSheet, false, false, false);
        }

        /// <summary>
        /// Complete Method  
        /// </summary>
        public void Complete()
        {
        }

        /// <inheritdoc />
        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Gets value indicating whether the command was aborted
        /// </summary>
        public bool IsAborted { get { return false; } }
        #endregion
    }
}
