// Stand-in for DevComponents.AdvTree.ColumnWidth (tree control of the ribbon suite, no registry serves it): the width
// of a tree column: absolute pixels, a percentage of the tree's width (Relative), or sized to its content.
namespace DevComponents.AdvTree
{
    public class ColumnWidth
    {
        public int Absolute { get; set; } = 100;

        /// <summary>A percentage of the tree's width; 0 for none.</summary>
        public int Relative { get; set; }

        public bool AutoSize { get; set; }

        /// <summary>The width in pixels in a tree of this width.</summary>
        internal int GetWidth(int treeWidth) => Relative > 0 ? treeWidth * Relative / 100 : Absolute;
    }
}
