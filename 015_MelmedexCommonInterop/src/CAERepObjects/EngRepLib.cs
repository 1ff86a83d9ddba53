/*
 * Declares managed wrappers for COM coclasses, so .NET code can create and call engineering
 * objects such as material libraries, 3×3 matrices, meshes, nodes, messages, moment loads, named
 * selections and normal displacement constraints. Each class carries a CLSID Guid and implements
 * one COM interface. Its extern members have no managed body, so the runtime forwards each call to
 * the native object. Strings cross the boundary as BSTRs. Opaque objects cross as raw IUnknown,
 * and arrays as fixed-length C arrays. The classes keep no managed state, so all data lives in the
 * native objects.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass for a material library. With ClassInterfaceType.None the runtime generates no class
    /// interface, so late-bound clients reach these members only through ICAEMaterialLibraryRep.
    /// </summary>
    [ComImport]
    [TypeLibType(((short)(2)))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("087866D3-17FD-4f01-A908-A793F62143B8")]
    public class _CAEMaterialLibraryRepClass : ICAEMaterialLibraryRep
    {
        /// <summary>
        /// Marshalled as bare IUnknown, so the getter returns an untyped object that the caller
        /// must cast to a concrete interface, and the setter accepts any COM object.
        /// </summary>
        public virtual extern object EDALibrary
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Returns the names as a COM string collection interface rather than a managed array, so
        /// the caller iterates it through that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl GetMaterialNames();

        /// <summary>
        /// Both lookup keys go out as BSTRs, and the result comes back as IUnknown, so its real
        /// type is decided by the native side and must be cast by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetTabularDataFromMaterial([MarshalAs(UnmanagedType.BStr)] [In()] string materialName, [MarshalAs(UnmanagedType.BStr)] [In()] string tableName);
    }

    /// <summary>
    /// Coclass for a 3×3 matrix whose values live entirely in the native object. Methods that
    /// return ICAEMatrix3X3 or ICAEVector3D hand back native objects, not managed copies.
    /// </summary>
    [ComImport]
    [TypeLibType(((short)(2)))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1c46ed0c-ac7a-49f0-9bb6-18338ddd58f6")]
    public class _CAEMatrix3X3Class : ICAEMatrix3X3
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double determinant();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEMatrix3X3 inverse();

        /// <summary>
        /// The other matrix is passed as an interface pointer, so any ICAEMatrix3X3 implementation
        /// can be compared, not only this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isEqual(
                    [MarshalAs(UnmanagedType.Interface)] [In()] ICAEMatrix3X3 pICAEMat);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isOrthogonal();

        /// <summary>
        /// Takes a value instead of computing it. What isOrthogonal reports afterwards is whatever
        /// the native object keeps, not something checked here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setOrthogonal([In()] bool bValue);

        /// <summary>
        /// The post and pre forms differ only in which side the vector is applied on. For a
        /// non-symmetric matrix the two results generally differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEVector3D postMultiplyByVector(
                    [MarshalAs(UnmanagedType.Interface)] [In()] ICAEVector3D pICAEVector3D);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEVector3D preMultiplyByVector(
                    [MarshalAs(UnmanagedType.Interface)] [In()] ICAEVector3D pICAEVector3D);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEMatrix3X3 dotProduct(
                    [MarshalAs(UnmanagedType.Interface)] [In()] ICAEMatrix3X3 pICAEVector3D);

        /// <summary>
        /// Returns nothing, so any transposition can only affect this object itself; keep a
        /// separate copy first if the original is still needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void transpose();

        /// <summary>
        /// SizeConst = 9 means the marshaller copies exactly nine doubles; the caller must supply
        /// an array of at least nine elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setMatrix(
                    [MarshalAs(UnmanagedType.LPArray, SizeConst = 9)] [In()] double[] dMat);

        /// <summary>
        /// Each of the three row arrays is copied as exactly three doubles, giving the same nine
        /// values as setMatrix supplied row by row.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setMatrixByRow([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [In()] double[] dX, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [In()] double[] dY, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [In()] double[] dZ);

        /// <summary>
        /// The caller must allocate the three-element output array. The marshaller copies the
        /// native values back into it, and the enum selects which row or column is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getRow([In()] _eANS_Directions eDir, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [Out()] double[] dRow);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getColumn([In()] _eANS_Directions eDir, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [Out()] double[] dColumn);
    }

    /// <summary>
    /// Coclass for a single mesh entry that exposes only read-only identifiers; neither property
    /// has a setter.
    /// </summary>
    [ComImport]
    [TypeLibType(((short)(2)))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0abcb1e0-6f91-48bf-bb8b-bb5d85101e7d")]
    public class _CAEMeshClass : ICAEMesh
    {
        /// <summary>
        /// The DispId values fix the dispatch identifiers used by late-bound IDispatch callers, so
        /// they must match the COM interface.
        /// </summary>
        [DispId(1)]
        public virtual extern int BodyId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        public virtual extern int PartId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
    }

    /// <summary>
    /// Coclass for mesh queries. Body, element, node and reference ids are passed as plain ints,
    /// and geometry comes back through fixed-size double arrays.
    /// </summary>
    [ComImport]
    [TypeLibType(((short)(2)))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1d8e6bf5-7d4d-4f5c-9c58-825252e0838e")]
    public class _CAEMeshRepClass : ICAEMeshRep
    {
        /// <summary>
        /// Like EDALibrary, this is an untyped IUnknown that callers cast themselves.
        /// </summary>
        public virtual extern object AssemblyMesh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Read and written as a BSTR.
        /// </summary>
        public virtual extern string Units
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int getNumberOfElemsOnBody([In()] int bodyId);

        /// <summary>
        /// The node count comes back through the out int, while the list goes through a raw IntPtr.
        /// That is why this member is hidden from editor completion and needs unmanaged memory
        /// handling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void getNodeNumbersOnBody(
                    [In()] int bodyId, out int pNumNodesFound,
                    [Out()] IntPtr ppNodeList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void getElemNumbersOnBody(
                    [In()] int bodyId, out int pNumElemFound,
                    [Out()] IntPtr ppElemList);

        /// <summary>
        /// Fills a caller-allocated array with exactly three doubles for the given element.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getCentroidLocation([In()] int elemNum, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [Out()] double[] location);

        /// <summary>
        /// Both arrays are outputs of three doubles each. The caller allocates both, and each
        /// receives one corner of the box.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getBoundingBox(
                    [In()] int elemNum,
                    [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [Out()] double[] xyzMin, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [Out()] double[] xyzMax);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEVector getNodesOnElement([In()] int elementId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getNodeLocation([In()] int nodeId, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [Out()] double[] loc);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEFaces getFaceInfoForRefId([In()] int refId);

        /// <summary>
        /// A blittable uint, so it passes without any MarshalAs conversion.
        /// </summary>
        public virtual extern uint Configuration
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Same out-count-plus-raw-pointer shape as getNodeNumbersOnBody, but keyed by a reference
        /// id instead of a body id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void getNodeNumbersOnRefId(
                    [In()] int refId, out int pNumNodesFound,
                    [Out()] IntPtr ppNodeList);
    }

    /// <summary>
    /// Coclass holding two BSTR strings, a message text and its type, both readable and writable.
    /// </summary>
    [ComImport]
    [TypeLibType(((short)(2)))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("615f7779-6a66-49c1-b221-139ea84cf43f")]
    public class _CAEMessageClass : ICAEMessage
    {
        public virtual extern string Message
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }

        public virtual extern string Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
    }

    /// <summary>
    /// Coclass for a moment load. Pinball and RpmSelection appear as get_/set_ methods because C#
    /// cannot declare properties with arguments, so the COM parameterized properties surface as
    /// plain methods.
    /// </summary>
    [ComImport]
    [TypeLibType(((short)(2)))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("b82e5f17-b1a0-476d-994e-d8437bb9f76d")]
    public class _CAEMomentClass : ICAEMoment
    {
        public virtual extern string Scoping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }

        public virtual extern string Behavior
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }

        /// <summary>
        /// The value travels together with a units BSTR, so reading it back with get_Pinball takes
        /// a units string too.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Pinball([MarshalAs(UnmanagedType.BStr)] [In()] string sUnits, [In()] double dPinball);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_Pinball([MarshalAs(UnmanagedType.BStr)] [In()] string sUnits);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBCVector getVector();

        public virtual extern string LoadingApplicationType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }

        /// <summary>
        /// A plain bool property, with no units argument.
        /// </summary>
        public virtual extern bool RpmVarying
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_RpmSelection([MarshalAs(UnmanagedType.BStr)] [In()] string sUnits, [In()] double dRpmSelection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_RpmSelection([MarshalAs(UnmanagedType.BStr)] [In()] string sUnits);
    }

    /// <summary>
    /// Coclass for a named selection, exposing two BSTR properties and nothing else.
    /// </summary>
    [ComImport]
    [TypeLibType(((short)(2)))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("c21cbc11-6ca5-4ed6-876f-3ed0e2c3143d")]
    public class _CAENamedSelectionRepClass : ICAENamedSelectionRep
    {
        public virtual extern string Scoping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }

        public virtual extern string ScopingType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }
    }

    /// <summary>
    /// Coclass for a single read-only node with an integer id and three double coordinates.
    /// </summary>
    [ComImport]
    [TypeLibType(((short)(2)))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("06d5b533-1e02-4590-a838-38622436d97f")]
    public class _CAENodeClass : ICAENode
    {
        [DispId(1)]
        public virtual extern int Id
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        public virtual extern double X
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        public virtual extern double Y
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        public virtual extern double Z
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }
    }

    /// <summary>
    /// Coclass for a node collection with an unsigned count and unsigned indexing.
    /// </summary>
    [ComImport]
    [TypeLibType(((short)(2)))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("82d220d5-6345-4ac8-b6fd-de89d42f5ba7")]
    public class _CAENodesClass : ICAENodes
    {
        [DispId(1)]
        public virtual extern uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// DispId 0 marks this as the COM default member, so late-bound clients reach it by
        /// indexing the object directly.
        /// </summary>
        [DispId(0)]
        public virtual extern ICAENode this[[In()] uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Appends a node passed as an interface pointer, so any ICAENode implementation can be
        /// stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.Interface)] ICAENode piParam);
    }

    /// <summary>
    /// Coclass for a normal displacement constraint with a BSTR scoping string and a scalar
    /// magnitude.
    /// </summary>
    [ComImport]
    [TypeLibType(((short)(2)))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("5ca7bd38-b755-47cf-b80a-e8023c196369")]
    public class _CAENormalDisplacementConstraintClass : ICAENormalDisplacementConstraint
    {
        public virtual extern string Scoping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In()]
            set;
        }

        /// <summary>
        /// These queries return answers computed by the native object; the managed wrapper keeps no
        /// state to check them against.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isMagnitudeConstantZero();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICAEBCScalar getScalar();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isSpatiallyDependent();
    }
}
