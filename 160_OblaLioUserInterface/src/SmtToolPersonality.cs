/*
 * Tracks whether a tool is in sheet-metal mode for one interaction window, holding the flag as the
 * only mutable state. Update switches the mode and reports whether it changed. While
 * LegacyHelper.SheetMetalTabRework is false, entering sheet-metal mode attaches a static
 * preselection hit-list handler to the window, and leaving it detaches that handler. Disposal
 * switches back to Normal.
 */
namespace OblaLio.UserInterface
{
    public class SmtToolPersonality : Disposable
    {
        #region disposable

        /// <summary>
        /// Resetting to Normal on dispose detaches the handler if sheet-metal mode was active, so
        /// the window stops calling it once this object is gone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Update(SmtToolPersonalityType.Normal);
            }
            base.Dispose(disposing);
        }
        #endregion

        #region fields and internals
        private bool isSheetMetal;
        #endregion

        #region ctor

        public SmtToolPersonality(IInteractionWindow window)
        {
            this.window = window;
        }
        #endregion

        #region state
        public bool IsSheetMetal
        {
            get { return isSheetMetal; }
        }
        #endregion

        #region shcanges

        public bool Update(SmtToolPersonalityType personality)
        {
            var newValue = personality == SmtToolPersonalityType.SheetMetal;
            // Returning early on an unchanged mode keeps the handler from being attached twice or
            // detached when never attached; for example, two SheetMetal calls subscribe once and
            // the second returns false.
            if (newValue == isSheetMetal)
            {
                return false;
            }
            isSheetMetal = newValue;

            if (!LegacyHelper.SheetMetalTabRework)
            {
                if (isSheetMetal)
                {
                    window.PreselectionHitListChanged += SheetMetalUpselector.HandlePreselectionHitListChanged;
                }
                else
                {
                    window.PreselectionHitListChanged -= SheetMetalUpselector.HandlePreselectionHitListChanged;
                }
            }

            return true;
        }
        #endregion

        #region data
        public static Flag ForceSheetMetal = (Flag)false;
        /// <summary>
        /// contains current application main window.
        /// </summary>
        private readonly IInteractionWindow window;
        #endregion
    }
}
