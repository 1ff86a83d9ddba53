/*
 * Declares managed wrappers for COM classes, so that creating one with new activates the native
 * object registered under the class's Guid and every member call is forwarded to it. Geometry
 * values (a point and an oriented box) and query nodes hold their state only in the native
 * objects, reached through extern property accessors. The query nodes take a visitor through
 * Accept and refer to other queries, so whole query trees are built from them. A factory builds,
 * combines, saves and restores queries and holds tolerances per query type. An engine is
 * initialized and then runs a query, reporting each result through a native callback.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.GBACore
{

    /// <summary>
    /// ComImport with this Guid makes new _GBAOBBoxClass() create the native coclass with that
    /// class identifier, and ClassInterfaceType.None means no class interface is generated, so
    /// callers reach it only through IGBAOBBox and IGBAObject; the same attribute set on every
    /// class below works the same way.
    /// </summary>
    [Guid("70be8c97-1658-4fc1-a8a4-34e7501b6fc1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _GBAOBBoxClass : IGBAOBBox, IGBAObject
    {
        /// <summary>
        /// The box's center is passed as a COM interface pointer in both directions, so the getter
        /// returns a wrapper over the native point, and the value set must be an object that
        /// exposes IGBAPoint.
        /// </summary>
        public virtual extern IGBAPoint Center {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set; }
        /// <summary>
        /// Vec1, Vec2 and Vec3 are three interface-typed vector properties, each paired with the
        /// scalar Length1, Length2 and Length3 below; this wrapper does not check any relation
        /// between a vector and its length, because every accessor goes straight to the native
        /// object.
        /// </summary>
        public virtual extern IGBAVector Vec1 {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set; }
        public virtual extern IGBAVector Vec2 {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set; }
        public virtual extern IGBAVector Vec3 {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set; }

        /// <summary>
        /// A plain double, passed by value, so it needs no marshalling attribute beyond In on the
        /// setter.
        /// </summary>
        public virtual extern double Length1 {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set; }
        public virtual extern double Length2 {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set; }
        public virtual extern double Length3 {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set; }
        /// <summary>
        /// Read-only, with no setter; the native side returns a BSTR, which the marshaller turns
        /// into a managed string.
        /// </summary>
        public virtual extern string AsString {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        /// <summary>
        /// Read-only class identifier reported by the native object through IGBAObject, returned as
        /// a System.Guid value.
        /// </summary>
        public virtual extern System.Guid Clsid {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// Writes the object's state into the given stream; ResumeFrom below reads state back from
        /// a stream, so the two are meant to be used as a pair on matching object types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveTo([In, MarshalAs(UnmanagedType.Interface)] Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        /// <summary>
        /// Fills this existing object from the stream rather than returning a new one, so the
        /// caller must first create an instance of the right class and then call this method on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
    }

    /// <summary>
    /// A query node whose only own state is an entity type; like the other query classes it
    /// implements IGBAQuery next to its own interface and IGBAObject for class identity and stream
    /// persistence.
    /// </summary>
    [Guid("07ece13a-64b2-436e-b9b7-626c93967687")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _GBAOfEntityTypeQueryClass : IGBAQuery, IGBAOfEntityTypeQuery, IGBAObject
    {
        /// <summary>
        /// Hands the visitor to the native query; calls on a class-typed reference bind to this
        /// public method, and calls through an IGBAQuery reference bind to the explicit
        /// implementation below, and each is an extern call into the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
        /// <summary>
        /// Explicit IGBAQuery implementation, present in each query class; the interface-typed
        /// calls bind to it, and it forwards to the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void GBACore.IGBAQuery.Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);

        /// <summary>
        /// Uses the QueryableEntityType enumeration, so the value set should be one of its named
        /// members, 1 through 15 or 101; the enum does not stop other integers from being cast and
        /// passed.
        /// </summary>
        public virtual extern QueryableEntityType EntityType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set; }

        public virtual extern System.Guid Clsid {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveTo([In, MarshalAs(UnmanagedType.Interface)] Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
    }

    /// <summary>
    /// A binary query node: it exposes two child queries, Left and Right, so query trees of any
    /// depth can be built by nesting nodes in those slots.
    /// </summary>
    [Guid("f6a3caac-7f58-4424-ac80-942dd7a81099")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _GBAOrQueryClass : IGBAQuery, IGBABinaryQuery, IGBAOrQuery, IGBAObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void GBACore.IGBAQuery.Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);

        /// <summary>
        /// Any IGBAQuery can be set here, including another binary node; the child is held by the
        /// native object as an interface pointer, not copied into this wrapper.
        /// </summary>
        public virtual extern IGBAQuery Left {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set; }
        public virtual extern IGBAQuery Right {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set; }

        /// <summary>
        /// The explicit IGBABinaryQuery members carry dispatch ids 1 and 2, so late-bound callers
        /// reach Left and Right by those ids; these ids must match the native type library, or
        /// dispatch calls would reach the wrong member.
        /// </summary>
        [DispId(1)]
        extern IGBAQuery IGBABinaryQuery.Left {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set; }
        [DispId(2)]
        extern IGBAQuery IGBABinaryQuery.Right {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set; }

        public virtual extern System.Guid Clsid {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveTo([In, MarshalAs(UnmanagedType.Interface)] Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
    }

    /// <summary>
    /// A query holding a vector and a tolerance; the factory's SetToleranceForQueryType and the
    /// update-tolerance visitor also deal with tolerances keyed by query interface id.
    /// </summary>
    [Guid("5429ad35-e621-4560-ab59-cf4b7f97464b")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _GBAOrientedAlongQueryClass : IGBAQuery, IGBAOrientedAlongQuery, IGBAObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void GBACore.IGBAQuery.Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);

        /// <summary>
        /// The vector is stored as an interface pointer, so the value set must be an object that
        /// exposes IGBAVector.
        /// </summary>
        public virtual extern IGBAVector Value {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set; }

        /// <summary>
        /// Plain double tolerance held by the native query; CreateUpdateQueryToleranceVisitor in
        /// the visitor factory returns a visitor that takes per-interface-id tolerance values.
        /// </summary>
        public virtual extern double Tolerance {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set; }
        public virtual extern System.Guid Clsid {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveTo([In, MarshalAs(UnmanagedType.Interface)] Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
    }

    /// <summary>
    /// A query that wraps one inner query in its Query property, so it can be nested inside binary
    /// nodes or wrap one itself.
    /// </summary>
    [Guid("81a99f05-1688-4db0-99c5-70383b900221")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _GBAParentBodyVerifiesQueryClass : IGBAQuery, IGBAParentBodyVerifiesQuery, IGBAObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void GBACore.IGBAQuery.Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);

        /// <summary>
        /// The wrapped child query, passed as an interface pointer; assigning another IGBAQuery
        /// replaces the child held by the native object.
        /// </summary>
        public virtual extern IGBAQuery Query {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set; }
        public virtual extern System.Guid Clsid {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveTo([In, MarshalAs(UnmanagedType.Interface)] Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
    }

    /// <summary>
    /// The point type used as the box's Center, with three double coordinates plus a string form.
    /// </summary>
    [Guid("5b46c17b-f8a7-46dd-8e94-a5a5aa32287c")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _GBAPointClass : IGBAPoint, IGBAObject
    {
        /// <summary>
        /// X, Y and Z are independent double properties; each get and set is its own call to the
        /// native object, so reading all three takes three calls.
        /// </summary>
        public virtual extern double X {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set; }

        public virtual extern double Y {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set; }
        public virtual extern double Z {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set; }
        public virtual extern string AsString {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        public virtual extern System.Guid Clsid {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveTo([In, MarshalAs(UnmanagedType.Interface)] Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
    }

    /// <summary>
    /// The engine implements only IGBAQueryEngine, not IGBAObject, so it has no Clsid, SaveTo or
    /// ResumeFrom.
    /// </summary>
    [Guid("b9677815-46bc-4170-a5a8-7ea4a2b7bf4c")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _GBAQueryEngineClass : IGBAQueryEngine
    {
        /// <summary>
        /// Takes an arbitrary object passed as IUnknown plus a progress interface; call this before
        /// Execute, since Execute takes no such arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk, [In, MarshalAs(UnmanagedType.Interface)] IGBAProgress pProgress);
        /// <summary>
        /// The delegate is marshalled as a raw function pointer, so it must stay reachable from
        /// managed code for as long as the native engine may call it, or the garbage collector may
        /// collect it; pResultCallbackArgUnk goes in as IUnknown, and the callback gets an IntPtr
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Execute([In, MarshalAs(UnmanagedType.Interface)] IGBAQuery pQuery, [In, MarshalAs(UnmanagedType.FunctionPtr)] QueryResultCallbackDelegate queryResultCallbackDelegate, [In, MarshalAs(UnmanagedType.IUnknown)] object pResultCallbackArgUnk);
    }

    /// <summary>
    /// The factory needs Initialize with an IUnknown object, like the engine, and then builds
    /// queries, combines them, persists them and stores tolerances per query interface id.
    /// </summary>
    [Guid("6c25b87f-4676-4510-ba16-89096c8a47ae")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _GBAQueryFactoryClass : IGBAQueryFactory
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
        /// <summary>
        /// SizeParamIndex 0 tells the marshaller to take the array length from
        /// iNumQueryableEntities, so that count must not exceed entities.Length; for example a
        /// count of 2 with a three-element array passes only the first two entities.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IGBAQuery CreateQuery([In] int iNumQueryableEntities, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = (short)(0))] IGBAQueryableEntity[] entities);
        /// <summary>
        /// Same count-then-array layout as CreateQuery, with the length taken from iNumQueries; the
        /// array parameter is named entities here even though it holds queries.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IGBAQuery CombineQueries([In] int iNumQueries, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = (short)(0))] IGBAQuery[] entities);
        /// <summary>
        /// The stream comes first and the query second, unlike the query objects' own SaveTo, which
        /// takes only the stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveQueryTo([In, MarshalAs(UnmanagedType.Interface)] Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [In, MarshalAs(UnmanagedType.Interface)] IGBAQuery pVal);
        /// <summary>
        /// Unlike ResumeFrom on a query object, the caller needs no existing instance: the rebuilt
        /// query comes back through the out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeQueryFrom([In, MarshalAs(UnmanagedType.Interface)] Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [MarshalAs(UnmanagedType.Interface)] out IGBAQuery ppVal);
        /// <summary>
        /// Tolerances are keyed by an interface id Guid, not by a query instance, and
        /// GetToleranceForQueryType below reads a value back by the same key.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetToleranceForQueryType([In] System.Guid iid, [In] double dVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetToleranceForQueryType([In] System.Guid iid);
    }

    /// <summary>
    /// Builds visitors to pass to a query's Accept method; each method returns a new
    /// IGBAQueryVisitor.
    /// </summary>
    [Guid("71f07075-61dd-4ba3-b975-cf38f6004ad2")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _GBAQueryVisitorFactoryClass : IGBAQueryVisitorFactory
    {
        /// <summary>
        /// Takes a string writer and a flag named formatBinaryQueriesAsOperator, which selects how
        /// binary query nodes are written.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IGBAQueryVisitor CreatePrintQueryVisitor([In, MarshalAs(UnmanagedType.Interface)] IGBAStringWriter pStringWriter, [In] bool formatBinaryQueriesAsOperator);
        /// <summary>
        /// Both arrays use SizeParamIndex 0, so iNumTolerances gives the length of each;
        /// queryIIds[i] pairs with tolerances[i], so the arrays must be built in the same order and
        /// be at least that long.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IGBAQueryVisitor CreateUpdateQueryToleranceVisitor([In] int iNumTolerances, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = (short)(0))] System.Guid[] queryIIds, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = (short)(0))] double[] tolerances);
        /// <summary>
        /// Takes a single double scale factor and returns a visitor to apply to a query through
        /// Accept.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IGBAQueryVisitor CreateScaleQueryVisitor([In] double dScale);
    }

    /// <summary>
    /// The entities passed to the factory's CreateQuery: each holds an entity type and two unsigned
    /// ids, and it implements IGBAObject, so it can be saved and restored through streams.
    /// </summary>
    [Guid("048f0dc0-3d4d-490e-88a6-c458e319d256")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _GBAQueryableEntityClass : IGBAQueryableEntity, IGBAObject
    {
        public virtual extern QueryableEntityType EntityType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set; }
        /// <summary>
        /// A uint, so its range is 0 to 4294967295 and negative values cannot be stored.
        /// </summary>
        public virtual extern uint FirstId {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set; }

        /// <summary>
        /// Second unsigned id, paired with FirstId; the engine callback likewise reports two uint
        /// values, first and second, for each result.
        /// </summary>
        public virtual extern uint SecondId {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set; }

        public virtual extern System.Guid Clsid {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveTo([In, MarshalAs(UnmanagedType.Interface)] Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeFrom([In, MarshalAs(UnmanagedType.Interface)] Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
    }

}
