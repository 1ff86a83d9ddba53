/*
 * Declares the dual COM interface for a mesh extrude object. Its identity and tag members match
 * those of the edit group interface, and after them come settings for scoping, extrude method,
 * height, rotation, layers, coordinate system and coating, then collections of images, comments
 * and figures. Early-bound calls go through the vtable in declaration order, and late-bound calls
 * go through IDispatch by DispId. Members typed as object carry IDispatch pointers, so their
 * members are reached by late binding or by casting to another imported interface.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    ///<summary>
    /// IDSMeshExtrudeAuto Interface
    ///</summary>
    [Guid("0488dca7-1aba-4f8b-a71c-f9d73ba92291")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSMeshExtrudeAuto
    {
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)][param: In] set; }


        [DispId(2)]
        int ID { get; }


        [DispId(3)]
        int Class { get; }


        [DispId(4)]
        object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] get; }


        [DispId(5)]
        object Children { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { get; }

        /// <summary>
        /// Giving get_Tag and set_Tag the same DispId makes them one indexed Tag property for
        /// IDispatch clients, and the index is unsigned like TagCount.
        /// </summary>
        [DispId(10006)]
        string get_Tag([In] uint index);

        [DispId(10006)]
        void set_Tag(
        [In] uint index,
        [In][MarshalAs(UnmanagedType.BStr)]string newVal);

        [DispId(10003)]
        void AddTag(
        [In][MarshalAs(UnmanagedType.BStr)]string newVal);

        [DispId(10004)]
        void RemoveTag(
        [In][MarshalAs(UnmanagedType.BStr)]string tagToRemove);

        [DispId(10005)]
        bool get_IsTagInUse(
        [In][MarshalAs(UnmanagedType.BStr)]string tagToCheck);

        [DispId(10002)]
        uint TagCount { get; }

        [DispId(10)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType ScopingMethod { get; [param: In] set; }

        /// <summary>
        /// This property is write-only because there is no getter, so a selection once set cannot
        /// be read back through this interface.
        /// </summary>
        [DispId(11)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IDispatch)]
        object GeometrySelection { set; }


        [DispId(12)]
        int ComponentSelection { get; [param: In] set; }


        [DispId(13)]
        Melmedex.Common.Interop.DSObjectTypes.DSMeshExtrudeMethod MethodType { get; [param: In] set; }


        [DispId(14)]
        double Height { get; [param: In] set; }


        [DispId(15)]
        double RotationAngle { get; [param: In] set; }


        [DispId(16)]
        int NumberOfLayers { get; [param: In] set; }


        [DispId(17)]
        uint CoordinateSystemSelection { get; [param: In] set; }


        [DispId(18)]
        Melmedex.Common.Interop.AnsCoreObjects.eAnsCSysData AxisRotation { get; [param: In] set; }


        [DispId(19)]
        Melmedex.Common.Interop.AnsCoreObjects.eAnsCSysData Direction { get; [param: In] set; }


        [DispId(20)]
        Melmedex.Common.Interop.DSObjectTypes.DSMeshExtrudeExtrudeBy ExtrudeBy { get; [param: In] set; }

        /// <summary>
        /// VariantBool marshals the COM VARIANT_BOOL, a 16-bit value in which true is -1, to and
        /// from a managed bool.
        /// </summary>
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool HasValidObject();

        [DispId(23)]
        bool Suppressed { [return: MarshalAs(UnmanagedType.VariantBool)] get; [param: In][param: MarshalAs(UnmanagedType.VariantBool)] set; }
        [DispId(24)]
        string MaterialName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)][param: In] set; }

        [DispId(26)]
        bool ExtrudeUpto { [return: MarshalAs(UnmanagedType.VariantBool)] get; [param: In][param: MarshalAs(UnmanagedType.VariantBool)] set; }
        
        /// <summary>
        /// Like GeometrySelection, this property is write-only, and the target is passed as an
        /// IDispatch pointer.
        /// </summary>
        [DispId(27)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IDispatch)]
        object ExtrudeUptoTarget { set; }


        [DispId(29)]
        Melmedex.Common.Interop.DSObjectTypes.DSShellElementStiffnessOption SurfaceCoatingStiffnessBehavior { get; [param: In] set; }
        [DispId(30)]
        double SurfaceCoatingThickness { get; [param: In] set; }
        /// <summary>
        /// This member is declared after DispId 30 although its own DispId is 25, and its vtable
        /// position follows declaration order rather than DispId, so moving this line changes which
        /// slot early-bound calls reach.
        /// </summary>
        [DispId(25)]
        bool MergeProfileNodes { get; [param: In] set; }


        [DispId(40)]
        object Images { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// AddImage returns an IDispatch object, and AddComment and AddFigure below follow the same
        /// pattern beside their Comments and Figures collections.
        /// </summary>
        [DispId(41)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();


        [DispId(42)]
        object Comments { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(43)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();


        [DispId(44)]
        object Figures { [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(45)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
    }
}
