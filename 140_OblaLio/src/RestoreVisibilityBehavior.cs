using System.Xml.Serialization;

namespace OblaLio
{
    public enum RestoreVisibilityBehavior
    {
        /// <summary>
        /// Default is 0, which means neither Visible nor Hidden has been chosen.
        /// </summary>
        Default = 0,
        Visible = 1,
        Hidden = 2,
    }
}
