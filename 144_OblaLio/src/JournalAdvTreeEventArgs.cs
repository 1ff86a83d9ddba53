using System;
using DevComponents.AdvTree;

namespace OblaLio
{
    /// <summary>
    /// A journaled action on one node of a <see cref="JournalAdvTree"/>.
    /// </summary>
    public class JournalAdvTreeEventArgs : EventArgs
    {
        public JournalAdvTreeEventArgs(Node node)
        {
            Node = node;
        }

        public Node Node { get; }
    }
}
