/*
 * Defines a dual COM interface for a vertex and a second one for a collection of vertices. A
 * vertex gives its id, point, tolerance and cell class, links out to collections of edges, faces
 * and surface bodies, and can compare itself with another vertex or export itself. IABrVertexColl
 * can be counted, indexed and appended to. Its GetEnumerator uses a custom marshaler that wraps
 * the native IEnumVARIANT as a .NET IEnumerator, so foreach works over it directly.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.MelmedexBRepTypes; 
using System; 
using System.Collections.Generic; 
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices; 
 
 
namespace Melmedex.Common.Interop.MelmedexBRep 
    { 
    [ComImport, 
    InterfaceType(ComInterfaceType.InterfaceIsDual), 
    Guid("35ED1A6F-7F31-4ee3-941D-4D2CEE9A6873")] 
    public interface IABrVertex 
        { 
        [DispId(1)] 
        uint Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; } 

        [DispId(2)]
        IABrEdgeColl Edges { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(3)]
        IABrFaceColl Faces { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(4)]
        IAnsXYZ Point { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(5)]
        IABrSurfaceBodyColl Bodies { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Tolerance is the only settable member in this file; its get and set share DispId 6, and
        /// automation tells them apart as property get and property put.
        /// </summary>
        [DispId(6)]
        Double Tolerance
        {
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get; 
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        /// <summary>
        /// The tolerance is passed in explicitly rather than taken from the Tolerance property.
        /// With no PreserveSig, a failing HRESULT is thrown as an exception and the bool is the
        /// retval.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsEqual([In, MarshalAs(UnmanagedType.Interface)] IABrVertex piOther, [In] Double dTolerance);

        [DispId(8)]
        eABrCellClass CellClass { [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Because the parameter is typed as an IUnknown Object, any COM object can be passed, and
        /// nothing checks its type at compile time.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ExportAsBody([In, MarshalAs(UnmanagedType.IUnknown)] Object piExp);
        }


    /// <summary>
    /// Inherits IEnumerable so that foreach compiles against the collection; the enumerator itself
    /// comes from the GetEnumerator declared below.
    /// </summary>
    [ComImport, 
    InterfaceType(ComInterfaceType.InterfaceIsDual), 
    Guid("3EBB3234-0E39-4d9c-B875-41D9AF76B2EB")] 
    public interface IABrVertexColl : System.Collections.IEnumerable
        { 
        [DispId(1)] 
        uint Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; } 
 
        /// <summary>
        /// Interface parameters marshal as [In] by default, so leaving out the attribute here
        /// changes nothing.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] 
        void AddVertex([MarshalAs(UnmanagedType.Interface)] IABrVertex piVertex);

        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes this indexer the default member for late-bound
        /// callers. The index is unsigned, and whether it starts at zero or one is left to the
        /// native side.
        /// </summary>
        [DispId(0)]
        IABrVertex this[[In] UInt32 lNum] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                                              [return: MarshalAs(UnmanagedType.Interface)]
                                              get; }

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The new modifier hides IEnumerable.GetEnumerator so that
        /// this COM-marshaled version is the one called.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] 
         new System.Collections.IEnumerator GetEnumerator();
        }
    }
