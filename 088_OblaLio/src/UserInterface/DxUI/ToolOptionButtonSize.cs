using System.Drawing;

namespace OblaLio.UserInterface.DxUI
{
    /// <summary>
    /// Enum that defines the size of the tool option button.
    /// </summary>
    public enum ToolOptionButtonSize
    {
        /// <summary> Small Size Button. </summary>
        Small,

        /// <summary> Large Size Button. </summary>
        Large,

        /// <summary> The dialogs' spellings: a normal button is small, a full one large. </summary>
        Normal = Small,
        Full = Large,
    }
}
