namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// The snap manager's process-wide switches. The snapping itself is done through the
    /// context's <see cref="ISnapManager"/>.
    /// </summary>
    public class SnapManager
    {
        /// <summary>
        /// Set while a handle goes to a value typed into its dimension, so the typed value is
        /// taken as it is and not snapped.
        /// </summary>
        public static readonly Flag DisableSnapInHandleDimensionEntry = new Flag(false);

        /// <summary>
        /// Set while an annotation is dragged together with selected sketch curves: grid snapping is
        /// overridden then, and the snap-grid toggle is disabled.
        /// </summary>
        public bool SnapGridOverride { get; set; }
    }
}
