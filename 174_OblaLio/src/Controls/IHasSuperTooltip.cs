using DevComponents.DotNetBar;

namespace OblaLio.Controls
{
    /// <summary>
    /// Represents a control that supports a SuperTooltip.
    /// </summary>
    public interface IHasSuperTooltip
    {
        /// <summary>
        /// Gets the SuperTooltip for this control instance.
        /// </summary>
        SuperTooltip SuperTooltip { get; }
    }
}
