using DevComponents.AdvTree;

namespace OblaLio
{
    /// <summary>
    /// A journaled click on a link in a node's text, with the value the user gave for it.
    /// </summary>
    public class JournalAdvTreeHyperlinkClickEventArgs : JournalAdvTreeEventArgs
    {
        public JournalAdvTreeHyperlinkClickEventArgs(Node node, string hyperlinkName, string value)
            : base(node)
        {
            HyperlinkName = hyperlinkName;
            Value = value;
        }

        /// <summary>
        /// The link's address in the node's markup.
        /// </summary>
        public string HyperlinkName { get; }

        public string Value { get; }
    }
}
