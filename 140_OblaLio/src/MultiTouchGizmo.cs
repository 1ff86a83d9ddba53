using System.Xml.Serialization;

namespace OblaLio
{
    public enum MultiTouchGizmo
    {
        /// <summary>
        /// Right is 0 and is therefore the default side.
        /// </summary>
        Right = 0,
        Left = 1,
        // The options page's spellings: the default gizmo (its buttons select) and the switched
        // one (its buttons change the dynamic render mode).
        Selection = Right,
        DynamicRenderMode = Left,
    }
}
