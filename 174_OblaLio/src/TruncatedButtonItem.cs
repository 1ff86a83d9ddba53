using System.ComponentModel;
using DevComponents.DotNetBar;

namespace OblaLio
{
    /// <summary>
    /// A ButtonItem that automatically truncates long text.
    /// </summary>
    public class TruncatedButtonItem : ButtonItem
    {
        /// <summary>
        /// Truncation happens only when Text is set. Changing MaxTextLength afterwards does not
        /// shorten the text already assigned.
        /// </summary>
        private int maxTextLength = 25;

        /// <summary>
        /// A ButtonItem that truncates long text.
        /// </summary>
        public TruncatedButtonItem()
        {
        }

        /// <summary>
        /// ButtonItem Text
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                string text = StringHelper.TruncateString(value, maxTextLength);
                base.Text = text;
            }
        }
        
        /// <summary>
        /// Maximum ButtonItem Text length if longer than this length, it gets truncated.
        /// </summary>
        [DefaultValue(25)]
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Maximum text length (truncated if longer)")]
        public int MaxTextLength
        {
            get
            {
                return maxTextLength;
            }
            set
            {
                maxTextLength = value;
            }
        }
    }
}
