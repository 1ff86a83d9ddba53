/*
 * Declares the result categories that the FDS/FER code can request: none, motion, reaction, cable
 * tension or fender force.
 */
using System.Windows;
using Melmedex.Common.Interop.CommonUI;
using Melmedex.Common.Interop.AnsPath;
using Melmedex.Common.Interop.ANSFilePath;


namespace Melmedex.Common.Interop.AQWAObjects
{
    #region Enums for FDS//FER

    public enum AQWA_FDS_ResType
    {
        /// <summary>
        /// None is first, so it gets the default value zero and any unset field of this type reads
        /// as None.
        /// </summary>
        AQWA_FDS_ResType_None,
        AQWA_FDS_ResType_Motion,
        AQWA_FDS_ResType_Reaction,
        AQWA_FDS_ResType_CableTension,
        AQWA_FDS_ResType_FenderForce
    }

    #endregion
}
