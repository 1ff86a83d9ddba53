/*
 * Orders autosave items newest first by comparing the second item's file last write time against
 * the first's, read from disk on every comparison.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using System.Collections;
using System.IO;

namespace OblaLio
{
    class CompareAutosaveItemInfo : IComparer<AutosaveItem>
    {
        public int Compare(AutosaveItem as1, AutosaveItem as2)
        {
            FileInfo fileInfo1 = new FileInfo(as1.FullName);
            FileInfo fileInfo2 = new FileInfo(as2.FullName);
            return DateTime.Compare(fileInfo2.LastWriteTime, fileInfo1.LastWriteTime);
        }
    }
}
