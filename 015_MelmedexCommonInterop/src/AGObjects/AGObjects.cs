/*
 * Declares managed views of COM dual interfaces so .NET code can call objects that live outside
 * the runtime: body groups, chamfers, a clipboard manager, single constraints and a constraint
 * collection. Each interface carries a fixed Guid that COM matches when the runtime asks the
 * object for that interface, and each member carries a DispId so late-bound IDispatch callers and
 * early-bound vtable callers reach the same member. No member has a body; the runtime forwards
 * every call to the COM object and converts BSTR strings, IDispatch pointers and VARIANTs as the
 * MarshalAs attributes state. Callers can go from IAnsConstraints to each item, and from an
 * IAnsConstraint to its IAnsEdges.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Melmedex.Common.Interop.agmTypes;

namespace Melmedex.Common.Interop.AGObjects
{
    /// <summary>
    /// The Guid must equal the interface id the COM server implements, or the cast from the COM
    /// object fails. ComImport with a dual interface type means the vtable layout is taken from
    /// declaration order, so members must not be reordered, inserted or removed here without the
    /// server matching.
    /// </summary>
    [Guid("f8795cbd-3248-4c7d-8015-496eeb68eaa7")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsBodyGroup
    {
        /// <summary>
        /// A property's get and set each occupy their own vtable slot, getter first, so the
        /// accessor order is part of the layout; both accessors share the property's DispId.
        /// </summary>
        [DispId(1)]
        string Name
        {
            // The returned BSTR is copied into a managed string and then freed by the marshaler,
            // so callers never release it.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The marshaler builds a temporary BSTR from the managed string for the call and frees
            // it afterwards; the server must copy it if it keeps the name.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        double Volume
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        double Area
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(4)]
        double WireLength
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(5)]
        int NumBodies
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        int Faces
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(7)]
        int Edges
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(8)]
        int Vertices
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(9)]
        int NumSpots
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(10)]
        int NumSpotsExpired
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// C# has no named indexed properties, so this parameterised getter is an ordinary method;
        /// the IDispatch result arrives as a runtime callable wrapper in an object, and the caller
        /// casts it to whichever COM interface it expects.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Body(int index);

        /// <summary>
        /// The agmTypes enum crosses the boundary as its underlying integer, so its values must
        /// match the server's numbering.
        /// </summary>
        [DispId(12)]
        ansFluidSolid FluidSolid
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(13)]
        ansSharedTopo SharedTopology
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(14)]
        int SeqNum
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(15)]
        string Icon
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(16)]
        ansFeatureState State
        {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispIds from 101 up belong to methods and 1 to 16 to properties; late-bound callers use
        /// these numbers directly, so changing one breaks them even when the vtable still matches.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int getChange();

        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setChange([In] int change);

        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Explode();

        /// <summary>
        /// With In and Out on a by-reference int, the caller's value is sent to the server and
        /// whatever the server writes back replaces it; there is no separate return value.
        /// </summary>
        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsConceptPart([In][Out] ref int concept);

        /// <summary>
        /// This and the other is-prefixed members return a plain int rather than bool, so callers
        /// must interpret the value themselves.
        /// </summary>
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressible();

        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressed();

        [DispId(107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BodyGroupSuppression([In] int icode);

        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isVisible();

        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BodyGroupVisibility([In] int icode);

        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isFinalized();

        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int hasInvalidBodyGroupCombination();

        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPMPartId([In] uint pmPartId);

        /// <summary>
        /// As an out parameter the id is only received; any value in the caller's variable before
        /// the call is not sent.
        /// </summary>
        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPMPartId(out uint pmPartId);

        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isAlive();

        [DispId(115)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getTreeKey();
    }
}

namespace Melmedex.Common.Interop.AGObjects
{
    /// <summary>
    /// A separate interface with its own Guid, so a chamfer object is reached only by casting to
    /// this interface, not to IAnsBodyGroup.
    /// </summary>
    [Guid("998f7b18-eec8-4382-9f50-361c9acbb194")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsChamfer
    {
        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        int NumGeometry
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        ansFeatureState State
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(4)]
        int NumEdges
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(5)]
        int NumFaces
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispIds here skip 6, 8 and 9; the numbers come from the server, so gaps must not be
        /// closed by renumbering.
        /// </summary>
        [DispId(7)]
        ansChamfType Type
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(10)]
        double Left
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(11)]
        double Right
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(12)]
        double Angle
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(13)]
        int NumChildren
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int FeatureType();

        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ModelState();

        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsGenerated();

        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isDeleteable();

        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressible();

        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressed();

        [DispId(107)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int getChange();

        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setChange([In] int change);

        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsActive();

        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isEditable();

        /// <summary>
        /// With In on a by-reference string, the server receives a pointer to a BSTR, but nothing
        /// it writes there is copied back into the caller's string.
        /// </summary>
        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isApplyCancel([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isCheckable([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();

        /// <summary>
        /// Like get_Body, the child arrives as an IDispatch wrapped in an object and must be cast
        /// by the caller.
        /// </summary>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);

        /// <summary>
        /// Unlike isApplyCancel, the property name goes by value here, so each signature has to
        /// follow the server's own declaration exactly.
        /// </summary>
        [DispId(201)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReference([In][MarshalAs(UnmanagedType.BStr)] string propname);

        /// <summary>
        /// Nine arguments are passed positionally, eight as temporary BSTRs and the last as an int;
        /// _checked carries the underscore because checked is a C# keyword.
        /// </summary>
        [DispId(202)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetParameter([In][MarshalAs(UnmanagedType.BStr)] string propName, 
            [In][MarshalAs(UnmanagedType.BStr)] string dimName, 
            [In][MarshalAs(UnmanagedType.BStr)] string typeName, 
            [In][MarshalAs(UnmanagedType.BStr)] string minDef, 
            [In][MarshalAs(UnmanagedType.BStr)] string minVal, 
            [In][MarshalAs(UnmanagedType.BStr)] string maxDef, 
            [In][MarshalAs(UnmanagedType.BStr)] string maxVal, 
            [In][MarshalAs(UnmanagedType.BStr)] string paramName, 
            [In] int _checked);

        [DispId(203)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReferenceType([In][MarshalAs(UnmanagedType.BStr)] string propname);

        [DispId(204)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int probGeomPresent();
    }
}

namespace Melmedex.Common.Interop.AGObjects
{
    /// <summary>
    /// Only methods, no properties, so every slot in this vtable follows the declared method order.
    /// </summary>
    [Guid("6077a304-7060-4837-948d-eb2eca89429f")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsClipboardMgr
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void initTransform();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void scaleTransform([In] double originX, [In] double originY, [In] double scale);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void clearClipboard();

        /// <summary>
        /// The three counts come back together from one call through out parameters, so a single
        /// round trip yields all of them.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getClipboardSizes(out int numCurves, out int numDimensions, out int numConstraints);

        /// <summary>
        /// The mode goes in and four counts come out in the declared order; swapping two out
        /// parameters here would silently swap the values received.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void adjustClipboardSelections([In] int mode, out int numRemoved, out int numCurves, out int numDimensions, out int numConstraints);
    }
}

namespace Melmedex.Common.Interop.AGObjects
{
    /// <summary>
    /// Every member is a read-only getter, so a constraint can be inspected but not changed through
    /// this interface.
    /// </summary>
    [Guid("1fb93c26-376c-4aa9-8edc-37f9140ab181")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsConstraint
    {
        [DispId(1)]
        string Type
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(2)]
        int NumEdges
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Marshalled as Interface, the returned pointer is wrapped for IAnsEdges directly, so no
        /// cast is needed, unlike the object-typed results elsewhere.
        /// </summary>
        [DispId(3)]
        IAnsEdges Edges
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(4)]
        uint SeqNumber
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(5)]
        int ConstraintFlag
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}

namespace Melmedex.Common.Interop.AGObjects
{
    /// <summary>
    /// Inheriting IEnumerable lets C# foreach walk the collection, with enumeration routed through
    /// the GetEnumerator declared below.
    /// </summary>
    [Guid("27d8fd53-868e-4e90-a6c4-303adb086cc6")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsConstraints : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the COM new-enum id; the custom marshaler turns the server's IEnumVARIANT
        /// into a managed IEnumerator, and new hides IEnumerable's method so this COM slot is the
        /// one called.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 makes the indexer the default member for late-bound callers; the item is
        /// received as a VARIANT and converted to object, so callers cast it, typically to
        /// IAnsConstraint.
        /// </summary>
        [DispId(0)]
        object this[[In] uint Index]
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// Count is unsigned, matching the uint index, so loops over the collection should use uint
        /// to avoid sign conversion.
        /// </summary>
        [DispId(1)]
        uint Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
