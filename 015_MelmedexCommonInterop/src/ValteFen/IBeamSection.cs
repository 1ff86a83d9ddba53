/*
 * Declares the managed view of a COM beam-section object as a dual interface. Its properties
 * expose a name, ID, state flags, lock and use lists, and several IBeamData blocks; its methods
 * add nodes and cells, build meshes, read and write MatML, and return string forms. Every call
 * goes to the external COM implementation, either early-bound through the vtable or late-bound
 * through IDispatch using each member's DispId. Declaration order fixes the vtable slots, so
 * members must not be reordered, inserted or removed unless the native interface changes the same
 * way.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;

namespace Melmedex.Common.Interop.ValteFen
{
#pragma warning disable 1591
    /// <summary>
    /// ComImport with this Guid binds the interface to the native IID. InterfaceIsDual places these
    /// members after the IDispatch slots, so both binding styles reach the same methods.
    /// </summary>
    [ComImport, Guid("5afe7d0e-f492-4b4d-bc46-a8003b6e5bfb"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBeamSection
    {
        /// <summary>
        /// Each accessor repeats the member's DispId. BStr marshaling converts the managed string
        /// to and from a COM BSTR, and [In] on the setter passes the value inward only.
        /// </summary>
        [DispId(1)]
        System.String Name { [DispId(1)] [return:MarshalAs(UnmanagedType.BStr)]get; [DispId(1)] [param: In][param:MarshalAs(UnmanagedType.BStr)]set; }

        [DispId(2)]
        Melmedex.Common.Interop.ValteFen.kEDAClassType Class { [DispId(2)]get; }

        [DispId(3)]
        Melmedex.Common.Interop.ValteFen.IBeamData Controls { [DispId(3)][return:MarshalAs(UnmanagedType.Interface)]get; }

        /// <summary>
        /// In COM interop a bool marshals by default as VARIANT_BOOL, so the native side sees -1
        /// for true and 0 for false.
        /// </summary>
        [DispId(4)]
        bool DataInSource { [DispId(4)]get; [DispId(4)] [param: In]set; }

        [DispId(5)]
        bool DataMatchesSource { [DispId(5)]get; [DispId(5)] [param: In]set; }

        [DispId(6)]
        bool Dirty { [DispId(6)]get; [DispId(6)] [param: In]set; }

        [DispId(7)]
        uint ID { [DispId(7)]get; }

        [DispId(8)]
        bool isSuppressed { [DispId(8)]get; [DispId(8)] [param: In]set; }

        [DispId(9)]
        System.String Description { [DispId(9)] [return:MarshalAs(UnmanagedType.BStr)]get; [DispId(9)] [param: In][param:MarshalAs(UnmanagedType.BStr)]set; }

        [DispId(10)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl IsLockedBy { [DispId(10)][return:MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(11)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl IsUsedBy { [DispId(11)][return:MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(12)]
        Melmedex.Common.Interop.ValteFen.ILibrary Library { [DispId(12)][return:MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(13)]
        System.String NameInSource { [DispId(13)] [return:MarshalAs(UnmanagedType.BStr)]get; [DispId(13)] [param: In][param:MarshalAs(UnmanagedType.BStr)]set; }

        [DispId(14)]
        Melmedex.Common.Interop.ValteFen.IBeamData Offset { [DispId(14)][return:MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(15)]
        System.String Source { [DispId(15)] [return:MarshalAs(UnmanagedType.BStr)]get; [DispId(15)] [param: In][param:MarshalAs(UnmanagedType.BStr)]set; }

        [DispId(16)]
        Melmedex.Common.Interop.ValteFen.kEDAObjectState State { [DispId(16)]get; }

        [DispId(17)]
        Melmedex.Common.Interop.BeamEnums.eBeamType Type { [DispId(17)]get; [DispId(17)] [param: In]set; }

        [DispId(18)]
        Melmedex.Common.Interop.ValteFen.IBeamData Input { [DispId(18)][return:MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(19)]
        Melmedex.Common.Interop.ValteFen.IBeamData Nodes { [DispId(19)][return:MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(20)]
        Melmedex.Common.Interop.ValteFen.IBeamData Cells { [DispId(20)][return:MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(21)]
        Melmedex.Common.Interop.ValteFen.IBeamData Summary { [DispId(21)][return:MarshalAs(UnmanagedType.Interface)]get; }

        /// <summary>
        /// pVarSys is passed as a VARIANT built from the boxed managed object, and the double
        /// collection is passed as an interface pointer.
        /// </summary>
        [DispId(22)]
        void AddNode(
                    [In][MarshalAs(UnmanagedType.Struct)]object pVarSys,
                    [In]int NodeId,
                    [In][MarshalAs(UnmanagedType.Interface)]Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDblColl);

        [DispId(23)]
        void AddCell(
                    [In][MarshalAs(UnmanagedType.Interface)]Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pDblColl,
                    [In][MarshalAs(UnmanagedType.BStr)]System.String MatName);

        /// <summary>
        /// Although it is named like a property getter, this is called as an ordinary method with
        /// SecId and a VARIANT, and its BSTR result comes back as a managed string.
        /// </summary>
        [DispId(24)]
        [return:MarshalAs(UnmanagedType.BStr)]
        System.String get_MelmedexRepresentation(
                    int SecId,
                    [In][MarshalAs(UnmanagedType.Struct)]object pVarSys);

        [DispId(25)]
        void AddToIsLockedBy([In][MarshalAs(UnmanagedType.BStr)]System.String pVal);

        [DispId(26)]
        void AddToIsUsedBy([In][MarshalAs(UnmanagedType.BStr)]System.String pVal);

        [DispId(27)]
        void Clone([In][MarshalAs(UnmanagedType.Interface)]Melmedex.Common.Interop.ValteFen.IBeamSection pVal);

        [DispId(28)]
        void CreateMesh();

        /// <summary>
        /// Because the parameter is typed IBeamSection, a call with a section argument binds to
        /// this COM method and not to object.Equals(object).
        /// </summary>
        [DispId(29)]
        bool Equals([In][MarshalAs(UnmanagedType.Interface)]Melmedex.Common.Interop.ValteFen.IBeamSection pOtherInterface);

        [DispId(30)]
        [return:MarshalAs(UnmanagedType.BStr)]
        System.String getBSTRRepresentation([In]int iUnitSystem);

        [DispId(31)]
        void ReadMatML([In][MarshalAs(UnmanagedType.Struct)]object vXML);

        [DispId(32)]
        void Refresh();

        [DispId(33)]
        void RemoveFromIsLockedBy([In][MarshalAs(UnmanagedType.BStr)]System.String _BIDL_NAME_0000);

        [DispId(34)]
        void RemoveFromIsUsedBy([In][MarshalAs(UnmanagedType.BStr)]System.String _BIDL_NAME_0000);

        [DispId(35)]
        void WriteMatML([In][MarshalAs(UnmanagedType.Struct)]object vXML);

        [DispId(36)]
        void InitializeEnumLocaleStrings([In][MarshalAs(UnmanagedType.Interface)]Melmedex.Common.Interop.WBUtils.IWBStringTable pVal);

        [DispId(37)]
        void CreateSummaryFromMesh();

        /// <summary>
        /// DispIds run from 1 to 38 in declaration order, and this last property continues that
        /// sequence.
        /// </summary>
        [DispId(38)]
        bool GenerateMesh { [DispId(38)]get; [DispId(38)] [param: In]set; }
    }
#pragma warning restore 1591
}
