using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// The move drawing view to sheet command.
    /// </summary>
    public sealed class MoveDrawingViewToSheetCommand : ICommand
    {
        /// <summary>
        /// Executes the command to move the specified drawing view(s) to the specified sheet.
        /// </summary>
        /// <param name="sheet">Th sheet to move to</param>
        /// <param name="views">The drawing views</param>
        /// <returns>If the command executed</returns>
        public static bool Execute(IDrawingSheet sheet, IEnumerable<IDrawingView> views)
        {
            MoveDrawingViewToSheetCommand cmd = new MoveDrawingViewToSheetCommand(sheet, views);
            return Session.Current.ExecuteCommand(cmd);
        }

        #region "Constructors"
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sheet"> target sheet </param>
        /// <param name="views"> target sheet views </param>
        public MoveDrawingViewToSheetCommand(IDrawingSheet sheet, IEnumerable<IDrawingView> views)
        {
            this.sheet = sheet;
            // A null sequence becomes an empty array, and the views are copied into an array so
            // later enumeration always sees the same set.
            this.views = ArrayHelper.Create(views ?? EmptyCollection<IDrawingView>.Default);
        }
        #endregion
        #region "Properties"
        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name => DrawingViewHelper.GetSetSheetOfViewCommandName(sheet, views);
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
            while (true)
            {
                // The target sheet is only checked at apply time, because the constructor accepts
                // null.
                Argument.IsNotNull(nameof(sheet), sheet);

                List<IDrawingView> moveList = new List<IDrawingView>(views.Length);
                foreach (IDrawingView view in views)
                {
                    // Views that cannot move are skipped rather than failing the whole command. A
                    // warning is reported only when the helper gives a non-empty message.
                    if (DrawingViewHelper.CanSetSheetOfView(view, sheet, out string errorMessage))
                    {
                        moveList.Add(view);
                    }
                    else if (!string.IsNullOrEmpty(errorMessage))
                    {
                        Session.Current.StatusQueue.ReportStatus(errorMessage, StatusMessageType.Warning);
                    }
                }

                // If no view can move, for example with an empty input or when every view was
                // rejected, the command fails with an empty message and nothing is moved.
                if (moveList.Count < 1)
                {
                    throw CommandException.Create(string.Empty);
                }

                DrawingViewHelper.SetSheetOfViews(sheet, moveList);
                // Switches to the target sheet's window without cloning, so the active window
                // afterwards shows the sheet the views were moved to.
                OpenDrawingSheetWindowCommand.Execute(sheet, false);
                ((IHasSelection)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext).Selection = new CollectionConverter<IDrawingView, IEvaluation>(moveList);
                return;
            }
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

        #region "Internal"
        // Operation arguments
        IDrawingSheet sheet;
        readonly IDrawingView[] views;
        #endregion
    }
}
