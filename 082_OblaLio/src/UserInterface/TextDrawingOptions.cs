/*
 * An immutable set of text-drawing flags plus an indent, set once by the constructor and read back
 * through getters. Because it is a struct, default(TextDrawingOptions) has every flag false,
 * IsVisible included, and an indent of zero.
 */
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Contains options for drawing text.
    /// </summary>
    public struct TextDrawingOptions
    {
        private readonly bool isVisible;
        private readonly bool isFocused;
        private readonly bool isMultiline;
        private readonly bool isInformational;
        private readonly bool isHighlighted;
        private readonly int indent;

        /// <summary>
        /// isHighlighted and indent are optional and default to false and 0. The first four flags
        /// must always be passed. indent is stored as given, with no range check, so negative
        /// values pass through.
        /// </summary>
        public TextDrawingOptions(bool isVisible,
            bool isFocused,
            bool isMultiline,
            bool isInformational,
            bool isHighlighted = false,
            int indent = 0)
        {
            this.isVisible = isVisible;
            this.isFocused = isFocused;
            this.isMultiline = isMultiline;
            this.isInformational = isInformational;
            this.isHighlighted = isHighlighted;
            this.indent = indent;
        }

        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }
        }

        public bool IsFocused
        {
            get
            {
                return this.isFocused;
            }
        }

        public bool IsHighlighted
        {
            get
            {
                return this.isHighlighted;
            }
        }

        public bool IsMultiline
        {
            get
            {
                return this.isMultiline;
            }
        }

        public bool IsInformational
        {
            get
            {
                return this.isInformational;
            }
        }

        public int Indent
        {
            get
            {
                return this.indent;
            }
        }
    }
}
