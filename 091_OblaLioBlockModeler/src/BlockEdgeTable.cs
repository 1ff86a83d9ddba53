/*
 * Maps block edges to an unordered pair of vertex numbers, so (3,7) and (7,3) find the same edge.
 * Instances come only from Create, as the constructor is private. Each pair is turned into a
 * string key by GetEdgeKey, and the get, set and remove methods all go through that key.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.BlockModeler
{
  public class BlockEdgeTable
  {
    private readonly IDictionary<string, IBlockEdge> hexEdge2BlkEdge;

    BlockEdgeTable()
    {
      hexEdge2BlkEdge = new Dictionary<string, IBlockEdge>();
    }

    /// <summary>
    /// !< Factory method
    /// </summary>
    /// <returns></returns>
    public static BlockEdgeTable Create()
    {
      return new BlockEdgeTable();
    }

    public void Reset()
    {
      hexEdge2BlkEdge.Clear();
    }

    /// <summary>
    /// The smaller number comes first, then the digits are joined with an underscore. For example,
    /// (7,3) gives "3_7". Pairs such as (1,23) and (12,3) give "1_23" and "3_12".
    /// </summary>
    public string GetEdgeKey(int startVertNum, int endVertNum)
    {
      var key = new string("".ToCharArray());
      if (endVertNum < startVertNum)
      {
        var temp = startVertNum;
        startVertNum = endVertNum;
        endVertNum = temp;
      }

      key += startVertNum.ToString() + "_" + endVertNum;
      return key;
    }

    public bool GetBlockEdge(int startVertNum, int endVertNum, out IBlockEdge blkEdge)
    {
      blkEdge = null;

      try
      {
        var key = GetEdgeKey(startVertNum, endVertNum);
        // Returns false and leaves blkEdge null when the pair has no entry.
        return hexEdge2BlkEdge.TryGetValue(key, out blkEdge);
      }
      catch (ArgumentException)
      {
        return false;
      }
    }

    public bool SetBlockEdge(int startVertNum, int endVertNum, IBlockEdge blkEdge)
    {
      IBlockEdge oldEdge;
      // Adds only when the pair has no entry; a duplicate pair returns false and keeps the edge
      // already stored, so callers must remove it first to replace it.
      if (!GetBlockEdge(startVertNum, endVertNum, out oldEdge) && (oldEdge == null))
      {
        var key = GetEdgeKey(startVertNum, endVertNum);
        hexEdge2BlkEdge.Add(key, blkEdge);
        return true;
      }

      return false;
    }

    public void RemoveBlockEdge(int startVertNum, int endVertNum)
    {
      IBlockEdge oldEdge = null;
      // An entry whose stored edge is null is left in place.
      if (GetBlockEdge(startVertNum, endVertNum, out oldEdge) && (oldEdge != null))
      {
        var key = GetEdgeKey(startVertNum, endVertNum);
        hexEdge2BlkEdge.Remove(key);
      }
    }

    public ICollection<IBlockEdge> BlockEdges
    {
      get
      {
        // The dictionary's live value view, so later adds, removes and Reset show through it.
        return hexEdge2BlkEdge.Values;
      }
    }

  }
}
