/*
 * Exposes a COM hit-location group whose properties carry a location type, a fraction, U and V
 * parameters and X, Y and Z values. All of them are forwarded through extern members to the COM
 * object behind the class GUID. Name and PointType are read-only strings. The four methods return
 * header text, a custom string looked up by property name, and int results for errors and
 * warnings.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using Melmedex.Common.Interop.agmTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), ComImport, Guid("e41e1f78-a2c1-47ab-b448-60948b8601f4"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _AnsFHitLocationGroupClass : IAnsFHitLocationGroup
    {
        [DispId(2)]
        public virtual extern ansHitLocationType HitLocationType { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Several properties list set before get; the order of accessors inside a C# property
        /// declaration has no effect on how they are called.
        /// </summary>
        [DispId(3)]
        public virtual extern double FractionAtGrp { [param: In] [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] set; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(4)]
        public virtual extern double UParam { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        [DispId(5)]
        public virtual extern double VParam { [param: In] [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }

        [DispId(6)]
        public virtual extern double XValue { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(7)]
        public virtual extern double YValue { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        [DispId(8)]
        public virtual extern double ZValue { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; }

        [DispId(9)]
        public virtual extern int Expanded { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In] set; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(10)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(11)]
        public virtual extern string PointType { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Unlike isApplyCancel in the other classes, propName here is passed by value as a BSTR,
        /// and the result also comes back as a BSTR converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(201)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCustomFDString([In, MarshalAs(UnmanagedType.BStr)] string propName);

        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(202), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetGroupHeaderText();

        /// <summary>
        /// HasErrors and HasWarnings return int rather than bool, so callers compare the result
        /// themselves; this class gives no meaning to particular values.
        /// </summary>
        [DispId(203), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HasErrors();

        [DispId(204), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int HasWarnings();
    }
}
