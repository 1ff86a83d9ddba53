/*
 * Exposes a COM class to .NET with no managed logic: each member is an extern stub marked
 * InternalCall, so the runtime forwards every get, set and call to the COM object. The Guid is the
 * class ID used when the class is created with new, which FCanCreate allows.
 * ClassInterfaceType.None means no class interface is generated, so callers reach these members
 * through IDSAccessControl. Each DispId ties a member to its dispatch number, and MarshalAs fixes
 * how values cross: Struct as VARIANT, BStr as BSTR and IDispatch as an automation object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The getter and setter of each property carry the same DispId as the property, so both
    /// directions map to one dispatch member. Changing a number here retargets the call without any
    /// compile-time error.
    /// </summary>
    [ComImport, Guid("9df09171-5bfe-4c14-9a64-a9d5a4c760ab")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSAccessControlClass : IDSAccessControl
    {
        /// <summary>
        /// ValueLength is typed object and crosses as a VARIANT, so callers cast the result to
        /// whatever type the COM object stores.
        /// </summary>
        [DispId(0x00000001)]
        public virtual extern object ValueLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(0x00000001)]
            get;
            // This setter has no MarshalAs, but an object parameter crosses as a VARIANT by
            // default in COM interop, which matches the getter.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000001)]
            [param: In]
            set;
        }

        [DispId(0x00000002)]
        public virtual extern object UnitSystem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(0x00000002)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000002)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(0x00000003)]
        public virtual extern object HTMLPath
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(0x00000003)]
            get;
            // The setter marshals a VARIANT, like the getter.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000003)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(0x00000004)]
        public virtual extern object DisplayImages
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(0x00000004)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000004)]
            [param: In]
            set;
        }

        /// <summary>
        /// ExportImage passes the path as a BSTR and the sizes and ImageType by value. It returns
        /// nothing, so a failing HRESULT from the COM side surfaces only as an exception thrown by
        /// the runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x00000005)]
        public virtual extern void ExportImage(int dsid, [MarshalAs(UnmanagedType.BStr)] string bsPath, int width, int height, ImageType type);

        [DispId(0x00000006)]
        public virtual extern object ActiveProject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(0x00000006)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000006)]
            [param: In]
            set;
        }

        /// <summary>
        /// Undo and Redo take the action count as a signed 32-bit int with no bound applied here,
        /// so zero or negative counts are passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x00000008)]
        public virtual extern void Undo([In] int i_lNoOfActions);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x00000009)]
        public virtual extern void Redo([In] int i_lNoOfActions);

        /// <summary>
        /// get_UnitString is a method rather than a property because it takes the category
        /// argument; the BSTR it returns becomes a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x0000000A)]
        public virtual extern string get_UnitString([In] int ulCategory);

        /// <summary>
        /// Both Convert methods take the number as a VARIANT, so any boxed numeric value can be
        /// passed, together with an unsigned count that cannot be negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x0000000B)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ConvertNumberByDigits([In][MarshalAs(UnmanagedType.Struct)] object vNum, [In] uint numColumns);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x0000000C)]
        public virtual extern string ConvertNumberByColumns([In][MarshalAs(UnmanagedType.Struct)] object vNum, [In] uint numDigits);

        /// <summary>
        /// CustomData is read-only and comes back as an IDispatch typed as object, so it is used
        /// through late binding or a cast to a known interface.
        /// </summary>
        [DispId(0x0000000E)]
        public virtual extern object CustomData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(0x0000000E)]
            get;
        }

        /// <summary>
        /// UseDegrees, UseRadsSecond and UseMetricTemperatureInCelsius are plain bool flags with no
        /// MarshalAs, so they use the default COM interop bool marshalling.
        /// </summary>
        [DispId(0x0000000F)]
        public virtual extern bool UseDegrees
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0000000F)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0000000F)]
            [param: In]
            set;
        }

        [DispId(0x00000010)]
        public virtual extern bool UseRadsSecond
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000010)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000010)]
            [param: In]
            set;
        }


        [DispId(0x00000011)]
        public virtual extern bool UseMetricTemperatureInCelsius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000011)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000011)]
            [param: In]
            set;
        }
    }
}
