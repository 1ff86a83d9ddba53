/*
 * Holds one BlockBodyMesh per material id and is built only through Create. SetBlockMesh adds a
 * mesh only for a material id that has none yet and returns false otherwise, so replacing a mesh
 * needs RemoveBlockMesh first.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.BlockModeler
{
  public class BlockMeshTable
  {
    private readonly IDictionary<int, BlockBodyMesh> matlId2BlockMesh;

    BlockMeshTable()
    {
      matlId2BlockMesh = new Dictionary<int, BlockBodyMesh>();
    }

    public static BlockMeshTable Create()
    {
      return new BlockMeshTable();
    }

    public void Reset()
    {
      matlId2BlockMesh.Clear();
    }

    public bool GetBlockMesh(int matlId, out BlockBodyMesh BlockMesh)
    {
      BlockMesh = null;
      try
      {
        return matlId2BlockMesh.TryGetValue(matlId, out BlockMesh);
      }
      catch (ArgumentException)
      {
        return false;
      }
    }

    public bool SetBlockMesh(int matlId, BlockBodyMesh BlockMesh)
    {
      BlockBodyMesh oldMesh;
      if (!GetBlockMesh(matlId, out oldMesh) && (oldMesh == null))
      {
        matlId2BlockMesh.Add(matlId, BlockMesh);
        return true;
      }

      return false;
    }

    public void RemoveBlockMesh(int matlId)
    {
      BlockBodyMesh oldMesh = null;
      // A material id mapped to a null mesh stays in the table.
      if (GetBlockMesh(matlId, out oldMesh) && (oldMesh != null))
      {
        matlId2BlockMesh.Remove(matlId);
      }
    }

    public ICollection<BlockBodyMesh> BlockMeshes
    {
      get
      {
        // Live view of the stored meshes, so meshes added or removed later show through it.
        return matlId2BlockMesh.Values;
      }
    }
  }

}
