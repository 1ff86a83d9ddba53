/*
 * Supplies the static helpers of Module1 that native-layout code calls for attribute hooks, value
 * conversions, managed handles and container access. The attribute hooks for ATTRIB_NONMANIFOLD,
 * ATTRIB_OBLALIO and ATTRIB_OBLALIO_LAYER_OBJECT either return fixed answers or cast their pointer
 * and forward. The layer-object hooks forward to the OblaLio hooks, which forward to the base
 * ATTRIB routines, so a change at the OblaLio level reaches both. A GCHandle kept in the first
 * eight bytes of an sd block carries managed data between calls; it must be allocated before it is
 * set or read, and freed last. The remaining helpers read or write pointer-sized slots at fixed
 * offsets inside container, iterator and boost objects, or forward to native routines together
 * with the container's allocator.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.AcisFoundation;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Security;
using System.Text;

using BodyLumpContainer = System.Collections.Generic.List<System.IntPtr>;

using AcisRgb = System.Int32;
using System.Security.Cryptography;
using System.Runtime.ConstrainedExecution;


using System.Security.Permissions;
using System.Xml.Serialization;


#pragma warning disable 169, 282, 649


internal unsafe partial class Module1
{
    /// <summary>
    /// Casts both attributes to ATTRIB and passes the list, map, skip flag and reason to acij
    /// unchanged; the copy-scan and fix hooks below do the same with acii and acih.
    /// </summary>
    internal static void NonmanifoldCopyCommon(ATTRIB_NONMANIFOLD *a, ENTITY_LIST *entity_list, ATTRIB_NONMANIFOLD *b, pointer_map *pm, int dpcpy_skip, SCAN_TYPE reason)
        => acij((ATTRIB*)a, entity_list, (ATTRIB*)b, pm, dpcpy_skip, reason);

    internal static void NonmanifoldCopyScan(ATTRIB_NONMANIFOLD *a, ENTITY_LIST *entity_list, SCAN_TYPE reason, int dpcpy_skip)
        => acii((ATTRIB*)a, entity_list, reason, dpcpy_skip);

    internal static void NonmanifoldFixCommon(ATTRIB_NONMANIFOLD *a, ENTITY** ptr, SCAN_TYPE reason )
        => acih((ATTRIB*)a, ptr, reason);

    /// <summary>
    /// Returns 1 whatever a is. LayerObjectAttribIsDeletable returns 0 instead, so the two
    /// attribute kinds differ on deletion.
    /// </summary>
    internal static int NonmanifoldIsCopyable(ATTRIB_NONMANIFOLD *a)
        => 1;

    internal static int NonmanifoldIsDeletable(ATTRIB_NONMANIFOLD *a)
        => 1;

    /// <summary>
    /// Searches e's attributes for ATTRIB_NONMANIFOLD_TYPE with the three remaining arguments fixed
    /// at -1, and casts whatever find_attrib returns to ATTRIB_NONMANIFOLD.
    /// </summary>
    internal static ATTRIB_NONMANIFOLD* FindNonmanifoldAttrib(ENTITY *e)
        => (ATTRIB_NONMANIFOLD*)find_attrib(e, ATTRIB_NONMANIFOLD_TYPE, -1, -1, -1);

    /// <summary>
    /// Split, merge, transform, LopChange and geometry-replacement notifications do nothing for
    /// this attribute. Only the replace, copy, unshare and move hooks call anything.
    /// </summary>
    internal static void NonmanifoldSplitOwner(ATTRIB_NONMANIFOLD *a, ENTITY *x) { }

    /// <summary>
    /// Unlike the copy, unshare and move hooks, which hand tdf the new entity, this hook hands tdf
    /// the entity being replaced.
    /// </summary>
    internal static void NonmanifoldReplaceOwner(ATTRIB_NONMANIFOLD *a, ENTITY *old_entity)
        => tdf(old_entity);

    internal static void NonmanifoldMergeOwner(ATTRIB_NONMANIFOLD *a, ENTITY *new_body, int sense) { }

    internal static void NonmanifoldCopyOwner(ATTRIB_NONMANIFOLD *a, ENTITY *new_body)
        => tdf(new_body);

    internal static void NonmanifoldUnshareOwner(ATTRIB_NONMANIFOLD *a, ENTITY *new_ent)
        => tdf(new_ent);

    internal static void NonmanifoldMoveOwner(ATTRIB_NONMANIFOLD *a, ENTITY *new_ent)
        => tdf(new_ent);

    internal static void NonmanifoldTransOwner(ATTRIB_NONMANIFOLD *a, SPAtransf *transf) { }

    internal static void NonmanifoldLopChangeOwner(ATTRIB_NONMANIFOLD *a) { }

    internal static void NonmanifoldReplaceOwnerGeometry(ATTRIB_NONMANIFOLD *a, ENTITY *new_geom) { }

    /// <summary>
    /// Lets acif initialise a from b, then returns a so the call can be used as an expression.
    /// </summary>
    internal static ATTRIB_OBLALIO* OblaLioAttribConstruct(ATTRIB_OBLALIO *a, ATTRIB_OBLALIO *b)
        { acif((ATTRIB*)a, (ATTRIB*)b); return a;}

    /// <summary>
    /// Resolves a level index as follows. 0 and 2 give ATTRIB_OBLALIO_TYPE, anything above 2 gives
    /// -1, and 1 goes to aciu unchanged. A negative i is moved one step toward zero before it goes
    /// to aciu. For example, -1 becomes aciu(a, 0) and -3 becomes aciu(a, -2).
    /// </summary>
    internal static int OblaLioAttribIdentity(ATTRIB_OBLALIO *a, int i)
        => i == 0 ? ATTRIB_OBLALIO_TYPE
            : i < 0 ? aciu((ATTRIB*)a, i + 1)
            : i > 2 ? -1
            : i == 2 ? ATTRIB_OBLALIO_TYPE
            : aciu((ATTRIB*)a, i);

    /// <summary>
    /// The size is fixed at 80 bytes and must match the native layout of ATTRIB_OBLALIO.
    /// </summary>
    internal static uint OblaLioAttribSize(ATTRIB_OBLALIO *a) => 80U;

    /// <summary>
    /// Every OblaLio hook from here to OblaLioAttribFixCommon casts a to ATTRIB and forwards
    /// unchanged, so the base routines decide the behaviour. FixPointers and FixCommon both end in
    /// acih.
    /// </summary>
    internal static void OblaLioAttribFixPointers(ATTRIB_OBLALIO *a, ENTITY **ptr, SCAN_TYPE reason )
        => acih((ATTRIB*)a, ptr, reason );

    internal static void OblaLioAttribCopy(ATTRIB_OBLALIO *a, ATTRIB_OBLALIO *b)
        => acir((ATTRIB*)a, (ATTRIB*)b);

    internal static void OblaLioAttribRestore(ATTRIB_OBLALIO *a)
        => aciq((ATTRIB*)a);

    internal static void OblaLioAttribDebug(ATTRIB_OBLALIO *a, _iobuf *fp)
        => acin((ATTRIB*)a, fp);

    internal static void OblaLioAttribSave(ATTRIB_OBLALIO *a)
        => acil((ATTRIB*)a);

    internal static int OblaLioAttribSaveable(ATTRIB_OBLALIO *a)
        => acik((ATTRIB*)a);

    internal static void OblaLioAttribCopyCommon(ATTRIB_OBLALIO *a, ENTITY_LIST *entity_list, ATTRIB_OBLALIO *b, pointer_map *pm, int dpcpy_skip, SCAN_TYPE reason )
        => acij((ATTRIB*)a, entity_list, (ATTRIB*)b, pm, dpcpy_skip, reason );

    internal static void OblaLioAttribCopyScan(ATTRIB_OBLALIO *a, ENTITY_LIST *entity_list, SCAN_TYPE reason, int dpcpy_skip)
        => acii((ATTRIB*)a, entity_list, reason, dpcpy_skip);

    internal static void OblaLioAttribFixCommon(ATTRIB_OBLALIO *a, ENTITY **ptr, SCAN_TYPE reason )
        => acih((ATTRIB*)a, ptr, reason );

    /// <summary>
    /// This mirrors OblaLioAttribIdentity one level deeper, so 3 and 0 name this level. For
    /// example, -1 becomes OblaLioAttribIdentity(a, 0), which returns ATTRIB_OBLALIO_TYPE, and 1
    /// or 2 are passed up unchanged.
    /// </summary>
    internal static int LayerObjectAttribIdentity(ATTRIB_OBLALIO_LAYER_OBJECT *a, int i)
        => i == 0 ? ATTRIB_OBLALIO_LAYER_OBJECT_TYPE
            : i < 0 ? OblaLioAttribIdentity((ATTRIB_OBLALIO*)a, i + 1)
            : i > 3 ? -1
            : i == 3 ? ATTRIB_OBLALIO_LAYER_OBJECT_TYPE
            : OblaLioAttribIdentity((ATTRIB_OBLALIO*)a, i);

    /// <summary>
    /// Reports a fixed 112 bytes, 32 more than the 80 of OblaLioAttribSize; the value is a constant
    /// and is not measured from the struct.
    /// </summary>
    internal static uint LayerObjectAttribSize(ATTRIB_OBLALIO_LAYER_OBJECT *a) => 112U;

    /// <summary>
    /// Calls acit on a with 0 first, then tfm and acis with a and len, in that order.
    /// </summary>
    internal static void LayerObjectAttribCollect(ATTRIB_OBLALIO_LAYER_OBJECT *a, ENTITY_LIST *len)
    {
        acit((ENTITY*)a, 0);
        tfm(a, len);
        acis((ENTITY*)a, len);
    }

    /// <summary>
    /// The layer-object hooks from here on cast a to ATTRIB_OBLALIO and call an OblaLio hook.
    /// FixPointers goes through OblaLioAttribFixCommon, which reaches the same acih call as
    /// OblaLioAttribFixPointers.
    /// </summary>
    internal static void LayerObjectAttribFixPointers(ATTRIB_OBLALIO_LAYER_OBJECT *a, ENTITY **ptr, SCAN_TYPE reason )
        => OblaLioAttribFixCommon((ATTRIB_OBLALIO*)a, ptr, reason );

    internal static void LayerObjectAttribCopy(ATTRIB_OBLALIO_LAYER_OBJECT *a, ATTRIB_OBLALIO_LAYER_OBJECT *b)
        => OblaLioAttribCopy((ATTRIB_OBLALIO*)a, (ATTRIB_OBLALIO*)b);

    internal static void LayerObjectAttribRestore(ATTRIB_OBLALIO_LAYER_OBJECT *a)
        => OblaLioAttribRestore((ATTRIB_OBLALIO*)a);

    internal static void LayerObjectAttribDebug(ATTRIB_OBLALIO_LAYER_OBJECT *a, _iobuf *fp)
        => OblaLioAttribDebug((ATTRIB_OBLALIO*)a, fp);

    internal static int LayerObjectAttribSaveable(ATTRIB_OBLALIO_LAYER_OBJECT *a)
        => OblaLioAttribSaveable((ATTRIB_OBLALIO*)a);

    internal static void LayerObjectAttribCopyCommon(ATTRIB_OBLALIO_LAYER_OBJECT *a, ENTITY_LIST *entity_list, ATTRIB_OBLALIO_LAYER_OBJECT *b, pointer_map *pm, int dpcpy_skip, SCAN_TYPE reason )
        => OblaLioAttribCopyCommon((ATTRIB_OBLALIO*)a, entity_list, (ATTRIB_OBLALIO*)b, pm, dpcpy_skip, reason );

    internal static void LayerObjectAttribCopyScan(ATTRIB_OBLALIO_LAYER_OBJECT *a, ENTITY_LIST *entity_list, SCAN_TYPE reason, int dpcpy_skip)
        => OblaLioAttribCopyScan((ATTRIB_OBLALIO*)a, entity_list, reason, dpcpy_skip);

    internal static void LayerObjectAttribFixCommon(ATTRIB_OBLALIO_LAYER_OBJECT *a, ENTITY **ptr, SCAN_TYPE reason )
        => OblaLioAttribFixCommon((ATTRIB_OBLALIO*)a, ptr, reason );

    internal static int LayerObjectAttribIsCopyable(ATTRIB_OBLALIO_LAYER_OBJECT *a) => 1;

    /// <summary>
    /// A layer-object attribute reports itself copyable (1) but not deletable (0), whereas the
    /// nonmanifold hooks report 1 for both.
    /// </summary>
    internal static int LayerObjectAttribIsDeletable(ATTRIB_OBLALIO_LAYER_OBJECT *a) => 0;

    /// <summary>
    /// Reads the first eight bytes of the collection as a long and passes that value, not the
    /// collection pointer, to abxu.
    /// </summary>
    internal static void DestroyAttributeTypeNames(AttributeTypeNameCollection *a) => abxu(*(long*)a);

    /// <summary>
    /// UTF-8 takes one byte per char only below code point 128, so equal counts mean every char is
    /// ASCII. For example, "abc" gives 3 == 3 (true), while "é" gives 2 != 1 (false). A null str
    /// makes GetByteCount throw.
    /// </summary>
    [return: MarshalAs (UnmanagedType.U1)]
    internal static bool IsASCII( string str )
        => Encoding.UTF8.GetByteCount( str ) == str.Length;

    /// <summary>
    /// Splits the packed rgb into three doubles through AcisRenderingHelper.RGBToAcisRgb, hands
    /// them with a to shu, and returns a so that the construction can be chained.
    /// </summary>
    internal static rgb_color* InitRgbColor(rgb_color *a, AcisRgb rgb)
    {
        double red, green, blue;
        AcisRenderingHelper.RGBToAcisRgb(rgb, out red, out green, out blue);
        shu(a, red, green, blue );
        return a;
    }

    /// <summary>
    /// Maps Union, Difference and Intersection one to one. Any other value, including one outside
    /// the enum, falls back to UNION instead of throwing.
    /// </summary>
    internal static BOOL_TYPE GetAcisBoolType(BooleanOperation operation ) => operation switch
    {
        BooleanOperation.Union => BOOL_TYPE.UNION,
        BooleanOperation.Difference => BOOL_TYPE.SUBTRACTION,
        BooleanOperation.Intersection => BOOL_TYPE.INTERSECTION,
        _ => BOOL_TYPE.UNION
    };

    /// <summary>
    /// Walks every lump from acax by following acgt with PAT_CAN_CREATE, and ANDs each tgn result
    /// into ret. &amp;= does not short-circuit, so tgn still runs on later lumps after one returns
    /// false. A body with no lump gives true.
    /// </summary>
    [return: MarshalAs (UnmanagedType.U1)]
    internal static bool CheckBodyLumps( BODY* acisBody)
    {
        LUMP* lump;

        bool ret = true;

        lump = acax(acisBody);

        if (lump != null)
        {
            do
            {

                ret &= tgn( lump);

                lump = acgt(lump, PAT_NEXT_TYPE.PAT_CAN_CREATE);
            }
            while ( lump != null ) ;
        }
        return ret;
    }



    /// <summary>
    /// For example, Normal maps to 30. Any value not listed maps to -1, which none of the listed
    /// levels uses.
    /// </summary>
    internal static int GetAcisCheckLevel( ModelerCheckLevel modelerCheckLevel ) => modelerCheckLevel switch
    {
        ModelerCheckLevel.None => 0,
        ModelerCheckLevel.Basic => 5,
        ModelerCheckLevel.Normal => 30,
        ModelerCheckLevel.Moderate => 50,
        ModelerCheckLevel.Exhaustive => 70,
        _ => -1,
    };

    /// <summary>
    /// Three-way comparison by address only. Equal pointers give 0, a higher address gives 1, and a
    /// lower one falls through to the initial -1.
    /// </summary>
    internal static int VertexCompare(void* ent1, void* ent2)
    {
        int ret = -1;

        if (ent1 == ent2)
        {
            ret = 0;
        }
        else if (ent1 > ent2)
        {
            ret = 1;
        }

        return ret;
    }

    /// <summary>
    /// Reads the first eight bytes of x as a GCHandle and returns its target. AllocManagedData must
    /// have run first, and the target is null until SetManagedData stores one. Converting a zeroed
    /// slot, as left by FreeManagedData, throws.
    /// </summary>
    [SecuritySafeCritical]
    internal static GapFaceQueue.ManagedData GetManagedData(sd* x)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)x);
        return (GapFaceQueue.ManagedData)handle.Target;
    }

    /// <summary>
    /// Replaces the target of the handle already in the slot, so the slot keeps the same handle
    /// value and no second handle is allocated.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static sd* SetManagedData(sd* x, GapFaceQueue.ManagedData t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)x);
        handle.Target = t;
        return x;
    }

    /// <summary>
    /// Frees the handle and then zeroes the slot. After this, Get and Set on x must not run again
    /// until AllocManagedData stores a new handle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void FreeManagedData(sd* x)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)x);
        handle.Free();
        *(long*)x = 0L;
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and writes its value as a long into the first
    /// eight bytes of x, overwriting what was there. Any target set later stays alive until
    /// FreeManagedData.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static sd* AllocManagedData(sd* x)
    {
        *(long*)x = ((IntPtr)GCHandle.Alloc(null)).ToInt64();
        return x;
    }

    /// <summary>
    /// Returns true without reading A_0.
    /// </summary>
    [return: MarshalAs (UnmanagedType.U1)]
    internal static bool AcceptString(sbyte* A_0)
        => true;

    internal static void DestroyException(std.exception* A_0) { }

    /// <summary>
    /// Keeps res as the only pointer at the start of x; GetTypeInfo reads it back, and
    /// TypeIndexEquals compares two such pointers through actj.
    /// </summary>
    internal static boost.typeindex.stl_type_index* InitTypeIndex( boost.typeindex.stl_type_index* x, type_info* res)
    {
        *(type_info**)x = res;
        return x;
    }

    internal static type_info* GetTypeInfo( boost.typeindex.stl_type_index* x)
        => *(type_info**)x;

    /// <summary>
    /// The result comes from actj applied to the two stored type_info pointers; the pointers are
    /// not compared directly here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TypeIndexEquals(boost.typeindex.stl_type_index* x, boost.typeindex.stl_type_index* rhs)
        => actj(*(type_info**)x, *(type_info**)rhs);

    /* * * boost::function * * */

    internal static boost.function_base* InitFunctionBase(boost.function_base* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// A zero first slot marks an empty function, which is the state InitFunctionBase writes.
    /// </summary>
    [return: MarshalAs (UnmanagedType.U1)]
    internal static bool IsFunctionEmpty(boost.function_base* x)
        => *(long*)x == 0L;

    /// <summary>
    /// Tests only bit 0 of the first slot. For example, a slot ending in hex 5 gives true and one
    /// ending in 4 gives false, and an empty (zero) slot gives false.
    /// </summary>
    [return: MarshalAs (UnmanagedType.U1)]
    internal static bool HasTrivialFunctionManager(boost.function_base* x)
        => ((uint)*(long*)x & 1U) != 0;

    internal static void DestroyBadFunctionCall(boost.bad_function_call* A_0)
        => actk((std.runtime_error*)A_0);

    internal static void DestroyIntMap(std.tp* x)
        => tji((std.ud*)x);

    /// <summary>
    /// Reads the start pointer from the slot that acnh returns and steps 48 bytes per index; _Pos 3
    /// lands 144 bytes past the start. No count is checked, so _Pos must be below the element
    /// count.
    /// </summary>
    internal static TessFace* TessFaceAt(std.tt* x, ulong _Pos)
    {
        TessFace** first = (TessFace**)acnh((std.vr*)x);
        return (TessFace*)((byte*)*first + _Pos * 48ul);
    }

    internal static void DestroyTessFaces(std.tt* x)
        => tjx(x);

    /// <summary>
    /// Pointer arithmetic on COEDGE** steps one eight-byte pointer per index, so _Pos 2 is 16 bytes
    /// past the start. EdgeAt, VertexAt and BodyAt work the same way, and IntAt steps four bytes
    /// per int.
    /// </summary>
    internal static COEDGE** CoedgeAt(std.tu* x, ulong _Pos)
    {
        COEDGE*** first = (COEDGE***)acoa((std.wd*)x);
        return *first + _Pos;
    }

    internal static void DestroyCoedges(std.tu* x)
        => tjz(x);

    /// <summary>
    /// Sets up x with the allocator through acoh before tmi writes _Count copies of _Val. The
    /// default-valued tag carries no data. ConstructEdges and ConstructVertices follow the same
    /// order.
    /// </summary>
    internal static std.tu* ConstructCoedges( std.tu* x, ulong _Count, COEDGE** _Val, std.tv* _Al )
    {
        std._One_then_variadic_args_t _Dummy_val = default;
        acoh((std.wd*)x, _Dummy_val, _Al);
        tmi(x, _Count, _Val);
        return x;
    }

    internal static EDGE** EdgeAt(std.tw* x, ulong _Pos)
    {
        EDGE*** first = (EDGE***)acoc((std.we*)x);
        return *first + _Pos;
    }

    internal static void DestroyEdges(std.tw* x)
        => tkb(x);

    internal static std.tw* ConstructEdges( std.tw* x, ulong _Count, EDGE** _Val, std.tx* _Al )
    {
        std._One_then_variadic_args_t _Dummy_val = default;
        acoi((std.we*)x, _Dummy_val, _Al);
        tmj(x, _Count, _Val);
        return x;
    }

    internal static VERTEX** VertexAt(std.kg* x, ulong _Pos)
    {
        VERTEX*** first = (VERTEX***)alnf((std.mk*)x);
        return *first + _Pos;
    }

    internal static std.kg* ConstructVertices(std.kg* x, ulong _Count, VERTEX** _Val, std.na* _Al )
    {
        std._One_then_variadic_args_t _Dummy_val = default;
        acoj((std.mk*)x, _Dummy_val, _Al);
        tmk(x, _Count, _Val);
        return x;
    }

    internal static int* IntAt(std.ts* x, ulong _Pos)
    {
        int** first = (int**)acnm((std.vx*)x);
        return *first + _Pos;
    }

    internal static void DestroyInts(std.ts* x)
        => tkf(x);

    /// <summary>
    /// Calls acno twice on x. One result goes to acol, whose return becomes the iterator owner
    /// registered by abxr; the other is read for the first element pointer written into b.
    /// </summary>
    internal static std.tz* EntriesBegin(std.ty* x, std.tz* b)
    {
        std.vc* val = acno((std.vz*)x);
        std.ft** first = (std.ft**)acno((std.vz*)x);
        std._Container_base0* cptr = (std._Container_base0*)acol(val);
        *(std.ft**)b = *first;
        abxr((std._Iterator_base0*)b, (void*)cptr);
        return b;
    }

    internal static void DestroyEntries(std.ty* x)
        => tkn(x);

    internal static std.ua* ConstructIntMapIterator(std.ua* x)
    {
        tkq((std.uc*)x);
        return x;
    }

    /// <summary>
    /// Returns the address 32 bytes past the node pointer that the iterator holds; a node at 0x1000
    /// gives 0x1020. The same offset is used by the other IntMap value helpers below.
    /// </summary>
    internal static std.ub* IntMapIteratorValue(std.ua* x)
        => (std.ub*)(*(long*)x + 32L);

    /// <summary>
    /// Compares only the node pointers in the first slots; the owner data that abxr attaches is
    /// ignored.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IntMapIteratorNotEqual(std.uc* x, std.uc* _Right)
        => *(long*)x != *(long*)_Right;

    /// <summary>
    /// Copies the first slot of the list from acns(acnr(x)) into b and registers a null owner,
    /// whereas IntMapBucketEnd registers the result of acqo.
    /// </summary>
    internal static std.ua* IntMapEnd(std.ud* x, std.ua* b)
    {
        std.vf* list = acns(acnr((std.wa*)x));
        *(long*)b = *(long*)list;
        abxr((std._Iterator_base0*)b, null);
        return b;
    }

    /// <summary>
    /// Steps 24 bytes per SPAposition, so _Pos 2 lands 48 bytes past the start.
    /// </summary>
    internal static SPAposition* PositionAt(std.km* x, ulong _Pos)
    {
        SPAposition** first = (SPAposition**)alne((std.mj*)x);
        return (SPAposition*)((byte*)*first + _Pos * 24ul);
    }

    internal static BODY** BodyAt(std.ue* x, ulong _Pos)
    {
        BODY*** first = (BODY***)acnj((std.vt*)x);
        return *first + _Pos;
    }

    internal static void ResizeBodies(std.ue* x, ulong _Newsize, BODY** _Val)
        => tmp(x, _Newsize, _Val);

    internal static void DestroyBodies(std.ue* x)
        => tla(x);

    internal static boost.exception_detail.error_info_container* GetErrorInfoContainer(boost.exception_detail.kn* x)
        => *(boost.exception_detail.error_info_container**)x;

    /// <summary>
    /// Only reads other: its stored container pointer goes to tlc together with x, and x is
    /// returned.
    /// </summary>
    internal static boost.exception_detail.kn* CopyErrorInfoPtr(boost.exception_detail.kn* x, boost.exception_detail.kn* other)
    {
        tlc(x, *(boost.exception_detail.error_info_container**)other);
        return x;
    }

    /// <summary>
    /// Zeroes the stored pointer, so GetErrorInfoContainer yields null until CopyErrorInfoPtr runs.
    /// </summary>
    internal static boost.exception_detail.kn* InitErrorInfoPtr(boost.exception_detail.kn* x)
    {
        *(long*)x = 0L;
        return x;
    }

    /// <summary>
    /// Returns the slot itself, which TessFaceAt dereferences; TessFaceData returns the same slot
    /// under another type.
    /// </summary>
    internal static TessFace** TessFaceFirst(std.tt* x)
        => (TessFace**)acnh((std.vr*)x);

    internal static std.va* TessFaceData(std.tt* x)
        => acnh((std.vr*)x);

    internal static COEDGE*** CoedgeFirst(std.tu* x)
        => (COEDGE***)acoa((std.wd*)x);

    internal static EDGE*** EdgeFirst(std.tw* x)
        => (EDGE***)acoc((std.we*)x);

    internal static VERTEX*** VertexFirst(std.kg* x)
        => (VERTEX***)alnf((std.mk*)x);

    internal static int** IntLast(std.ts* x)
        => (int**)alnz((std.vx*)x);

    internal static int** IntFirst(std.ts* x)
        => (int**)acnm((std.vx*)x);

    internal static std.vb* IntData(std.ts* x)
        => acnm((std.vx*)x);

    /// <summary>
    /// Inclusive bound: 16 gives true and 17 gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool FitsSmallBuffer( ulong size)
        => size <= 16;

    /// <summary>
    /// Writes the element pointer into the first slot before abxr registers _Pvector as owner; the
    /// other Init*Iterator helpers use the same two steps.
    /// </summary>
    internal static std.tz* InitEntryIterator(std.tz* a, std.ft* _Parg, std._Container_base0 *_Pvector)
    {
        *(std.ft**)a = _Parg;
        abxr((std._Iterator_base0*)a, (void*) _Pvector);
        return a;
    }

    internal static std.ft** EntryLast(std.ty* x)
        => (std.ft**)aloa((std.vz*)x);

    internal static std.ft** EntryFirst(std.ty* x)
        => (std.ft**)acno((std.vz*)x);

    internal static std.vc* EntryData(std.ty* x)
        => acno((std.vz*)x);

    internal static std.vd* EntryAllocator(std.ty* x)
        => acnp((std.vz*)x);

    internal static std.ua* InitIntMapIterator(std.ua *a, std.ve* _Pnode, std.vf* _Plist)
    {
        *(std.ve**)a = _Pnode;
        abxr((std._Iterator_base0*)a, (void*)_Plist);
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IntMapIteratorEquals(std.uc* a, std.uc* _Right)
        => *(long*)a == *(long*)_Right;

    internal static std.ub* IntMapIteratorValue(std.uc* a)
        => (std.ub*)(*(long*)a + 32L);

    /// <summary>
    /// Unlike IntMapBucketValue, passes the address 32 bytes in to acng and returns what acng gives
    /// back.
    /// </summary>
    internal static std.ub* GetIntMapBucketValue(std.vg* a)
        => acng((std.ub*)(*(long*)a + 32L));

    internal static std.ve** IntMapHead(std.vf* x)
        => *(std.ve***)x;

    internal static std.vf* IntMapList(std.ud* x)
        => acns(acnr((std.wa*)x));

    internal static std.vh* IntMapBuckets(std.ud* x)
        => acnt(acnr((std.wa*)x));

    internal static BODY*** BodyLast(std.ue* x)
        => (BODY***)alny((std.vt*)x);

    internal static BODY*** BodyFirst(std.ue* x)
        => (BODY***)acnj((std.vt*)x);

    internal static std.vj* BodyData(std.ue* x)
        => acnj((std.vt*)x);

    internal static std.vs* TessFaceAllocator(std.tt* x)
        => acny((std.vr*)x);

    /// <summary>
    /// Passes the data slot from acnh, cast to a container base, to abqf; the other Orphan helpers
    /// do the same with their own slot.
    /// </summary>
    internal static void OrphanTessFaceIterators(std.tt* x)
        => abqf((std._Container_base0*)acnh((std.vr*)x));

    /// <summary>
    /// Hands the range and the allocator from acny to acou; the Destroy*Range helpers below pair
    /// each range with its own allocator accessor.
    /// </summary>
    internal static void DestroyTessFaceRange(std.tt* x, TessFace* _First, TessFace* _Last)
        => acou(_First, _Last, acny((std.vr*)x));

    internal static std.vu* CoedgeData(std.tu* x)
        => acoa((std.wd*)x);

    internal static std.tv* CoedgeAllocator(std.tu* x)
        => acob((std.wd*)x);

    internal static void OrphanCoedgeIterators(std.tu* x)
        => abqf((std._Container_base0*)acoa((std.wd*)x));

    internal static void DestroyCoedgeRange(std.tu* x, COEDGE** _First, COEDGE** _Last)
        => acov(_First, _Last, acob((std.wd*)x));

    internal static std.vw* EdgeData(std.tw* x)
        => acoc((std.we*)x);

    internal static std.tx* EdgeAllocator(std.tw* x)
        => acod((std.we*)x);

    internal static void OrphanEdgeIterators(std.tw* x)
        => abqf((std._Container_base0*)acoc((std.we*)x));

    internal static void DestroyEdgeRange(std.tw* x, EDGE** _First, EDGE** _Last)
        => acow(_First, _Last, acod((std.we*)x));

    internal static std.vb* IntDataLast(std.ts* x)
        => alnz((std.vx*)x);

    internal static std.vy* IntAllocator(std.ts* x)
        => acoe((std.vx*)x);

    internal static void OrphanIntIterators(std.ts* x)
        => abqf((std._Container_base0*)acnm((std.vx*)x));

    internal static void DestroyIntRange(std.ts* x, int* _First, int* _Last)
        => acox(_First, _Last, acoe((std.vx*)x));

    internal static std.sv* InitEntryConstIterator(std.sv* a, std.ft* _Parg, std._Container_base0 *_Pvector)
    {
        *(std.ft**)a = _Parg;
        abxr((std._Iterator_base0*)a, (void*) _Pvector);
        return a;
    }

    internal static std.vc* EntryDataLast(std.ty* x)
        => aloa((std.vz*)x);

    internal static void OrphanEntryIterators(std.ty* x)
        => abqf((std._Container_base0*)acno((std.vz*)x));

    internal static void DestroyEntryRange(std.ty* x, std.ft* _First, std.ft* _Last)
        => acoy(_First, _Last, acnp((std.vz*)x));

    internal static std.uc* InitIntMapIterator(std.uc *a, std.ve* _Pnode, std.vf* _Plist)
    {
        *(std.ve**)a = _Pnode;
        abxr((std._Iterator_base0*)a, (void*)_Plist);
        return a;
    }

    internal static std.ub* IntMapBucketValue(std.vg* a)
        => (std.ub*)(*(long*)a + 32L);

    internal static std.vj* BodyDataLast(std.ue* x)
        => alny((std.vt*)x);

    internal static std.wc* BodyAllocator(std.ue* x)
        => acnz((std.vt*)x);

    internal static void OrphanBodyIterators(std.ue* x)
        => abqf((std._Container_base0*)acnj((std.vt*)x));

    internal static void DestroyBodyRange(std.ue* x, BODY** _First, BODY** _Last)
        => acoz(_First, _Last, acnz((std.vt*)x));

    internal static std.ub* IntMapNodeValue(std.tj* a)
        => (std.ub*)(*(long*)a + 32L);

    /// <summary>
    /// Converts the key through acsn before tpi writes the result into b, which is returned.
    /// </summary>
    internal static std.wg* FindInIntMap(std.tp* x, std.wg* b, int* _Keyval)
    {
        tpi(x, b, acsn(_Keyval));
        return b;
    }

    /// <summary>
    /// actq runs on x in every case. Only when bit 0 of flags is set is the 32-byte block released
    /// with delete; for example, flags 0 keeps it and flags 3 frees it. x is returned either way.
    /// </summary>
    internal static void* DeleteEntry(std.ft* x, uint flags)
    {
        actq(x);
        if ((flags & 1u) != 0u)
            delete((void*)x, 32ul);

        return (void*)x;
    }

    /// <summary>
    /// Does nothing for the range; ReleaseIntRange, ReleasePositionRange and ReleaseBodyRange are
    /// empty as well.
    /// </summary>
    internal static void ReleaseTessFaceRange(std.tt* x, TessFace* _First, TessFace* _Last)
    {
    }

    /// <summary>
    /// The tag only selects this overload; acpp receives the destination, the count and the
    /// allocator from acny.
    /// </summary>
    internal static TessFace* ValueInitTessFaces(std.tt* x, TessFace* _Dest, ulong _Count, std._Value_init_tag _Value_init)
        => acpp(_Dest, _Count, acny((std.vr*)x));

    /// <summary>
    /// When _Newcapacity exceeds toq(x), ton runs first, and too is reached only if ton returns. A
    /// request equal to toq(x) skips ton. ReserveEdges and ReserveVertices use the same test.
    /// </summary>
    internal static void ReserveCoedges(std.tu* x, ulong _Newcapacity)
    {
        if (_Newcapacity > toq(x))
            ton();

        too(x, _Newcapacity);
    }

    internal static COEDGE** FillCoedges(std.tu* x, COEDGE** _Dest, ulong _Count, COEDGE** _Val)
        => acpq(_Dest, _Count, _Val, acob((std.wd*)x));

    internal static void ReserveEdges(std.tw* x, ulong _Newcapacity)
    {
        if (_Newcapacity > tot(x))
            tor();

        tos(x, _Newcapacity);
    }

    internal static EDGE** FillEdges(std.tw* x, EDGE** _Dest, ulong _Count, EDGE** _Val)
        => acpr(_Dest, _Count, _Val, acod((std.we*)x));

    internal static void ReserveVertices(std.kg* x, ulong _Newcapacity)
    {
        if (_Newcapacity > tow(x))
            tou();

        tov(x, _Newcapacity);
    }

    /// <summary>
    /// Unlike FillCoedges and FillEdges, the allocator argument here comes from abww.
    /// </summary>
    internal static VERTEX** FillVertices(std.kg* x, VERTEX** _Dest, ulong _Count, VERTEX** _Val)
        => acps(_Dest, _Count, _Val, abww((std.mk*)x));

    internal static void ReleaseIntRange(std.ts* x, int* _First, int* _Last)
    {
    }

    internal static int* ValueInitInts(std.ts* x, int* _Dest, ulong _Count, std._Value_init_tag _Value_init)
        => acpt(_Dest, _Count, acoe((std.vx*)x));

    internal static void ReleasePositionRange(std.km* x, SPAposition* _First, SPAposition* _Last)
    {
    }

    internal static void ReleaseBodyRange(std.ue* x, BODY** _First, BODY** _Last)
    {
    }

    internal static BODY** ValueInitBodies(std.ue* x, BODY** _Dest, ulong _Count, std._Value_init_tag _Value_init)
        => acpu(_Dest, _Count, acnz((std.vt*)x));

    internal static BODY** FillBodies(std.ue* x, BODY** _Dest, ulong _Count, BODY** _Val)
        => acpv(_Dest, _Count, _Val, acnz((std.vt*)x));

    internal static TessFace** TessFaceLast(std.tt* x)
        => (TessFace**)alnx((std.vr*)x);

    internal static std.va* TessFaceDataLast(std.tt* x)
        => alnx((std.vr*)x);

    internal static std.tv* CoedgeAllocatorConst(std.tu* x)
        => aloh((std.wd*)x);

    internal static std.tx* EdgeAllocatorConst(std.tw* x)
        => aloj((std.we*)x);

    internal static std.na* VertexAllocatorConst(std.kg* x)
        => alnk((std.mk*)x);

    internal static void DestroyAlgorithmFunction(boost.algorithm.wx* x)
        => trf((boost.xc*)x);

    internal static void DestroyIteratorFunction(boost.iterators.wy* x)
        => trf((boost.xc*)x);

    internal static void DestroyTransformFunction(boost.iterators.wz* x)
        => trf((boost.xc*)x);

    internal static void DestroyDetailFunction(boost.algorithm.detail.xa* x)
        => trf((boost.xc*)x);

    internal static void MoveTessFaces(std.tt* x, TessFace* _First, TessFace* _Last, TessFace* _Dest)
        => acqp(_First, _Last, _Dest, acny((std.vr*)x));

    internal static void MoveInts(std.ts* x, int* _First, int* _Last, int* _Dest)
        => acqq(_First, _Last, _Dest, acoe((std.vx*)x));

    /// <summary>
    /// Does nothing when a equals the address acqm gives for _Right. Otherwise _Right's allocator
    /// goes to acqn with a's allocator before tqz moves the rest.
    /// </summary>
    internal static void MoveAssignEntries(std.ty* a, std.ty* _Right)
    {
        if ((void*)a != (void*)acqm(_Right))
        {
            std.vd* allocator = acnp((std.vz*)_Right);
            acqn(acnp((std.vz*)a), allocator);

            tqz(a, _Right);

        }

    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IntMapNodeEquals( std.tj* a, std.tj* _Right)
        => *(long*)a == *(long*)_Right;

    internal static std.vi* GetIntMapHasher(std.ud* x)
        => acqe((std.wa*)x);

    /// <summary>
    /// Writes the tsf result for the key into b's first slot and registers the list from
    /// acqo(acns(acnr(x))) as owner.
    /// </summary>
    internal static std.vg* FindIntMapBucket(std.ud* x, std.vg* b, int* _Keyval)
    {
        std.vf* list = acqo(acns(acnr((std.wa*)x)));

        *(long*)b = (long)tsf(x, _Keyval);
        abxr((std._Iterator_base0*)b, (void*)list);

        return b;
    }

    internal static std.vg* IntMapBucketEnd(std.ud* x, std.vg* b)
    {
        std.vf* list = acns(acnr((std.wa*)x));
        std.vf* owner = acqo(list);

        *(long*)b = *(long*)list;
        abxr((std._Iterator_base0*)b, (void*)owner);

        return b;
    }

    /// <summary>
    /// Unlike the other Move helpers, which take the allocator helper, this one passes the result
    /// of acdw.
    /// </summary>
    internal static void MovePositions(std.km* x, SPAposition* _First, SPAposition* _Last, SPAposition* _Dest)
        => acqs(_First, _Last, _Dest, acdw((std.mj*)x));

    internal static void MoveBodies(std.ue* x, BODY** _First, BODY** _Last, BODY** _Dest)
        => acqt(_First, _Last, _Dest, acnz((std.vt*)x));

    /// <summary>
    /// The four Destroy*Function helpers above also end here, since each casts its argument to
    /// boost.xc and calls trf.
    /// </summary>
    internal static void DestroyFunction(boost.xc* x)
        => trf(x);

}
