using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// An instance of a block: the block's id, the block's notes (with its first instance only),
    /// and the instance's x and y directions and scale.
    /// </summary>
    [Serializable]
    public class PmiAnnotationBlockInstance : PmiAnnotation
    {
        public int BlockID { get; set; }

        public BlockNoteList BlockNoteList { get; set; }

        public double[] DirX { get; set; }

        public double[] DirY { get; set; }

        public double Scale { get; set; }
    }
}
