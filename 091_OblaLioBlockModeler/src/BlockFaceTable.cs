/*
 * Maps block faces to string keys of two kinds: four corner numbers in sorted order, or a
 * superblock number with an optional top marker. GetFaceKey builds both, and each get, set and
 * remove overload rebuilds the key from its arguments before touching the dictionary. Set methods
 * insert only under absent keys, while AddBlockFace adds directly.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.BlockModeler
{
  public class BlockFaceTable
  {
    private readonly IDictionary<string, IBlockFace> hexFace2BlkFace;

    BlockFaceTable()
    {
      hexFace2BlkFace = new Dictionary<string, IBlockFace>();
    }

    /// <summary>
    /// Copies the other table's entries one key at a time through its Keys view; keys whose stored
    /// face is null are not copied.
    /// </summary>
    public BlockFaceTable(ref BlockFaceTable other)
    {
      hexFace2BlkFace = new Dictionary<string, IBlockFace>();
      foreach (string key in other.Keys)
      {
        IBlockFace blkFace;
        other.GetBlockFace(key, out blkFace);
        if (blkFace != null)
        {
          AddBlockFace(key, blkFace);
        }
      }

    }

    /// <summary>
    ///  !< Factory method
    /// </summary>
    /// <returns></returns>
    public static BlockFaceTable Create()
    {
      return new BlockFaceTable();
    }

    public void Reset()
    {
      hexFace2BlkFace.Clear();
    }

    /// <summary>
    /// Sorts the first four corners so that any order of the same corners gives one key, then
    /// appends superb and a "-top" suffix when top is above zero. Each corner is followed by a comma.
    /// For example, corners {9,2,5,4} give "2,4,5,9,-1". For superb=3 and top=1 the key is "3-1". The ublock parameter never reaches
    /// the key, so faces that differ only by ublock get the same key.
    /// </summary>
    public static string GetFaceKey(int[] cornerNums, int superb = -1, int ublock = -1, int top = 0)
    {
      var key = new string("".ToCharArray());

      if (cornerNums != null)
      {
        int[] incs = new int[] { cornerNums[0], cornerNums[1], cornerNums[2], cornerNums[3] };
        // Each pass i swaps in any smaller later value, leaving the smallest of the rest at
        // position i: {9,2,5,4} goes to {2,9,5,4}, then {2,4,9,5}, then {2,4,5,9}.
        for (int i = 0; i < 3; i++)
        {
          for (int j = i + 1; j < 4; j++)
          {
            if (incs[j] < incs[i])
            {
              int temp = incs[i];
              incs[i] = incs[j];
              incs[j] = temp;
            }
          }
        }

        for (int i = 0; i < 4; i++)
        {
          key += incs[i] + ",";
        }
      }
      key += superb;

      if (top > 0)
      {
        key += "-" + top;
      }

      return key;
    }

    public bool GetBlockFace(string key, out IBlockFace blkFace)
    {
      blkFace = null;

      try
      {
        // A null key makes the dictionary throw ArgumentNullException, a subclass of
        // ArgumentException, so the lookup returns false instead.
        return hexFace2BlkFace.TryGetValue(key, out blkFace);
      }
      catch (ArgumentException)
      {
        return false;
      }
    }

    public bool GetBlockFace(int[] corners, out IBlockFace blkFace)
    {
      blkFace = null;

      // Uses the default superb of -1, so these keys end in ",-1" and match only faces stored
      // through the corner overloads.
      var key = GetFaceKey(corners);
      return GetBlockFace(key, out blkFace);
    }

    public bool GetSUBlockFace(int superb, int ublock, int top, out IBlockFace blkFace)
    {
      blkFace = null;
      // With no corners the key is just the superblock, plus "-top" when top is above zero, so it
      // never clashes with corner keys, which contain commas.
      var key = GetFaceKey(null, superb, ublock, top);
      return GetBlockFace(key, out blkFace);
    }

    public bool SetBlockFace(int[] corners, IBlockFace BlkFace)
    {
      IBlockFace oldFace = null;
      var key = GetFaceKey(corners);
      // Adds only when the key is absent; an existing face, even a null one, is kept and false is
      // returned.
      if (!GetBlockFace(corners, out oldFace) && (oldFace == null))
      {
        hexFace2BlkFace.Add(key, BlkFace);
        return true;
      }

      return false;
    }

    public bool SetSUBlockFace(int superb, int ublock, int top, IBlockFace BlkFace)
    {
      IBlockFace oldFace = null;
      var key = GetFaceKey(null, superb, ublock, top);
      if (!GetSUBlockFace(superb, ublock, top, out oldFace) && (oldFace == null))
      {
        hexFace2BlkFace.Add(key, BlkFace);
        return true;
      }

      return false;
    }

    public void RemoveFace(int[] corners)
    {
      IBlockFace oldFace = null;
      var key = GetFaceKey(corners);
      if (GetBlockFace(key, out oldFace) && (oldFace != null))
      {
        hexFace2BlkFace.Remove(key);
      }
    }

    public void RemoveFace(int superb, int ublock, int top)
    {
      IBlockFace oldFace = null;
      var key = GetFaceKey(null, superb, ublock, top);
      if (GetBlockFace(key, out oldFace) && (oldFace != null))
      {
        hexFace2BlkFace.Remove(key);
      }
    }

    public ICollection<IBlockFace> Faces
    {
      get
      {
        return hexFace2BlkFace.Values;
      }
    }

    public ICollection<string> Keys
    {
      get
      {
        return hexFace2BlkFace.Keys;
      }
    }

    public void AddBlockFace(string key, IBlockFace blkFace)
    {
      // Unlike SetBlockFace, adds without checking, so a key already present makes Add throw
      // ArgumentException.
      hexFace2BlkFace.Add(key, blkFace);
    }
  }

}
