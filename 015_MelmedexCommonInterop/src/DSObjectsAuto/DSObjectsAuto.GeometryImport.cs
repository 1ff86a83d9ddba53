/*
 * Declares two dual COM interfaces that let managed code read and change a geometry import object
 * and a group of such objects through COM interop. Each member carries a DispId for late-bound
 * IDispatch calls. Early-bound calls go through vtable slots taken from declaration order, which
 * is why members are not sorted by DispId. Both interfaces share a common set of identity, tag and
 * annotation members; only the single-import interface adds the read-only import settings. Strings
 * cross as BSTRs, and child objects mostly come back as untyped IDispatch references.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this Guid binds the interface to the native interface identifier.
    /// InterfaceIsDual means the object is reached both by vtable and by IDispatch. Changing the
    /// Guid, the interface type or the order of members breaks calls into the native object without
    /// any compile error.
    /// </summary>
    [ComImport]
    [Guid("047B5C2D-75A5-4b86-A965-947A0A28D9FB")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSGeometryImportAuto
    {
        [DispId(1)]
        string Name
        {
            // With BStr marshaling, the interop layer turns the returned BSTR into a managed
            // string and frees the native copy, so callers never release it.
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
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
            // Parent comes back as a plain object wrapping an IDispatch pointer. Callers must cast
            // it to a known interface or use late binding.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }

        /// <summary>
        /// State is typed with the eObjectState enum from DSObjectTypes and crosses the boundary as
        /// that enum's underlying integer.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// TagCount and get_Tag together let a caller walk the tags by index. The uint type rules
        /// out negative indexes at the managed boundary.
        /// </summary>
        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        /// <summary>
        /// This is a method rather than a property because it takes an argument, which C#
        /// properties cannot. The get_ prefix mirrors the COM property-get accessor name. The bool
        /// return uses the COM interface default, a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        /// <summary>
        /// DisplayName is declared after the tag readers despite its DispId of 10001, so its vtable
        /// slot follows theirs. The group interface has no DisplayName, so from this point on the
        /// two interfaces' slot layouts differ.
        /// </summary>
        [DispId(10001)]
        string DisplayName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10001)]
            get;
        }

        /// <summary>
        /// Put_Name is the only member here that changes the name, since Name exposes no setter. It
        /// has no DispId attribute, so this declaration fixes only its vtable position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Put_Name([In, MarshalAs(UnmanagedType.BStr)] string name);

        /// <summary>
        /// AddTag and RemoveTag pass the tag in as a BSTR. Their handling of duplicate or absent
        /// tags is left to the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string tag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tag);

        /// <summary>
        /// Comments, Figures and Images return collection objects through IDispatch, so each must
        /// be cast or used late-bound before its contents can be read.
        /// </summary>
        [DispId(101)]
        object Comments
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            get;
        }

        [DispId(102)]
        object Figures
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            get;
        }

        [DispId(103)]
        object Images
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            get;
        }

        [DispId(104)]
        bool IsPrimarySource
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            get;
        }

        [DispId(105)]
        bool HasValidGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            get;
        }

        [DispId(106)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl PrototypeIds
        {
            // PrototypeIds is the only child in this interface marshaled as a typed interface
            // instead of IDispatch, so the caller gets an IAnsUINTColl without a cast.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(106)]
            get;
        }

        /// <summary>
        /// The settings from here on are get-only through this interface. Their DispIds run from
        /// 109 to 134 out of order, and 107, 108 and 127 are not used here, so late-bound callers
        /// must use each member's own DispId rather than its position.
        /// </summary>
        [DispId(109)]
        bool ImportSolids
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(109)]
            get;
        }

        [DispId(110)]
        bool ImportSheets
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(110)]
            get;
        }

        [DispId(111)]
        bool ImportWires
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            get;
        }

        /// <summary>
        /// UseParamProcessing, StitchSurfacesOnImport, ComparePartsOnUpdate, ComparePartsTolerance,
        /// AnalysisType, SecondaryImportPref and ImportFacetQuality are unsigned codes rather than
        /// flags. Their meanings are defined by the native object, not here.
        /// </summary>
        [DispId(113)]
        uint UseParamProcessing
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(113)]
            get;
        }

        [DispId(114)]
        string ParameterKey
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(114)]
            get;
        }

        [DispId(115)]
        bool UseCADAttribTrans
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            get;
        }

        [DispId(116)]
        string CADAttribPrefixes
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(116)]
            get;
        }

        [DispId(119)]
        bool UseCADNamedSelTrans
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(119)]
            get;
        }

        [DispId(120)]
        string CADNamedSelPrefixes
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(120)]
            get;
        }

        [DispId(117)]
        bool MaterialPropTrans
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(117)]
            get;
        }

        [DispId(112)]
        bool UseCADAssociativity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(112)]
            get;
        }

        [DispId(124)]
        bool ImportCoordinateSystems
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(124)]
            get;
        }

        [DispId(130)]
        string CoordinateSystemKey
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(130)]
            get;
        }

        [DispId(118)]
        bool ReaderSaveFile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(118)]
            get;
        }

        [DispId(125)]
        bool UseInstances
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(125)]
            get;
        }

        [DispId(121)]
        bool DoSmartUpdate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            get;
        }

        [DispId(131)]
        bool CleanBodiesOnImport
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(131)]
            get;
        }

        [DispId(132)]
        uint StitchSurfacesOnImport
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(132)]
            get;
        }

        /// <summary>
        /// StitchTolerance is the only floating-point setting and crosses as a COM double.
        /// </summary>
        [DispId(133)]
        double StitchTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(133)]
            get;
        }

        [DispId(128)]
        uint ComparePartsOnUpdate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(128)]
            get;
        }

        [DispId(129)]
        uint ComparePartsTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(129)]
            get;
        }

        [DispId(122)]
        uint AnalysisType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(122)]
            get;
        }

        [DispId(123)]
        uint SecondaryImportPref
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(123)]
            get;
        }

        [DispId(126)]
        bool ImportEnclosureAndSymmetry
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(126)]
            get;
        }

        [DispId(134)]
        uint ImportFacetQuality
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(134)]
            get;
        }

        /// <summary>
        /// AddComment, AddFigure and AddImage each return an IDispatch-backed object that the
        /// caller must cast or call late-bound. They are declared last, so they take the final
        /// vtable slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(135)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(136)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(137)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();

    }
    /// <summary>
    /// This interface repeats the shared members with the same DispIds 1 to 7, 10002 to 10006 and
    /// 101 to 103, but under its own Guid. A group object is therefore used by casting it to this
    /// interface, not to the single-import one.
    /// </summary>
    [ComImport]
    [Guid("BAC08F60-44B0-4a44-8F29-55EC6D4A4A9B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSGeometryImportGroupAuto
    {
        [DispId(1)]
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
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
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }

        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        /// <summary>
        /// Put_Name directly follows get_Tag here because this interface has no DisplayName. It
        /// keeps the same missing-DispId rule as in the single-import interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Put_Name([In, MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string tag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tag);

        [DispId(101)]
        object Comments
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            get;
        }

        [DispId(102)]
        object Figures
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            get;
        }

        [DispId(103)]
        object Images
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            get;
        }

        /// <summary>
        /// Here AddComment, AddFigure and AddImage use DispIds 104 to 106. In IDSGeometryImportAuto
        /// those numbers belong to IsPrimarySource, HasValidGeometry and PrototypeIds, so a
        /// late-bound call by number reaches different members depending on which kind of object it
        /// targets.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
    }
}
