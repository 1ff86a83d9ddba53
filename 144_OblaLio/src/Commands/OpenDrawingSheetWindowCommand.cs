using OblaLio.Drawing;
using static OblaLio.MainForm;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// The open drawing sheet window command.
    /// </summary>
    public sealed class OpenDrawingSheetWindowCommand : ICommand
    {
        /// <summary>
        /// Executes the command to open a drawing window for the specified sheet.
        /// </summary>
        /// <param name="sheet">The drawing sheet to be opened</param>
        /// <param name="cloneIfCurrent">Whether to clone a sheet if its the currently current sheet</param>
        /// <returns>If the command successfully executed</returns>
        public static bool Execute(IDrawingSheet sheet, bool cloneIfCurrent)
        {
            OpenDrawingSheetWindowCommand cmd = new OpenDrawingSheetWindowCommand(sheet, cloneIfCurrent);
            return Session.Current.ExecuteCommand(cmd);
        }

        #region "Constructors"
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sheet">The drawing sheet to be opened</param>
        /// <param name="cloneIfCurrent">Whether to clone a sheet if its the currently current sheet</param>
        public OpenDrawingSheetWindowCommand(IDrawingSheet sheet, bool cloneIfCurrent)
        {
            this.sheet = sheet;
            this.cloneIfCurrent = cloneIfCurrent;
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// Gets the command name.
        /// </summary>
        public string Name => string.Format(Properties.Resources.OpenDrawingWindow, sheet == null ? string.Empty : sheet.Label);

        #endregion

        #region "Methods"

        /// <summary>
        /// Prepare Method
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Activates a window showing the sheet, or opens a new one
        /// </summary>
        public void Apply()
        {
            while (true)
            {
                // The null check runs at apply time because the constructor accepts a null sheet.
                // Name still copes with null by showing an empty label.
                Argument.IsNotNull("sheet", sheet);
                IDrawingSheet targetSheet = DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow);
                // If the active window already shows this sheet, the search for another window is
                // skipped, and only the clone flag decides whether a new window opens.
                if (targetSheet != sheet)
                {
                    IInteractionWindow switchTo = null;

                    // The loop does not stop at the first match, so when several windows show the
                    // sheet, the last one enumerated is activated.
                    foreach (IInteractionWindow w in InteractionWindow.AllWindows)
                    {
                        if (DrawingWindowHelper.TryGetSheet(w) == sheet)
                        {
                            switchTo = w;
                        }
                    }
                    if (switchTo != null)
                    {
                        // Switching to an existing window returns at once, so no new window is
                        // created and no zoom happens.
                        InteractionWindow.ActiveWindow = switchTo;
                        return;
                    }
                }

                // A new window opens either when no window shows the sheet or when the sheet is
                // already active and cloning was requested. Without cloning, an already-active
                // sheet leaves everything unchanged.
                if (cloneIfCurrent || targetSheet != sheet)
                {
                    GraphicsWindow window = (GraphicsWindow)MainFormManager.CreateDrawingWindow(new CreateDrawingWindowInfo(sheet));
                    // A freshly created window is zoomed to fit the whole sheet.
                    window.ZoomExtents(false, false, false);
                }
                return;
            }
        }

        /// <summary>
        /// Handle the Completed operation if necessary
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

        #region "Internal"
        IDrawingSheet sheet;
        readonly bool cloneIfCurrent; // only clone the current window if this is set to true
        #endregion
    }
}
