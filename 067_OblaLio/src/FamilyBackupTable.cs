/*
 * Ensures each family is backed up at most once until Clear. For a family already backed up or
 * recorded as created, Backup returns null instead of a fresh undo action.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    class FamilyBackupTable
    {
        private readonly HashSet<Family> backedUp = new HashSet<Family>();

        public void RecordCreation(Family family)
        {
            backedUp.Add(family);
        }

        public IUndoAction Backup(Family family)
        {
            if (backedUp.Contains(family))
            {
                return null;
            }

            backedUp.Add(family);
            return family.Backup();
        }

        public void Clear()
        {
            backedUp.Clear();
        }
    }
}
