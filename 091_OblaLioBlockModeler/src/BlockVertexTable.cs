/*
 * Maps vertex numbers to block vertices, one per number, created only through Create. Lookups
 * return false with a null vertex for unknown numbers, SetBlockVertex refuses a number already
 * present, and RemoveBlockVertex deletes only an entry holding a non-null vertex.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.BlockModeler
{
  public class BlockVertexTable
  {
    private readonly IDictionary<int, IBlockVertex> hexVertex2BlkVertex;

    BlockVertexTable()
    {
      hexVertex2BlkVertex = new Dictionary<int, IBlockVertex>();
    }

    /// <summary>
    /// !< Factory method
    /// </summary>
    /// <returns></returns>
    public static BlockVertexTable Create()
    {
      return new BlockVertexTable();
    }

    public void Reset()
    {
      hexVertex2BlkVertex.Clear();
    }

    public bool GetBlockVertex(int vnum, out IBlockVertex blkVertex)
    {
      blkVertex = null;

      try
      {
        return hexVertex2BlkVertex.TryGetValue(vnum, out blkVertex);
      }
      catch (ArgumentException)
      {
        return false;
      }
    }

    public bool SetBlockVertex(int vnum, IBlockVertex blkVertex)
    {
      IBlockVertex oldVert;
      // A second vertex for the same number returns false and the first one stays, so replacing it
      // needs RemoveBlockVertex first.
      if (!GetBlockVertex(vnum, out oldVert) && (oldVert == null))
      {
        hexVertex2BlkVertex.Add(vnum, blkVertex);
        return true;
      }

      return false;
    }

    public void RemoveBlockVertex(int vnum)
    {
      IBlockVertex oldVert = null;
      if (GetBlockVertex(vnum, out oldVert) && (oldVert != null))
      {
        hexVertex2BlkVertex.Remove(vnum);
      }
    }

    public ICollection<IBlockVertex> BlockVertices
    {
      get
      {
        // Live value view of the dictionary.
        return hexVertex2BlkVertex.Values;
      }
    }
  }

}
