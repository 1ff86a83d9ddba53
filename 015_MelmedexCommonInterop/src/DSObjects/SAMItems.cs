/*
 * Declares two plain structs: a record of four integer ids for an analysis ply, and an image-plane
 * record whose string field is marshaled as a BSTR and whose byte data is held as a shared
 * unsigned-char array interface.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    public struct AnalysisPlyMigrationData
    {
        public int analysisPlyId;
        public int pliesDSId;
        public int sectionId;
        public int layer;
    }

    public struct DSConstructionLineImagePlaneMigrationData
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string filePath;
        public float translucency;
        public double worldWidth;
        public double worldHeight;
        public Int16 flipHorizontally;
        public Int16 flipVertically;
        public Int16 showImagePlaneAlways;
        public Int16 showCoordinateSystem;
        public UInt32 coordinateSystemId;
        [MarshalAs(UnmanagedType.Interface)]
        public AnsSharedArrays.ISharedUCharArray pImageFileBytes;
    }
}
