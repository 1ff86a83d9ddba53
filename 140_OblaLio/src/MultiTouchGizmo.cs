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
    }
}
