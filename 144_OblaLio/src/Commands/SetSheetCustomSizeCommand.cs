using OblaLio.Drawing;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Gives the drawing sheet of the window (or every sheet of the drawing) a custom paper size
    /// (<see cref="DrawingSheetFactory.SetSheetSize(IDrawingSheet, double, double, bool)"/>: a size
    /// too small fails, the format is cleared when it does not fit the size).
    /// </summary>
    public sealed class SetSheetCustomSizeCommand : WindowCommand, ICommand
    {
        private readonly double width;
        private readonly double height;
        private readonly bool applyToAllSheets;

        public SetSheetCustomSizeCommand(IInteractionWindow window, double width, double height, bool applyToAllSheets)
            : base(window)
        {
            this.width = width;
            this.height = height;
            this.applyToAllSheets = applyToAllSheets;
        }

        /// <summary>Runs the command for the window's sheet.</summary>
        public static bool Execute(IInteractionWindow window, double width, double height, bool applyToAllSheets)
        {
            return Session.Current.ExecuteCommand(new SetSheetCustomSizeCommand(window, width, height, applyToAllSheets));
        }

        #region ICommand Members

        public string Name
        {
            get { return "Sheet Size"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IDrawingSheet sheet = Window == null ? null : Window.Object as IDrawingSheet;
            if (sheet == null)
                throw CommandException.Create(Name);
            DrawingSheetFactory.SetSheetSize(sheet, width, height, applyToAllSheets);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #endregion
    }
}
