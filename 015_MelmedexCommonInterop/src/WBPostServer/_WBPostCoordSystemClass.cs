/*
 * Declares the creatable COM class for a coordinate system, whose extern members forward to the
 * native object through IWBPostCoordSystem. It exposes a read-write system type, a read-only
 * origin and three read-only axis vectors, each given as separate X, Y and Z doubles. The class
 * has no setters for the origin or axes; Locate and OrientByVectors are the calls that take such
 * values.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPostServer
{
    [ComImport]
    [Guid("35A05534-6B2D-4D44-AA61-611B1B53E3F0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _WBPostCoordSystemClass : IWBPostCoordSystem
    {
        [DispId(1)]
        public virtual extern WBPostCoordSystemType Type
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The origin and axis components are read one double per call, so reading a full frame
        /// takes twelve COM round trips.
        /// </summary>
        [DispId(3)]
        public virtual extern double OriginX
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(4)]
        public virtual extern double OriginY
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(5)]
        public virtual extern double OriginZ
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        public virtual extern double XAxisX
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(7)]
        public virtual extern double XAxisY
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(8)]
        public virtual extern double XAxisZ
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(9)]
        public virtual extern double YAxisX
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(10)]
        public virtual extern double YAxisY
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(11)]
        public virtual extern double YAxisZ
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(12)]
        public virtual extern double ZAxisX
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(13)]
        public virtual extern double ZAxisY
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(14)]
        public virtual extern double ZAxisZ
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes a point as three separate doubles rather than a structure, so the arguments map
        /// one to one onto the native parameters.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Locate([In] double x, [In] double y, [In] double z);

        /// <summary>
        /// Each vector is paired with an axis label passed as its integer value. For example,
        /// OrientByVectors(1, 0, 0, WBPostAxisLabel.kAxis_X, 0, 1, 0, WBPostAxisLabel.kAxis_Y)
        /// sends the labels as 0 and 1 after the vectors (1, 0, 0) and (0, 1, 0).
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OrientByVectors(
            [In] double Axis1X, [In] double Axis1Y, [In] double Axis1Z, [In] WBPostAxisLabel Axis1,
            [In] double Axis2X, [In] double Axis2Y, [In] double Axis2Z, [In] WBPostAxisLabel Axis2);
    }
}
