/*
 * Detects block faces and volumes whose type has changed between two points in time.
 * StoreCurrentState snapshots the type of every keyed face and every volume of a HexaBlocking.
 * GetChangedBlockEntities later updates the same blocking and reports entities whose key is absent
 * from the snapshot or whose type differs. StoreCurrentState must run first; with an empty
 * snapshot every keyed entity counts as changed.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.BlockModeler
{
  internal class BlockTopologyTracker
  {
    private readonly IDictionary<string, HexaBlockType> hexaFaceTypes;
    private readonly IDictionary<int, HexaBlockType> hexaBlockTypes;

    public BlockTopologyTracker()
    {
      this.hexaFaceTypes = new Dictionary<string, HexaBlockType>();
      this.hexaBlockTypes = new Dictionary<int, HexaBlockType>();
    }

    public bool GetBlockFaceType(string key, out HexaBlockType type)
    {
      type = 0;
      try
      {
        return this.hexaFaceTypes.TryGetValue(key, out type);
      }
      catch (ArgumentException)
      {
        return false;
      }
    }

    public bool GetBlockVolumeType(int key, out HexaBlockType type)
    {
      type = 0;
      try
      {
        return this.hexaBlockTypes.TryGetValue(key, out type);
      }
      catch (ArgumentException)
      {
        return false;
      }
    }

    public string GetBlockFaceKey(IBlockFace blkFace)
    {
      string key = null;
      // Ogrid faces are keyed by corners, e.g. "2,4,5,9,-1"; Scylinder faces by superblock only,
      // so each superblock gives one key; Dcylinder and Wcylinder faces by superblock plus top, so
      // superblock 4 gives "4-1" for the top face and "4" for the other. Any other type yields
      // null, and both passes skip that face.
      if (blkFace.HexaBlockType == HexaBlockType.Ogrid)
      {
        key = BlockFaceTable.GetFaceKey(blkFace.CornerNumbers);
      }
      else if (blkFace.HexaBlockType == HexaBlockType.Scylinder)
      {
        key = BlockFaceTable.GetFaceKey(null, blkFace.SuperBlock, blkFace.UBlockNumber);
      }
      else if ((blkFace.HexaBlockType == HexaBlockType.Dcylinder) ||
               (blkFace.HexaBlockType == HexaBlockType.Wcylinder))
      {
        key = BlockFaceTable.GetFaceKey(null, blkFace.SuperBlock, blkFace.UBlockNumber,
          blkFace.TopFace ? 1 : 0);
      }

      return key;
    }

    public int GetBlockVolumeKey(IBlockVolume blkVolume)
    {
      return blkVolume.SuperBlock;
    }

    //!< Clear off all data
    public void Reset()
    {
      this.hexaFaceTypes.Clear();
      this.hexaBlockTypes.Clear();
    }

    public void StoreCurrentState(IHexaBlocking ihexaBlk)
    {
      // ihexaBlk must be a HexaBlocking; any other type makes the cast null and the ScmBlocking
      // access throw NullReferenceException.
      var _hexaBlk = ihexaBlk as HexaBlocking;

      Reset();
      foreach (IBlockFace blkFace in _hexaBlk.ScmBlocking.BlockFaces)
      {
        string iKey = GetBlockFaceKey(blkFace);
        HexaBlockType iType = 0;
        // When several faces share a key, the type of the first one is kept.
        if ((iKey != null) && (!GetBlockFaceType(iKey, out iType)))
        {
          this.hexaFaceTypes.Add(iKey, blkFace.HexaBlockType);
        }
      }

      foreach (IBlockVolume blkVolume in _hexaBlk.ScmBlocking.BlockVolumes)
      {
        int iKey = GetBlockVolumeKey(blkVolume);
        HexaBlockType iType = 0;
        if (!GetBlockVolumeType(iKey, out iType))
        {
          this.hexaBlockTypes.Add(iKey, blkVolume.HexaBlockType);
        }
      }
    }

    public void GetChangedBlockEntities(IHexaBlocking ihexaBlk, out ICollection<IBlockFace> changedBlockFaces,
      out ICollection<IBlockVolume> changedBlockVolumes)
    {
      var _hexaBlk = ihexaBlk as HexaBlocking;

      _hexaBlk.ScmBlocking.UpdateBlockEntities(false, true);
      changedBlockFaces = new List<IBlockFace>();
      changedBlockVolumes = new List<IBlockVolume>();

      foreach (IBlockFace blkFace in _hexaBlk.ScmBlocking.BlockFaces)
      {
        string iKey = GetBlockFaceKey(blkFace);
        HexaBlockType iType = 0;
        if (iKey != null)
        {
          if (!GetBlockFaceType(iKey, out iType) || (iType != blkFace.HexaBlockType))
          {
            changedBlockFaces.Add(blkFace);
          }
        }
      }

      // Only current volumes are visited, so a volume in the snapshot that no longer exists is not
      // reported.
      foreach (IBlockVolume blkVolume in _hexaBlk.ScmBlocking.BlockVolumes)
      {
        int iKey = GetBlockVolumeKey(blkVolume);
        HexaBlockType iType = 0;
        if (!GetBlockVolumeType(iKey, out iType) || (iType != blkVolume.HexaBlockType))
        {
          changedBlockVolumes.Add(blkVolume);
        }
      }
    }
  }
}
