/*
 * Maps superblock numbers to block volumes and is built through Create. SetBlockVolume inserts
 * only under a number with no entry, while AddBlockVolume adds with no check; RemoveBlockVolume
 * drops only entries holding a non-null volume.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.BlockModeler
{
  public class BlockVolumeTable
  {
    private readonly IDictionary<int, IBlockVolume> hexBlock2blkVolume;

    BlockVolumeTable()
    {
      hexBlock2blkVolume = new Dictionary<int, IBlockVolume>();
    }

    /// <summary>
    /// !< Factory method
    /// </summary>
    /// <returns></returns>
    public static BlockVolumeTable Create()
    {
      return new BlockVolumeTable();
    }

    public void Reset()
    {
      hexBlock2blkVolume.Clear();
    }

    public bool GetBlockVolume(int superb, out IBlockVolume blkVolume)
    {
      blkVolume = null;

      try
      {
        return hexBlock2blkVolume.TryGetValue(superb, out blkVolume);
      }
      catch (ArgumentException)
      {
        return false;
      }
    }

    public bool SetBlockVolume(int superb, IBlockVolume blkVolume)
    {
      IBlockVolume oldBlock;
      // Returns false and keeps the stored volume when the superblock already has one.
      if (!GetBlockVolume(superb, out oldBlock) && (oldBlock == null))
      {
        hexBlock2blkVolume.Add(superb, blkVolume);
        return true;
      }

      return false;
    }

    public void RemoveBlockVolume(int superb)
    {
      IBlockVolume oldBlock = null;
      if (GetBlockVolume(superb, out oldBlock) && (oldBlock != null))
      {
        hexBlock2blkVolume.Remove(superb);
      }
    }

    public ICollection<IBlockVolume> BlockVolumes
    {
      get
      {
        return hexBlock2blkVolume.Values;
      }
    }

    public ICollection<int> Keys
    {
      get
      {
        // Live view of the superblock numbers in use.
        return hexBlock2blkVolume.Keys;
      }
    }

    public void AddBlockVolume(int key, IBlockVolume blkVolume)
    {
      // A key already present makes Dictionary.Add throw ArgumentException, unlike SetBlockVolume,
      // which returns false.
      hexBlock2blkVolume.Add(key, blkVolume);
    }
  }

}
