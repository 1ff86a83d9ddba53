using System;
using System.Windows.Forms;
using OblaLio.Journal;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public sealed class NewDesignAndDrawingSheetCommand : ICommand
    {
        private IInteractionWindow createdWindow;

        public static bool Execute()
        {
            return Session.Current.ExecuteCommand(new NewDesignAndDrawingSheetCommand());
        }

        #region ICommand Members

        public string Name
        {
            get { return NewDrawingSheetCommandResources.NewDesignAndDrawingSheetCommandName; }
        }

        public void Prepare()
        {
            // No additional prepare of the command is needed.
        }

        /// <summary>
        /// Opens an empty design window and then runs NewDrawingSheetCommand on it with no drawing,
        /// no empty sheet, no journalled detail settings and no autoscale.
        /// </summary>
        public void Apply()
        {
            createdWindow = null;
            // First create an empty design window
            DesignWindow dw = MainForm.CreateEmptyDesignWindow(null, false, true, false) as DesignWindow;
            if (dw != null)
            {
                // Then launch the NewDrawingSheetCommand
                NewDrawingSheetCommand cmd = new NewDrawingSheetCommand(dw, null, false, false, false);
                // The sheet command's window is taken only when it succeeds; if it fails, the
                // empty design window stays open and no settings are journalled.
                if (Session.Current.ExecuteCommand(cmd))
                {
                    createdWindow = cmd.CreatedWindow;
                }
                if (createdWindow != null)
                {
                    // pave over some of the icky xfer of settings and the Design does not go dirty on the first thing you do
                    JournalManager.Instance.JournalBeginInvoke(createdWindow.ActiveView.Host.Control, JournalSettings);
                }
            }
        }

        private void JournalSettings()
        {
            // Runs later through the journal, so the window or its object may have been deleted by
            // then; in that case nothing happens.
            if (createdWindow != null && createdWindow.Object != null && !createdWindow.Object.IsDeleted)
            {
                IDesign design = Design.GetDesign(createdWindow.Object);
                if (design != null)
                {
                    NewDesignHelper.JournalNewDesignSettings(design, createdWindow);
                }
            }
        }

        public void Complete()
        {
            // Since this isn't a modeless command, we do not need to implement Complete()
        }

        public void Finally(bool succeeded)
        {
            // We don't have to clean up after ourselves, so there is
            // no implementation of Finally().
        }

        public bool IsAborted
        {
            get { return false; }
        }

        #endregion
    }
}
