using System;

namespace OblaLio
{
    /// <summary>Modification lock type</summary>
    [Flags]
    public enum ModificationLockType
    {
        /// <summary>Bodies are not modification locked</summary>
        None = 0x00,
        /// <summary>Bodies are modification locked</summary>
        DefinitionLocked = 0x01,
        /// <summary>Bodies are modification locked (a beam's section body under its saved properties)</summary>
        WithTimestamps = DefinitionLocked,
        /// <summary>Bodies are modification locked (the lock command's spelling)</summary>
        Locked = DefinitionLocked,
        /// <summary>Bodies are not modification locked (the lock command's spelling)</summary>
        Unlocked = None,
        /// <summary>Bodies are modification locked (146 LockBodiesScriptGenerator's spelling)</summary>
        Active = DefinitionLocked,
        /// <summary>Bodies are modification locked (156 ViewHelper.LockBodies' spelling for locked)</summary>
        OneWay = DefinitionLocked,
        /// <summary>Bodies are not modification locked (modification allowed; the export mapping's spelling)</summary>
        Allow = None
    }
}
