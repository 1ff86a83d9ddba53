using System;

namespace Melmedex.Common.Interop.HydraMesh
{
    /// <summary>
    /// Field order sets the native layout, so new counts must go at the end only.
    /// </summary>
    public struct VolumeMeshInfo
    {
        //total # of volume elements
        public UInt64 _NumElements;

        /// <summary>
        /// Polyhedral elements get their own count because they have no fixed node number like the
        /// other shapes.
        /// </summary>
        public UInt64 _NumPolyhedral;

        //total # of tet10
        public UInt64 _NumTet10;

        //total # of hex20
        public UInt64 _NumHex20;

        //total # of wedge15
        public UInt64 _NumWedge15;

        //total # of pyramid13
        public UInt64 _NumPyramid13;

        //total # of tet4
        public UInt64 _NumTet4;

        //total # of hex8
        public UInt64 _NumHex8;

        //total # of wedge6
        public UInt64 _NumWedge6;

        //total # of pyramid5
        public UInt64 _NumPyramid5;
    }
}
