/*
 * Gives managed code access to a COM mesh object through a class whose members have no managed
 * bodies: every getter and method is extern with InternalCall, so the runtime forwards each call
 * to the COM object behind the instance. Creating the class with new activates the COM class named
 * by the Guid attribute. The same members are also reached through IDSMeshAuto. The members fall
 * into four kinds: parameterless read-only queries for whole-mesh collections, counts and Min,
 * Max, Avg and Stdev figures per element group; methods that take a topoid and return the same
 * figures for one volume; part and mesh handles; and a single writable flag, IsDirty. No fields
 * exist on the managed side, so every read is a fresh call to the server and two reads of one
 * property are two calls.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// ComImport tells the runtime that a COM object implements this class. So new runs no managed
    /// constructor code and instead activates the COM class whose CLSID is in the Guid attribute
    /// below. That activation throws an exception if the class is not registered where the program
    /// runs.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("377c5c86-6984-4e07-9dd2-32b9087f893f")]
    public class _DSMeshAutoClass : IDSMeshAuto {
        /// <summary>
        /// The property and its getter both carry DispId 1, because IDispatch tells a get from a
        /// put by invoke flags, not by a second number. MarshalAs Struct means the value crosses as
        /// a VARIANT and becomes whatever managed type it holds. Callers must therefore cast the
        /// returned object and handle null, which an empty VARIANT becomes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern object ID {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Typed as object, so the shape of the node data is whatever VARIANT the server returns
        /// and nothing here checks or converts it further. NumNodes is a separate dispatch member,
        /// so reading the collection and its count takes two calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern object Nodes {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Six element collections occupy DispIds 3 to 8, one per group in the order Tet, Hex, Pyr,
        /// Wed, Tri, Quad, and each is marshaled as a VARIANT like Nodes. The counts for the same
        /// groups sit at DispIds 11 to 16 in the same order, so each count is its collection's
        /// DispId plus 8: TetElements is 3 and NumTetElements is 11.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern object TetElements {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object HexElements {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object PyrElements {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern object WedElements {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern object TriElements {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern object QuadElements {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Int getters like this one need no MarshalAs hint, since the return maps straight to a
        /// 32-bit integer. Only the object-typed members carry the VARIANT or interface marshaling
        /// hints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern int NumNodes {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The total comes from its own server call, and nothing here adds up NumTetElements
        /// through NumQuadElements. A caller that compares the total with the per-group counts must
        /// read all seven values itself.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern int NumElements {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The per-group counts follow the collection order Tet, Hex, Pyr, Wed, Tri, Quad. The
        /// statistics blocks further down use a different order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern int NumTetElements {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern int NumHexElements {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern int NumPyrElements {
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern int NumWedElements {
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern int NumTriElements {
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern int NumQuadElements {
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Faces and NumFaces are separate dispatch members at 17 and 18. A loop sized by NumFaces
        /// that then reads Faces makes two round trips, and nothing ties the two answers to one
        /// moment.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern object Faces {
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern int NumFaces {
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Volume, Thickness and SurfaceArea return double directly with no marshaling hint. Their
        /// units, and what they hold for a mesh without any volume, are decided by the server and
        /// not by this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern double Volume {
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern double Thickness {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// MeshType is a plain int with no enum attached here, so its values mean something only
        /// against the server's own codes. Compare it against named constants kept by the caller
        /// rather than bare literals.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern int MeshType {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern double SurfaceArea {
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The statistic getters come in four blocks of six: Min at 23 to 28, Max at 29 to 34, Avg
        /// at 35 to 40 and Stdev at 41 to 46. Inside each block the order is Tet, Hex, Wed, Pyr,
        /// Tri, Quad, which swaps Wed and Pyr compared with the collections and counts. For example
        /// MinMetricsForWed is 25 while the Wed collection is 6, so code that builds a DispId from
        /// a group offset must use the order of the block it is in.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern double MinMetricsForTet {
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern double MinMetricsForHex {
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern double MinMetricsForWed {
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern double MinMetricsForPyr {
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern double MinMetricsForTri {
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern double MinMetricsForQuad {
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The Max block keeps the Min order and starts 6 higher: MaxMetricsForTet is 23 + 6 = 29,
        /// and MaxMetricsForQuad is 28 + 6 = 34.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern double MaxMetricsForTet {
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern double MaxMetricsForHex {
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern double MaxMetricsForWed {
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern double MaxMetricsForPyr {
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern double MaxMetricsForTri {
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual extern double MaxMetricsForQuad {
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The Avg block starts 12 above Min, so AvgMetricsForPyr is 26 + 12 = 38 and
        /// AvgMetricsForQuad is 28 + 12 = 40.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern double AvgMetricsForTet {
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern double AvgMetricsForHex {
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual extern double AvgMetricsForWed {
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern double AvgMetricsForPyr {
            [System.Runtime.InteropServices.DispIdAttribute(38)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        public virtual extern double AvgMetricsForTri {
            [System.Runtime.InteropServices.DispIdAttribute(39)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern double AvgMetricsForQuad {
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The Stdev block is the last of the four, 18 above Min in the same order:
        /// StdevMetricsForTri is 27 + 18 = 45 and StdevMetricsForQuad is 28 + 18 = 46.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual extern double StdevMetricsForTet {
            [System.Runtime.InteropServices.DispIdAttribute(41)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern double StdevMetricsForHex {
            [System.Runtime.InteropServices.DispIdAttribute(42)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        public virtual extern double StdevMetricsForWed {
            [System.Runtime.InteropServices.DispIdAttribute(43)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern double StdevMetricsForPyr {
            [System.Runtime.InteropServices.DispIdAttribute(44)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        public virtual extern double StdevMetricsForTri {
            [System.Runtime.InteropServices.DispIdAttribute(45)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern double StdevMetricsForQuad {
            [System.Runtime.InteropServices.DispIdAttribute(46)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// NumberOfCornerNodes at 47 and NumCornerNodes at 82 are distinct dispatch members. The
        /// code here does not tie their values together, so a caller relying on one should not
        /// assume it equals the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        public virtual extern int NumberOfCornerNodes {
            [System.Runtime.InteropServices.DispIdAttribute(47)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes a topoid by value, and the In attribute marks it as input only. The result is an
        /// int, not a bool, so the caller decides how to read a nonzero answer. It can be asked for
        /// a topoid before the per-volume getters below, but nothing in this class enforces that
        /// order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int DoesMeshContainVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        /// <summary>
        /// The per-volume statistics are methods rather than properties because each needs the
        /// topoid argument, and the get_ prefix is simply part of their names:
        /// mesh.get_MinMetricsForTetInVolume(id). They form Min 49 to 54, Max 55 to 60, Avg 61 to
        /// 66 and Stdev 67 to 72, each in the order Tet, Hex, Wed, Pyr, Tri, Quad. Each sits 26
        /// above its whole-mesh twin, so MinMetricsForTet at 23 becomes 49 here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_MinMetricsForTetInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_MinMetricsForHexInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_MinMetricsForWedInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_MinMetricsForPyrInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_MinMetricsForTriInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_MinMetricsForQuadInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        /// <summary>
        /// These are the Max figures for one volume, at 55 to 60; MaxMetricsForHex at 30 maps to 30
        /// + 26 = 56. The topoid is a uint and cannot be negative, so any check that it names a
        /// real volume happens in the server. A failing HRESULT from that check reaches the caller
        /// as an exception, not as a special return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_MaxMetricsForTetInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_MaxMetricsForHexInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_MaxMetricsForWedInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_MaxMetricsForPyrInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_MaxMetricsForTriInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_MaxMetricsForQuadInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        /// <summary>
        /// These are the Avg figures for one volume, at 61 to 66, again 26 above the whole-mesh
        /// block: AvgMetricsForWed at 37 becomes 63.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_AvgMetricsForTetInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_AvgMetricsForHexInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_AvgMetricsForWedInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_AvgMetricsForPyrInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_AvgMetricsForTriInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_AvgMetricsForQuadInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        /// <summary>
        /// These are the Stdev figures for one volume, at 67 to 72: StdevMetricsForQuad at 46
        /// becomes 46 + 26 = 72, the highest of the per-volume statistics.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_StdevMetricsForTetInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_StdevMetricsForHexInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_StdevMetricsForWedInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_StdevMetricsForPyrInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_StdevMetricsForTriInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_StdevMetricsForQuadInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        /// <summary>
        /// The per-volume counts at 73 to 79 follow the collection order Tet, Hex, Pyr, Wed, Tri,
        /// Quad, not the statistics order. Each is 63 above its whole-mesh count: NumElements at 10
        /// becomes 73.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_NumElementsInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        /// <summary>
        /// This continues the count order. For example get_NumPyrElementsInVolume is 13 + 63 = 76
        /// and get_NumWedElementsInVolume is 14 + 63 = 77, the reverse of how Pyr and Wed sit in
        /// the statistic blocks.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_NumTetElementsInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_NumHexElementsInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_NumPyrElementsInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_NumWedElementsInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_NumTriElementsInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_NumQuadElementsInVolume([System.Runtime.InteropServices.InAttribute()] uint topoid);
        
        /// <summary>
        /// PartId is a read-only int fetched from the server on each access. Nothing here caches it
        /// or links it to the PartMesh object returned at DispId 85.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        public virtual extern int PartId {
            [System.Runtime.InteropServices.DispIdAttribute(80)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// CornerNodes is marshaled as a VARIANT like Nodes. Its count comes from NumCornerNodes
        /// right below, in a separate call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        public virtual extern object CornerNodes {
            [System.Runtime.InteropServices.DispIdAttribute(81)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// NumCornerNodes is the count read alongside CornerNodes. It is a separate dispatch member
        /// from NumberOfCornerNodes at 47.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        public virtual extern int NumCornerNodes {
            [System.Runtime.InteropServices.DispIdAttribute(82)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// AnsMesh is marshaled as IUnknown rather than as a VARIANT, so the caller gets a wrapped
        /// COM object and no converted value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        public virtual extern object AnsMesh {
            // To use that object, the caller casts it to a COM interface. The cast runs
            // QueryInterface and throws InvalidCastException if the object does not support the
            // interface.
            [System.Runtime.InteropServices.DispIdAttribute(83)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
        
        /// <summary>
        /// IsDirty is the only writable member. Its getter and setter share DispId 84, and
        /// IDispatch tells them apart by the get or put invoke flag. It is an int, not a bool, so
        /// what values other than zero mean is left to the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        public virtual extern int IsDirty {
            [System.Runtime.InteropServices.DispIdAttribute(84)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The value is passed as input only. Setting it is a server call like every read, so
            // setting it and reading it back are two round trips, and the managed object keeps no
            // copy.
            [System.Runtime.InteropServices.DispIdAttribute(84)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// PartMesh is marshaled as IDispatch, so the result supports late binding and can be
        /// driven through dynamic or by DispId without a typed interface. Like AnsMesh, the
        /// returned wrapper holds its own COM reference until Marshal.ReleaseComObject is called on
        /// it or it is finalized, independently of this mesh object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        public virtual extern object PartMesh {
            [System.Runtime.InteropServices.DispIdAttribute(85)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
    }
}
