using System;
using System.Collections.Generic;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The notes of a block, passed with the first instance of the block.
    /// </summary>
    [Serializable]
    public class BlockNoteList : List<BlockNote>
    {
    }
}
