namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// The V17 scripting's own internal side of <see cref="InteractionMode"/>, which InteractionModeHelper
    /// converts to and from: no mode, touching the geometry directly, only projecting onto it, and Empty
    /// (no mode set), which reads back as ProjectAndSensor as None does. The program's SectionMode has no
    /// bit left for DirectTouch and Empty, so V17 keeps its own; the order is the helper's case order.
    /// </summary>
    public enum SectionMode
    {
        None,
        DirectTouch,
        Projection,
        Empty
    }
}
