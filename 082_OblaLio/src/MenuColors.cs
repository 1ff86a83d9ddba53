/*
 * Groups six System.Drawing colors for a menu: background, text, disabled text, highlight fill and
 * outline, and separator.
 */
namespace OblaLio {
    using System.Drawing;

    /// <summary>
    /// Being a struct, assignment copies every color, and a default instance leaves each as
    /// Color.Empty.
    /// </summary>
    public struct MenuColors {
        public Color Background {
            get;
            set;
        }
        public Color Text {
            get;
            set;
        }
        public Color DisabledText {
            get;
            set;
        }
        public Color HighlightBackground {
            get;
            set;
        }
        public Color HighlightOutline {
            get;
            set;
        }
        public Color Separator {
            get;
            set;
        }
    }
}
