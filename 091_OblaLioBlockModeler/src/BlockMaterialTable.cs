/*
 * Maps hex ids to block materials; Create is the only way to build one, as the constructor is
 * private. SetBlockMaterial inserts only for an id with no entry and returns false otherwise, and
 * RemoveBlockMaterial drops only entries holding a non-null material.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.BlockModeler
{
  public class BlockMaterialTable
  {
    private readonly IDictionary<int, IBlockMaterial> hexId2BlockMatl;

    BlockMaterialTable()
    {
      hexId2BlockMatl = new Dictionary<int, IBlockMaterial>();
    }

    public static BlockMaterialTable Create()
    {
      return new BlockMaterialTable();
    }

    public void Reset()
    {
      hexId2BlockMatl.Clear();
    }

    public bool GetBlockMaterial(int hexId, out IBlockMaterial blockMatl)
    {
      blockMatl = null;

      try
      {
        // Returns false with blockMatl null when the id has no entry.
        return hexId2BlockMatl.TryGetValue(hexId, out blockMatl);
      }
      catch (ArgumentException)
      {
        return false;
      }
    }

    public bool SetBlockMaterial(int hexId, IBlockMaterial blockMatl)
    {
      IBlockMaterial oldMaterial;
      if (!GetBlockMaterial(hexId, out oldMaterial) && (oldMaterial == null))
      {
        hexId2BlockMatl.Add(hexId, blockMatl);
        return true;
      }

      return false;
    }

    public void RemoveBlockMaterial(int hexId)
    {
      IBlockMaterial oldMaterial = null;
      if (GetBlockMaterial(hexId, out oldMaterial) && (oldMaterial != null))
      {
        hexId2BlockMatl.Remove(hexId);
      }
    }

    public ICollection<IBlockMaterial> BlockMaterials
    {
      get
      {
        // Live value view, emptied by Reset.
        return hexId2BlockMatl.Values;
      }
    }
  }

}
