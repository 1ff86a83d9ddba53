/*
 * Exposes a native material-assignment object to managed code as a dual COM interface. With
 * [ComImport] and InternalCall members, no managed code runs, and each call reaches the object's
 * vtable or, when late-bound, IDispatch with the listed DispId. Its read/write properties are
 * plain ints, uints, doubles, bools, BSTR strings and an enum. Collections, and the comments,
 * figures, images and command editor it adds, come back as IDispatch objects typed object. Name,
 * ID, Class, Parent, Children, State and the three tag methods carry the same DispIds as on
 * IDSMappingValidationAuto. Images, Comments, Figures and their Add methods use different ids, so
 * a DispId cached from one type cannot be reused on the other.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// QueryInterface uses this Guid as the IID when a COM object is cast to the interface, so it
    /// must match the native definition exactly or the cast fails.
    /// </summary>
    [ComImport]
    [Guid("7f4a48dc-2248-415f-b350-0ed4b9fc1487")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSMaterialAssignmentAuto
    {
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The type is namespace-qualified because the file has no using directive for
        /// DSObjectTypes. The enum crosses as its underlying integer.
        /// </summary>
        [DispId(7)]
        DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(10)]
        DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }

        /// <summary>
        /// The property has only a setter, so managed code can assign a selection, marshaled as
        /// IDispatch, but cannot read it back through this interface. It occupies a single vtable
        /// slot, so declaring a getter here would shift every later member.
        /// </summary>
        [DispId(11)]
        object GeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(12)]
        int ComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            set;
        }

        [DispId(13)]
        int MaterialId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            set;
        }

        [DispId(14)]
        string MaterialName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(15)]
        bool NonlinearMaterialEffects
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            set;
        }

        [DispId(16)]
        bool ThermalStrainCalculation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In]
            set;
        }

        [DispId(17)]
        bool UseReferenceTemperature
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In]
            set;
        }

        [DispId(18)]
        double ReferenceTemperature
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: In]
            set;
        }

        /// <summary>
        /// Unlike MaterialId and ComponentSelection this is unsigned, so an int such as -1 cast to
        /// it becomes 4294967295 rather than raising an error.
        /// </summary>
        [DispId(19)]
        uint FieldCoordinateSystemId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: In]
            set;
        }

        /// <summary>
        /// Bool properties such as this one marshal as VARIANT_BOOL by default in COM interop, so
        /// the native side sees -1 for true and 0 for false.
        /// </summary>
        [DispId(20)]
        bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: In]
            set;
        }

        [DispId(21)]
        object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

        [DispId(23)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [DispId(25)]
        object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        /// <summary>
        /// Only tag membership, add and remove are declared here, with no get_Tag, set_Tag or
        /// TagCount, so tags cannot be enumerated through this type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// The new object is returned as an IDispatch typed object, so callers cast it or use it
        /// late-bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddCommandEditor();

        /// <summary>
        /// Each of these three lookups reads an indexed dispatch property keyed by an int named
        /// dispid, the same kind of number the DispId attributes here carry. They are declared as
        /// methods because C# cannot express that index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        int get_UnitTypeByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// Late-bound callers must use exactly 163, while early-bound calls reach this property
        /// through the last slot declared here.
        /// </summary>
        [DispId(163)]
        object EDAMaterial
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(163)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
}
