/*
 * Keeps, per hex id, a collection of the block faces that belong to it, and is built only through
 * Create. SetBlockFaces stores a whole collection once per id, while AddBlockFace grows the
 * collection one face at a time.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.BlockModeler
{
  public class BlockToFacesTable
  {
    private readonly IDictionary<int, ICollection<IBlockFace>> hexId2BlockFaces;

    BlockToFacesTable()
    {
      hexId2BlockFaces = new Dictionary<int, ICollection<IBlockFace>>();
    }

    public static BlockToFacesTable Create()
    {
      return new BlockToFacesTable();
    }

    public void Reset()
    {
      hexId2BlockFaces.Clear();
    }

    public bool GetBlockFaces(int hexId, out ICollection<IBlockFace> blockFaces)
    {
      blockFaces = null;

      try
      {
        return hexId2BlockFaces.TryGetValue(hexId, out blockFaces);
      }
      catch (ArgumentException)
      {
        return false;
      }
    }

    public bool SetBlockFaces(int hexId, ICollection<IBlockFace> blockFaces)
    {
      ICollection<IBlockFace> oldFaces;
      if (!GetBlockFaces(hexId, out oldFaces) && oldFaces == null)
      {
        // The caller's collection itself is stored, so later AddBlockFace calls for this id add
        // into it.
        hexId2BlockFaces.Add(hexId, blockFaces);
        return true;
      }

      return false;
    }
    public void AddBlockFace(int hexId, IBlockFace blockFace)
    {
      ICollection<IBlockFace> oldFaces;
      // The first face added for an id creates its List.
      if (!GetBlockFaces(hexId, out oldFaces) && oldFaces == null)
      {
        hexId2BlockFaces.Add(hexId, new List<IBlockFace>());
      }

      // Contains keeps each face once per id, so adding the same face twice leaves one copy.
      if (!hexId2BlockFaces[hexId].Contains(blockFace))
      {
        hexId2BlockFaces[hexId].Add(blockFace);
      }
    }

    public void RemoveBlockFaces(int hexId)
    {
      ICollection<IBlockFace> OldFaces = null;
      if (GetBlockFaces(hexId, out OldFaces) && OldFaces != null)
      {
        hexId2BlockFaces.Remove(hexId);
      }
    }

  }
}
