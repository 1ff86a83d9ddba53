/*
 * Declares the managed view of a dual COM interface for a group of geometry faults, so .NET code
 * can read and set its measurements and pass edge, face and entity lists to and from the COM
 * object through the runtime-callable wrapper. Every member is marked InternalCall and has no
 * managed body; each call goes to the COM object. The declaration order of members fixes their
 * vtable slots after the IDispatch entries, so reordering, inserting or removing members breaks
 * early-bound calls, while the DispIds let late-bound callers reach the same members by number.
 * Methods that take a count with a reference to a first element need the count to stay within the
 * array's real length. No member uses PreserveSig, so a failing HRESULT from any call surfaces as
 * a managed exception.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.agmTypes;

    // Interface: IAnsFaultCollection
    [ComImport, 
     Guid("e959afe9-600e-4ff9-bf00-393d2ee47c54"), 
     InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFaultCollection
    {
        // Property: FaultType
        [DispId(1)]
        ansFaultType FaultType
        {
            // Only a get accessor exists, so the vtable holds a single slot for this property and
            // assigning it from C# does not compile. The getter repeats the property's DispId 1 so
            // that late-bound property-get calls reach the same member.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(1)
            ] 
            get;
        }


        // Property: Width
        [DispId(2)]
        double Width
        {
            // The getter and setter share DispId 2, and IDispatch tells them apart by invoke kind
            // (property get versus property put), not by a separate number. Each read is a call
            // into the COM object and nothing is cached on the managed side, so two reads can
            // differ if the object changes in between.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(2)
            ] 
            get;
            // [param: In] marks the value as flowing only from the caller to the COM object. The
            // double is passed by value, so nothing is copied back, and if the object returns a
            // failing HRESULT the assignment throws.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(2)
            ] 
            [param: In]
            set;
        }


        // Property: Length
        [DispId(3)]
        double Length
        {
            // As in every read-write property of this interface, the get accessor is declared
            // before the set accessor. Keep that order, because the accessors' positions map to
            // vtable slots.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(3)
            ] 
            get;
            // The managed side accepts any double, including negative values, NaN or infinity. Any
            // range check is made by the COM object, and a rejection comes back as an exception.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(3)
            ] 
            [param: In]
            set;
        }


        // Property: Area
        [DispId(4)]
        double Area
        {
            // Double is blittable, so the value arrives as a raw 64-bit double with no marshaling
            // conversion.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(4)
            ] 
            get;
            // Setting Area is a separate call. Nothing in this declaration ties it to Width or
            // Length, so any link between the three is kept by the COM object.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(4)
            ] 
            [param: In]
            set;
        }


        // Property: Edges
        [DispId(5)]
        string Edges
        {
            // Because of the BStr return attribute, the marshaler builds a managed string from the
            // returned BSTR and frees the BSTR afterward, so callers never handle native memory. A
            // null BSTR arrives as a null string, so check for null before parsing the text.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(5)
            ] 
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }


        // Property: RepairMethod
        [DispId(6)]
        ansRepairToolsMethod RepairMethod
        {
            // The enum is marshaled as its underlying integer. A value with no named member still
            // arrives as a cast enum value instead of throwing, so switches over it need a default
            // branch.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(6)
            ] 
            get;
            // Any value of the enum type, including an unnamed cast integer, is passed through
            // unchanged. Validation, if any, is left to the COM object.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(6)
            ] 
            [param: In]
            set;
        }


        // Property: Name
        [DispId(7)]
        string Name
        {
            // This property is get-only like Edges and uses the same BSTR marshaling. Each read
            // therefore yields a fresh managed string, so compare two reads by value, not by
            // reference.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(7)
            ] 
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }


        // Property: Expanded
        [DispId(8)]
        int Expanded
        {
            // The value is a plain 32-bit int, not a bool, so no conversion takes place and any
            // integer the object returns is passed through as it is.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(8)
            ] 
            get;
            // The int reaches the COM object unchanged, with no normalization on the managed side.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(8)
            ] 
            [param: In]
            set;
        }


        // Property: MergingEntity
        [DispId(9)]
        int MergingEntity
        {
            // The property is get-only, so assigning it from C# fails at compile time, and the
            // value arrives as a signed 32-bit int.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(9)
            ] 
            get;
        }


        // Property: successfulRepairMethod
        [DispId(10)]
        ansRepairToolsMethod successfulRepairMethod
        {
            // The property has a set accessor and no get, so it can be assigned but never read
            // through this interface, and reading it from C# does not compile. DispId 10 on the
            // setter maps to a property-put call for late-bound clients.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(10)
            ] 
            [param: In]
            set;
        }


        // Property: Diameter
        [DispId(11)]
        double Diameter
        {
            // Like the other measurements, the value is returned as a raw double. The declaration
            // carries no unit, and the managed side applies no conversion.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(11)
            ] 
            get;
            // The double is sent by value with [In] direction and is not copied back. A failing
            // HRESULT from the object becomes an exception here.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(11)
            ] 
            [param: In]
            set;
        }


        // Property: Angle
        [DispId(12)]
        double Angle
        {
            // The declaration fixes no angle unit, so the caller must use whatever convention the
            // COM object applies.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(12)
            ] 
            get;
            // Setting this property and calling PutAngleIUO are separate calls with their own
            // DispIds, 12 and 132, and their own slots.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(12)
            ] 
            [param: In]
            set;
        }


        // Property: Radius
        [DispId(13)]
        double Radius
        {
            // Radius (DispId 13) and Diameter (DispId 11) have separate slots. Nothing in this
            // declaration keeps one at twice the other, so read both from the object rather than
            // deriving one from the other.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(13)
            ] 
            get;
            // The double is forwarded unchanged. It is a separate call from PutRadiusIUO, which
            // has its own DispId and vtable slot.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(13)
            ] 
            [param: In]
            set;
        }


        // Property: SeamWidth
        [DispId(14)]
        double SeamWidth
        {
            // This accessor is distinct from GetSeamWidthIUO, which returns its width through an
            // out parameter under DispId 130. The two are separate calls into the object.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(14)
            ] 
            get;
            // The value is passed with [In] direction only. PutSeamWidthIUO under DispId 131 is a
            // different member, so setting one does not go through the other's slot.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(14)
            ] 
            [param: In]
            set;
        }


        // Property: Volume
        [DispId(15)]
        double Volume
        {
            // The property is get-only and has no setter in this interface, so its value can only
            // change inside the COM object.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(15)
            ] 
            get;
        }


        // Property: SurfaceArea
        [DispId(16)]
        double SurfaceArea
        {
            // The property is read-only and distinct from the settable Area, with its own DispId
            // 16 and its own vtable slot.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(16)
            ] 
            get;
        }


        // Property: WireLength
        [DispId(17)]
        double WireLength
        {
            // As the last property before the methods, its get slot sits just before
            // GetAdditionalGroupInfo in the vtable. Adding a property after it would shift every
            // method's slot and break early-bound callers.
            [
                MethodImplAttribute(MethodImplOptions.InternalCall),
                DispId(17)
            ] 
            get;
        }


        // Method: GetAdditionalGroupInfo
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(101)
        ]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAdditionalGroupInfo();


        // Method: AddNarrowEdgesWithLocations
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(102)
        ]
        void AddNarrowEdgesWithLocations(
            [In] int numEdges1, 
            [In] ref uint edges1, 
            [In] int numLoc1, 
            [In] ref double loc1, 
            [In] int numEdges2, 
            [In] ref uint edges2, 
            [In] int numLoc2, 
            [In] ref double loc2);


        // Method: GetNarrowEdgesWithLocations
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(103)
        ]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetNarrowEdgesWithLocations(
            out int numEdges1, 
            [Out] System.IntPtr edges1, 
            out int numLoc1, 
            [Out] System.IntPtr loc1, 
            out int numEdges2, 
            [Out] System.IntPtr edges2, 
            out int numLoc2, 
            [Out] System.IntPtr loc2);


        // Method: AddNarrowEdgeTagsWithLocations
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(104)
        ]
        void AddNarrowEdgeTagsWithLocations(
            [In] int numEdges1, 
            [In] ref ansGeomTag edges1, 
            [In] int numLoc1, 
            [In] ref double loc1, 
            [In] int numEdges2, 
            [In] ref ansGeomTag edges2, 
            [In] int numLoc2, 
            [In] ref double loc2);


        // Method: GetNarrowEdgeTagsWithLocations
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(105)
        ]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetNarrowEdgeTagsWithLocations(
            out int numEdges1, 
            [Out] System.IntPtr edges1, 
            out int numLoc1, 
            [Out] System.IntPtr loc1, 
            out int numEdges2, 
            [Out] System.IntPtr edges2, 
            out int numLoc2, 
            [Out] System.IntPtr loc2);


        // Method: AddFaceGP
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(106)
        ]
        void AddFaceGP(uint face);


        // Method: GetFaceGP
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(107)
        ]
        void GetFaceGP(ref uint face);


        // Method: AddFaceTag
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(108)
        ]
        void AddFaceTag(ansGeomTag face);


        // Method: GetFaceTag
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(109)
        ]
        void GetFaceTag(ref ansGeomTag face);


        // Method: logError
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(110)
        ]
        void logError(
            [In] ref sbyte errorString, 
            [In] ref sbyte file, 
            [In] int line);


        // Method: GetEdgeGP
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(111)
        ]
        void GetEdgeGP(ref uint edge);


        // Method: GetEdgeTag
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(112)
        ]
        void GetEdgeTag(ref ansGeomTag edge);


        // Method: GetMergingEntities
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(113)
        ]
        void GetMergingEntities(
            [In, Out] ref int nEntities, 
            [Out] out System.IntPtr entities);


        // Method: AddResultEntity
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(114)
        ]
        void AddResultEntity(uint entity);


        // Method: GetResultEntities
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(115)
        ]
        void GetResultEntities(
            [In, Out] ref int numEntities, 
            [Out] out System.IntPtr entities);


        // Method: ClearResultEntities
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(116)
        ]
        void ClearResultEntities();


        // Method: getFaceList
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(117)
        ]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getFaceList(
            out int numFaces, 
            [Out] System.IntPtr face);


        // Method: getEdgeList
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(118)
        ]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getEdgeList(
            out int numEdges, 
            [Out] System.IntPtr edge);


        // Method: PutMergingEntity
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(119)
        ]
        void PutMergingEntity([In] uint entity);


        // Method: generatePersistenceMap
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(120)
        ]
        void generatePersistenceMap(
            [In] int nPMEntityCSMappings, 
            [In] ref uint PMEntityArray, 
            [In] ref int PMCSIndexArray, 
            [In] int nPMCSIds, 
            [In] ref int PMCSIdArray);


        // Method: getOuterFaceList
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(121)
        ]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getOuterFaceList(
            out int numFaces, 
            [Out] System.IntPtr face);


        // Method: PutEdgeList
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(122)
        ]
        void PutEdgeList(
            [In] int numEdges, 
            [In] ref uint edges);


        // Method: AddInnerAndOuterFaceList
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(123)
        ]
        void AddInnerAndOuterFaceList(
            [In] int nInnerFaces, 
            [In] ref uint iFaces, 
            [In] int nOuterFaces, 
            [In] ref uint oFaces);


        // Method: getEdgeTagList
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(124)
        ]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getEdgeTagList(
            out int numEdges, 
            [Out] System.IntPtr edges);


        // Method: PutEdgeTagList
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(125)
        ]
        void PutEdgeTagList(
            [In] int numEdges, 
            [In] ref ansGeomTag edges);


        // Method: AddInnerAndOuterFaceTagList
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(126)
        ]
        void AddInnerAndOuterFaceTagList(
            [In] int nInnerFaces, 
            [In] ref ansGeomTag iFaces, 
            [In] int nOuterFaces, 
            [In] ref ansGeomTag oFaces);


        // Method: PutMergingEntityTag
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(127)
        ]
        void PutMergingEntityTag([In] ansGeomTag entity);


        // Method: PutWidthIUO
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(128)
        ]
        void PutWidthIUO([In] double width);


        // Method: PutRadiusIUO
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(129)
        ]
        void PutRadiusIUO([In] double radius);


        // Method: GetSeamWidthIUO
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(130)
        ]
        void GetSeamWidthIUO(out double width);


        // Method: PutSeamWidthIUO
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(131)
        ]
        void PutSeamWidthIUO([In] double width);


        // Method: PutAngleIUO
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(132)
        ]
        void PutAngleIUO([In] double angle);


        // Method: GetSpikeWidthIUO
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(133)
        ]
        void GetSpikeWidthIUO(out double width);


        // Method: GetSliverWidthIUO
        [
            MethodImplAttribute(MethodImplOptions.InternalCall),
            DispId(134)
        ]
        void GetSliverWidthIUO(out double width);
    }
}
