/*
 * Stores three settable static MouseButtons values, named for journal down, up and move events,
 * and offers a check of which buttons are held right now.
 */
using System.Windows.Forms;

namespace OblaLio
{
    public static class ButtonHelper
    {
        #region Static Fields

        /// <summary>
        /// Static, so each value is shared across the whole process and starts as MouseButtons.None
        /// until something assigns it.
        /// </summary>
        private static MouseButtons lastJournalMouseButtonDown;
        private static MouseButtons lastJournalMouseButtonUp;
        private static MouseButtons lastJournalMouseButtonMove;

        #endregion

        #region Static Properties

        public static MouseButtons LastJournalMouseButtonDown
        {
            get
            {
                return lastJournalMouseButtonDown;
            }
            set
            {
                lastJournalMouseButtonDown = value;
            }
        }
        public static MouseButtons LastJournalMouseButtonUp
        {
            get
            {
                return lastJournalMouseButtonUp;
            }
            set
            {
                lastJournalMouseButtonUp = value;
            }
        }
        public static MouseButtons LastJournalMouseButtonMove
        {
            get
            {
                return lastJournalMouseButtonMove;
            }
            set
            {
                lastJournalMouseButtonMove = value;
            }
        }

        #endregion Static Properties

        #region Static Methods

        //Check the buttons that are currently pressed.
        public static bool IsPressed(MouseButtons buttons)
        {
            // The mask test is true only when every flag in buttons is down, and other held
            // buttons don't matter: Left passes while Left and Right are both held, and
            // MouseButtons.None always yields true.
            return (Control.MouseButtons & buttons) == buttons;
        }

        #endregion

    }
}
