/*
 * Low-level helpers for native geometry interop: pointer accessors for a curve list, tree-based
 * vertex and edge sets and two vectors, destructors that run a cleanup call and free a fixed byte
 * size, small numeric utilities, GCHandle slots holding ManagedData, lock wrappers, and point and
 * loft-section conversions. A container is reached by casting its pointer to a base type and
 * passing it through accessor chains such as aeew(aeev(...)) to get the head node, which the
 * Begin, LowerBound and node-ref helpers then read at fixed byte offsets. Iterators are a single
 * 8-byte node pointer bound to their container through abxr. A GCHandle slot must go through
 * Alloc, then Set or Get, then Free, and each EnterAcisLock call needs one matching ExitAcisLock.
 */
using System.Collections.Generic;
using System;
using LatticeSolidifyMT;
using System.Security;
using System.Diagnostics;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Builds the begin iterator. It follows the head-node pointer stored at offset 0 of the list
    /// value, copies the head's first field (the first element node) into result, and binds result
    /// to the container from aedp.
    /// </summary>
    internal static unsafe std.bzo* CurveListBegin(std.bzq* list, std.bzo* result)
    {
        // The head pointer is taken before result is written, so result may point to scratch
        // storage that is unrelated to list.
        std.bzu* listValue = aedn(aedl((std.bzx*)list));
        std.bzu* container;
        std.bzt** head = (std.bzt**)*(long*)listValue;
        container = aedp(listValue);
        *(long*)result = *(long*)head;
        abxr((std._Iterator_base0*)result, (void*)container);
        return result;
    }

    /// <summary>
    /// A zeroed node pointer gives a singular iterator. The equality helpers compare only this
    /// pointer, so two such iterators compare equal.
    /// </summary>
    internal static unsafe std.bzz* InitCurveListIterator(std.bzz* iterator)
    {
        *(long*)iterator = 0L;
        return iterator;
    }

    /// <summary>
    /// The list value's first 8 bytes hold the head-node pointer. Reading it as a node reference
    /// gives the head's first link, which CurveListBegin also reads.
    /// </summary>
    internal static unsafe std.bzt** CurveListFirstNodeRef(std.bzu* listValue)
    {
        return (std.bzt**)*(long*)listValue;
    }

    /// <summary>
    /// Stores the pointer from a double aedy pass over _This_arg in the tuple's first 8 bytes.
    /// GetCurveFromTuple reads it back from the same slot.
    /// </summary>
    internal static unsafe std.cad* ConstructCurveTuple(std.cad* tuple, std._Exact_args_t tag, CURVE** _This_arg)
    {
        CURVE** curve = aedy(_This_arg);
        *(long*)tuple = (long)aedy(curve);
        return tuple;
    }

    internal static unsafe std.bzo* InitCurveListConstIterator(std.bzo* iterator)
    {
        wks((std.bzz*)iterator);
        return iterator;
    }

    /// <summary>
    /// Same head pointer as CurveListFirstNodeRef, but 8 bytes further on, so it addresses the
    /// head's second link field.
    /// </summary>
    internal static unsafe std.bzt** CurveListLastNodeRef(std.bzu* listValue)
    {
        return (std.bzt**)(*(long*)listValue + 8L);
    }

    internal static unsafe ulong CurveListMaxSize(std.bzq* list)
    {
        return aeei(alqu(alqr((std.bzx*)list)));
    }

    internal static unsafe std.bzv* CurveListAllocator(std.bzq* list)
    {
        return alqu(alqr((std.bzx*)list));
    }

    internal static unsafe std.caf* InitCurveReference(std.caf* reference, CURVE** _Arg)
    {
        *(long*)reference = (long)aedy(_Arg);
        return reference;
    }

    /// <summary>
    /// Gives back _Node unchanged. The list and tag arguments only serve to pick this overload.
    /// </summary>
    internal static unsafe std.bzt* CurveListPassNode(std.bzq* list, std.bzt* _Node, std.bzp* tag)
    {
        return _Node;
    }

    internal static unsafe CURVE** GetCurveFromTuple(std.cad* _Tuple)
    {
        return aedy((CURVE**)*(long*)_Tuple);
    }

    /// <summary>
    /// Clamps the argument to the acos domain instead of returning NaN. Values of 1 or more give 0,
    /// values of -1 or less give Math.PI, and everything else goes to Math.Acos. For example,
    /// 1.0000000002 from rounding gives 0 and not NaN. A NaN argument fails both tests and comes
    /// back as NaN from Math.Acos.
    /// </summary>
    internal static double safe_acos(double angle)
    {
        double value, result;
        if (angle >= 1d)
        {
            result = 0d;
        }
        else
        {
            if (angle <= -1d)
            {
                value = Math.PI;
            }
            else
            {
                value = Math.Acos(angle);
            }

            result = value;
        }

        return result;
    }

    /// <summary>
    /// Reads the leading double of each AxisComparer and returns true only when i's value is
    /// strictly greater than j's. Equal values give false both ways, which is the strict ordering a
    /// sort predicate needs, and a range sorted with it runs from largest to smallest. The comparer
    /// argument is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareByAxis(AxisComparer* comparer, AxisComparer* i, AxisComparer* j)
    {
        int greater;
        if (*(double*)i > *(double*)j) greater = 1; else greater = 0;
        return (byte)greater != 0;
    }

    /// <summary>
    /// Runs aehw on the object first. The 96-byte block is released only when bit 0 of flags is
    /// set: abmr releases it when bit 2 is clear, and delete when bit 2 is set. The same address is
    /// returned in all cases.
    /// </summary>
    internal static unsafe void* DeleteCurveCurveInt(curve_curve_int* intersection, uint flags)
    {
        aehw(intersection);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                abmr(intersection, 96ul);
            }
            else
            {
                delete(intersection, 96ul);
            }
        }
        return intersection;
    }

    /// <summary>
    /// Tolerant lexicographic less-than over three coordinates, read through abza, then abyz, then
    /// abyy. Each coordinate decides the result only if it differs by more than tol, otherwise the
    /// next is checked. For example, with tol 0.01 and first values 1.000 and 1.005, the first
    /// coordinate is treated as equal and the second decides. Points within tol on all three
    /// coordinates return false both ways, so an ordered container treats them as equivalent.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PointComparisonWithTolernace(double tol, SPAposition* pt1, SPAposition* pt2)
    {
        double* thirdRight; double thirdLeft; double* secondRightAgain; double secondLeftAgain; double* secondRight; double secondLeft; double* firstRightAgain; double firstLeftAgain; double* firstRight;
        double firstLeft = *abza(pt1);
        firstRight = abza(pt2);
        if (firstLeft + tol < *firstRight)
        {
            return true;
        }
        firstLeftAgain = *abza(pt1);
        firstRightAgain = abza(pt2);
        if (firstLeftAgain - tol > *firstRightAgain)
        {
            return false;
        }
        secondLeft = *abyz(pt1);
        secondRight = abyz(pt2);
        if (secondLeft + tol < *secondRight)
        {
            return true;
        }
        secondLeftAgain = *abyz(pt1);
        secondRightAgain = abyz(pt2);
        if (secondLeftAgain - tol > *secondRightAgain)
        {
            return false;
        }
        thirdLeft = *abyy(pt1);
        thirdRight = abyy(pt2);
        if (thirdLeft + tol < *thirdRight)
        {
            return true;
        }
        // At the third coordinate, a clearly greater value and one within tolerance both give
        // false, so no separate greater-than test is needed.
        return false;
    }

    /// <summary>
    /// Visits every coedge of every loop on every face reached from the shell found through acax
    /// and acay. Each coedge for which acat returns null gets a cap of the given radius, added to
    /// that shell through AddCap.
    /// </summary>
    internal static unsafe void CapHolesWithSpheres(BODY* acisBody, double radius)
    {
        COEDGE* coedge;
        LOOP* loop;
        FACE* face;
        COEDGE* firstCoedge;
        SHELL* shell = acay(acax(acisBody));
        face = acaz(acay(acax(acisBody)));
        if (face != null)
        {
            do
            {
                loop = acba(face);
                if (loop != null)
                {
                    // The inner coedge walk is a do-while, so each loop must have a non-null first
                    // coedge from acbb. The walk follows acjj until it returns to that first
                    // coedge, which assumes the coedges form a closed ring.
                    do
                    {
                        coedge = acbb(loop);
                        firstCoedge = coedge;
                        do
                        {
                            if (acat(coedge) == null)
                            {
                                AddCap(coedge, shell, radius);
                            }
                            coedge = acjj(coedge);
                        } while (coedge != firstCoedge);
                        loop = acav(loop, PAT_NEXT_TYPE.PAT_CAN_CREATE);
                    } while (loop != null);
                }
                face = acmp(face, PAT_NEXT_TYPE.PAT_CAN_CREATE);
            } while (face != null);
        }
    }

    internal static unsafe void DestroyEdgeSetHolder(std.caj* holder)
    {
        wmg((std.cam*)holder);
    }

    internal static unsafe void DestroyVertexSetHolder(std.cak* holder)
    {
        wmd((std.cal*)holder);
    }

    /// <summary>
    /// The element value sits 32 bytes into the tree node that the iterator points to, after the
    /// node's link fields. EdgeSetIteratorValue uses the same offset.
    /// </summary>
    internal static unsafe VERTEX** VertexSetIteratorValue(std.bdm* iterator)
    {
        return (VERTEX**)(*(long*)iterator + 32L);
    }

    internal static unsafe EDGE** EdgeSetIteratorValue(std.aes* iterator)
    {
        return (EDGE**)(*(long*)iterator + 32L);
    }

    /// <summary>
    /// No bounds check. The element address is the first-element pointer plus _Pos times the
    /// 32-byte AxisComparer stride, so _Pos 3 gives an offset of 96 bytes. _Pos must be below the
    /// vector's size.
    /// </summary>
    internal static unsafe AxisComparer* AxisComparerVectorAt(std.can* vector, ulong _Pos)
    {
        AxisComparer** first = (AxisComparer**)aefb((std.cav*)vector);
        return (AxisComparer*)((long)(_Pos * 32ul) + *(long*)first);
    }

    /// <summary>
    /// The begin iterator is the vector's first-element pointer, bound to the container from aefm.
    /// </summary>
    internal static unsafe std.cah* AxisComparerVectorBegin(std.can* vector, std.cah* result)
    {
        std._Container_base0* container; std.car* data = aefb((std.cav*)vector);
        AxisComparer** first = (AxisComparer**)aefb((std.cav*)vector);
        container = (std._Container_base0*)aefm(data);
        *(long*)result = *(long*)first;
        abxr((std._Iterator_base0*)result, (void*)container);
        return result;
    }

    internal static unsafe void DestroyAxisComparerVector(std.can* vector)
    {
        wni(vector);
    }

    /// <summary>
    /// The first 8 bytes of root hold a GCHandle made by AllocManagedDataHandle. If the handle's
    /// target is null, null is returned. If the target is not a ManagedData, the cast throws. A
    /// zeroed slot, as left by FreeManagedDataHandle, makes GCHandle.FromIntPtr throw.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ManagedData GetManagedData(cap* root)
    {
        IntPtr intPtr = new IntPtr(*(long*)root);
        GCHandle gCHandle = GCHandle.FromIntPtr(intPtr);
        return (ManagedData)gCHandle.Target;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal static unsafe cap* SetManagedData(cap* root, ManagedData t)
    {
        IntPtr intPtr = new IntPtr(*(long*)root);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return root;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal static unsafe void FreeManagedDataHandle(cap* root)
    {
        IntPtr intPtr = new IntPtr(*(long*)root);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)root = 0L;
    }

    [DebuggerStepThrough, SecuritySafeCritical]
    internal static unsafe cap* AllocManagedDataHandle(cap* root)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)root = (long)intPtr.ToPointer();
        return root;
    }

    /// <summary>
    /// Same stride indexing as AxisComparerVectorAt, but ThreadData elements are 48 bytes, so _Pos
    /// 2 gives an offset of 96 bytes. No bounds check.
    /// </summary>
    internal static unsafe ThreadData* ThreadDataVectorAt(std.caq* vector, ulong _Pos)
    {
        ThreadData** first = (ThreadData**)aefd((std.cax*)vector);
        return (ThreadData*)((long)(_Pos * 48ul) + *(long*)first);
    }

    internal static unsafe void DestroyThreadDataVector(std.caq* vector)
    {
        wnl(vector);
    }

    internal static unsafe std.bee* VertexSetData(std.cal* vertexSet)
    {
        return aeew(aeev((std.cat*)vertexSet));
    }

    internal static unsafe std.bef* VertexSetAllocator(std.cal* vertexSet)
    {
        return aeex(aeev((std.cat*)vertexSet));
    }

    internal static unsafe std.agb* EdgeSetData(std.cam* edgeSet)
    {
        return aeez(aeey((std.cau*)edgeSet));
    }

    internal static unsafe std.agc* EdgeSetAllocator(std.cam* edgeSet)
    {
        return aefa(aeey((std.cau*)edgeSet));
    }

    /// <summary>
    /// Stores the raw element pointer as the iterator's only field and binds it to _Pvector. The
    /// const variant below does the same.
    /// </summary>
    internal static unsafe std.cah* InitAxisComparerIterator(std.cah* iterator, AxisComparer* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)iterator = (long)_Parg;
        abxr((std._Iterator_base0*)iterator, (void*)_Pvector);
        return iterator;
    }

    internal static unsafe AxisComparer** AxisComparerVectorFirstConst(std.can* vector)
    {
        return (AxisComparer**)alqz((std.cav*)vector);
    }

    internal static unsafe AxisComparer** AxisComparerVectorFirst(std.can* vector)
    {
        return (AxisComparer**)aefb((std.cav*)vector);
    }

    internal static unsafe std.car* AxisComparerVectorData(std.can* vector)
    {
        return aefb((std.cav*)vector);
    }

    internal static unsafe ThreadData** ThreadDataVectorFirst(std.caq* vector)
    {
        return (ThreadData**)aefd((std.cax*)vector);
    }

    internal static unsafe std.cas* ThreadDataVectorData(std.caq* vector)
    {
        return aefd((std.cax*)vector);
    }

    internal static unsafe std.caw* InitAxisComparerConstIterator(std.caw* iterator, AxisComparer* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)iterator = (long)_Parg;
        abxr((std._Iterator_base0*)iterator, (void*)_Pvector);
        return iterator;
    }

    internal static unsafe std.car* AxisComparerVectorDataConst(std.can* vector)
    {
        return alqz((std.cav*)vector);
    }

    internal static unsafe std.cao* AxisComparerVectorAllocator(std.can* vector)
    {
        return aeff((std.cav*)vector);
    }

    internal static unsafe void AxisComparerVectorOrphanAll(std.can* vector)
    {
        abqf((std._Container_base0*)aefb((std.cav*)vector));
    }

    internal static unsafe void AxisComparerVectorDestroyRange(std.can* vector, AxisComparer* _First, AxisComparer* _Last)
    {
        aefr(_First, _Last, aeff((std.cav*)vector));
    }

    internal static unsafe std.cay* ThreadDataVectorAllocator(std.caq* vector)
    {
        return aefg((std.cax*)vector);
    }

    internal static unsafe void ThreadDataVectorOrphanAll(std.caq* vector)
    {
        abqf((std._Container_base0*)aefd((std.cax*)vector));
    }

    internal static unsafe void ThreadDataVectorDestroyRange(std.caq* vector, ThreadData* _First, ThreadData* _Last)
    {
        aefs(_First, _Last, aefg((std.cax*)vector));
    }

    /// <summary>
    /// Inserts through wox with false and a not-a-node tag. The node and outcome are written into
    /// result, which is returned.
    /// </summary>
    internal static unsafe std.bfo* VertexSetInsert(std.cal* vertexSet, std.bfo* result, VERTEX** _Val)
    {
        std._Not_a_node_tag tag;
        wox(vertexSet, result, false, _Val, tag);
        return result;
    }

    internal static unsafe std.aiw* EdgeSetInsert(std.cam* edgeSet, std.aiw* result, EDGE** _Val)
    {
        std._Not_a_node_tag tag;
        woy(edgeSet, result, false, _Val, tag);
        return result;
    }

    internal static unsafe std.bdm* InitVertexSetIterator(std.bdm* iterator)
    {
        *(long*)iterator = 0L;
        return iterator;
    }

    internal static unsafe std.aes* InitEdgeSetIterator(std.aes* iterator)
    {
        *(long*)iterator = 0L;
        return iterator;
    }

    internal static unsafe AxisComparer* AxisComparerIteratorPointer(std.cah* iterator)
    {
        return (AxisComparer*)*(long*)iterator;
    }

    /// <summary>
    /// Calls wos before wot when the requested capacity is larger than the value wou reports for
    /// this vector. Otherwise wot runs directly.
    /// </summary>
    internal static unsafe void AxisComparerVectorReserve(std.can* vector, ulong _Newcapacity)
    {
        if (_Newcapacity > wou(vector))
        {
            wos();
        }
        wot(vector, _Newcapacity);
    }

    /// <summary>
    /// Value-initializes _Count AxisComparer slots from _Dest using the vector's allocator, and
    /// returns what aege returns.
    /// </summary>
    internal static unsafe AxisComparer* AxisComparerVectorValueInit(std.can* vector, AxisComparer* _Dest, ulong _Count, std._Value_init_tag tag)
    {
        std.cao* allocator = aeff((std.cav*)vector);
        return aege(_Dest, _Count, allocator);
    }

    internal static unsafe void ThreadDataVectorOrphanRange(std.caq* vector, ThreadData* _First, ThreadData* _Last)
    {
    }

    internal static unsafe ThreadData* ThreadDataVectorValueInit(std.caq* vector, ThreadData* _Dest, ulong _Count, std._Value_init_tag tag)
    {
        std.cay* allocator = aefg((std.cax*)vector);
        return aegf(_Dest, _Count, allocator);
    }

    internal static unsafe std.bfc* InitVertexTreeIterator(std.bfc* iterator)
    {
        *(long*)iterator = 0L;
        return iterator;
    }

    internal static unsafe std.ahm* InitEdgeTreeIterator(std.ahm* iterator)
    {
        *(long*)iterator = 0L;
        return iterator;
    }

    internal static unsafe ThreadData** ThreadDataVectorFirstConst(std.caq* vector)
    {
        return (ThreadData**)alra((std.cax*)vector);
    }

    internal static unsafe std.cao* AxisComparerVectorAllocatorConst(std.can* vector)
    {
        return alrb((std.cav*)vector);
    }

    internal static unsafe std.cas* ThreadDataVectorDataConst(std.caq* vector)
    {
        return alra((std.cax*)vector);
    }

    /// <summary>
    /// Iterators are equal only when they hold the same node pointer. The container binding is not
    /// compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VertexSetIteratorEquals(std.bdm* iterator, std.bdm* _Right)
    {
        return (byte)((*(long*)iterator == *(long*)_Right) ? 1 : 0) != 0;
    }

    internal static unsafe std.bdm* InitVertexSetIteratorBase(std.bdm* iterator)
    {
        wpz((std.bfc*)iterator);
        return iterator;
    }

    internal static unsafe std.bdm* InitVertexSetIterator(std.bdm* iterator, std.bfd* _Pnode, std.bee* _Plist)
    {
        *(long*)iterator = (long)_Pnode;
        abxr((std._Iterator_base0*)iterator, (void*)_Plist);
        return iterator;
    }

    internal static unsafe vertexComparer* VertexSetComparer(std.cal* vertexSet)
    {
        return aegj((std.cat*)vertexSet);
    }

    internal static unsafe VERTEX** VertexSetKey(std.cal* vertexSet, VERTEX** _Val)
    {
        return _Val;
    }

    internal static unsafe void VertexSetCheckNode(std.cal* vertexSet, std._Not_a_node_tag tag)
    {
    }

    /// <summary>
    /// Same method as CurveListBegin: the head pointer is at offset 0 of the tree value, the head's
    /// first field is copied into result, and result is bound to the container from aegn.
    /// </summary>
    internal static unsafe std.bdm* VertexSetBegin(std.cal* vertexSet, std.bdm* result)
    {
        std.bee* data = aeew(aeev((std.cat*)vertexSet));
        std.bee* container; std.bfd** head = (std.bfd**)*(long*)data;
        container = aegn(data);
        *(long*)result = *(long*)head;
        abxr((std._Iterator_base0*)result, (void*)container);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EdgeSetIteratorEquals(std.aes* iterator, std.aes* _Right)
    {
        return (byte)((*(long*)iterator == *(long*)_Right) ? 1 : 0) != 0;
    }

    internal static unsafe std.aes* InitEdgeSetIteratorBase(std.aes* iterator)
    {
        wqc((std.ahm*)iterator);
        return iterator;
    }

    internal static unsafe std.aes* InitEdgeSetIterator(std.aes* iterator, std.ahn* _Pnode, std.agb* _Plist)
    {
        *(long*)iterator = (long)_Pnode;
        abxr((std._Iterator_base0*)iterator, (void*)_Plist);
        return iterator;
    }

    internal static unsafe edgeComparer* EdgeSetComparer(std.cam* edgeSet)
    {
        return aegk((std.cau*)edgeSet);
    }

    internal static unsafe EDGE** EdgeSetKey(std.cam* edgeSet, EDGE** _Val)
    {
        return _Val;
    }

    internal static unsafe void EdgeSetCheckNode(std.cam* edgeSet, std._Not_a_node_tag tag)
    {
    }

    /// <summary>
    /// Edge-set equivalent of VertexSetBegin, using the head pointer of the edge tree value and the
    /// container from aegq.
    /// </summary>
    internal static unsafe std.aes* EdgeSetBegin(std.cam* edgeSet, std.aes* result)
    {
        std.agb* data = aeez(aeey((std.cau*)edgeSet));
        std.agb* container; std.ahn** head = (std.ahn**)*(long*)data;
        container = aegq(data);
        *(long*)result = *(long*)head;
        abxr((std._Iterator_base0*)result, (void*)container);
        return result;
    }

    /// <summary>
    /// Moves the range [_First, _Last) to _Dest using the vector's allocator through aegw. The
    /// overload below with the extra tag does the same.
    /// </summary>
    internal static unsafe void ThreadDataVectorMoveRange(std.caq* vector, ThreadData* _First, ThreadData* _Last, ThreadData* _Dest)
    {
        aegw(_First, _Last, _Dest, aefg((std.cax*)vector));
    }

    internal static unsafe std.bfc* InitVertexTreeIterator(std.bfc* iterator, std.bfd* _Pnode, std.bee* _Plist)
    {
        *(long*)iterator = (long)_Pnode;
        abxr((std._Iterator_base0*)iterator, (void*)_Plist);
        return iterator;
    }

    /// <summary>
    /// Reads the head pointer at offset 0 of the tree value. The leftmost, root and rightmost refs
    /// are the head's fields at offsets 0, 8 and 16.
    /// </summary>
    internal static unsafe std.bfd** VertexTreeLeftmostRef(std.bee* treeValue)
    {
        return (std.bfd**)*(long*)treeValue;
    }

    internal static unsafe VERTEX** PassVertex(VERTEX** _Val)
    {
        return _Val;
    }

    internal static unsafe std.ahm* InitEdgeTreeIterator(std.ahm* iterator, std.ahn* _Pnode, std.agb* _Plist)
    {
        *(long*)iterator = (long)_Pnode;
        abxr((std._Iterator_base0*)iterator, (void*)_Plist);
        return iterator;
    }

    internal static unsafe std.ahn** EdgeTreeLeftmostRef(std.agb* treeValue)
    {
        return (std.ahn**)*(long*)treeValue;
    }

    internal static unsafe EDGE** PassEdge(EDGE** _Val)
    {
        return _Val;
    }

    internal static unsafe std.cay* ThreadDataVectorAllocatorConst(std.caq* vector)
    {
        return alrc((std.cax*)vector);
    }

    internal static unsafe void ThreadDataVectorMoveRange(std.caq* vector, ThreadData* _First, ThreadData* _Last, ThreadData* _Dest, std.gg tag)
    {
        aegw(_First, _Last, _Dest, aefg((std.cax*)vector));
    }

    internal static unsafe std.bfd** VertexTreeRightmostRef(std.bee* treeValue)
    {
        return (std.bfd**)(*(long*)treeValue + 16L);
    }

    internal static unsafe std.bfd** VertexTreeRootRef(std.bee* treeValue)
    {
        return (std.bfd**)(*(long*)treeValue + 8L);
    }

    internal static unsafe ulong VertexSetMaxSize(std.cal* vertexSet)
    {
        return aegx(alqw(alqv((std.cat*)vertexSet)));
    }

    internal static unsafe std.ahn** EdgeTreeRightmostRef(std.agb* treeValue)
    {
        return (std.ahn**)(*(long*)treeValue + 16L);
    }

    internal static unsafe std.ahn** EdgeTreeRootRef(std.agb* treeValue)
    {
        return (std.ahn**)(*(long*)treeValue + 8L);
    }

    internal static unsafe ulong EdgeSetMaxSize(std.cam* edgeSet)
    {
        return aegy(alqy(alqx((std.cau*)edgeSet)));
    }

    internal static unsafe std.bef* VertexSetAllocatorConst(std.cal* vertexSet)
    {
        return alqw(alqv((std.cat*)vertexSet));
    }

    internal static unsafe std.agc* EdgeSetAllocatorConst(std.cam* edgeSet)
    {
        return alqy(alqx((std.cau*)edgeSet));
    }

    /// <summary>
    /// Locate is a lower-bound search on the key from aego. The caller still has to compare the
    /// returned node with the key to tell a match from the insertion point.
    /// </summary>
    internal static unsafe std.bfd* VertexSetLocate(std.cal* vertexSet, std._Not_a_node_tag tag, VERTEX** _Val)
    {
        return VertexSetLowerBound(vertexSet, aego(_Val));
    }

    internal static unsafe std.ahn* EdgeSetLocate(std.cam* edgeSet, std._Not_a_node_tag tag, EDGE** _Val)
    {
        return EdgeSetLowerBound(edgeSet, adfx(_Val));
    }

    /// <summary>
    /// Starts the search at the head pointer found at offset 0 of the tree value, and passes the
    /// allocator and aego's key to wrk.
    /// </summary>
    internal static unsafe std.bfd* VertexSetLowerBound(std.cal* vertexSet, VERTEX** key)
    {
        std.bee* data = aeew(aeev((std.cat*)vertexSet));
        return wrk(aeex(aeev((std.cat*)vertexSet)), *(long*)data, aego(key));
    }

    internal static unsafe std.ahn* EdgeSetLowerBound(std.cam* edgeSet, EDGE** key)
    {
        std.agb* data = aeez(aeey((std.cau*)edgeSet));
        return wrl(aefa(aeey((std.cau*)edgeSet)), *(long*)data, adfx(key));
    }

    /// <summary>
    /// Deleting-destructor pattern: aeik always runs, and the 16-byte block is freed only when bit
    /// 0 of flags is set. The other Delete helpers below differ only in cleanup call and size: 136
    /// bytes for a Triangle, 192 for the ellipse holder, and 16 or 24 for the other std objects.
    /// </summary>
    internal static unsafe void* DeleteStdObject(std.cdp* instance, uint flags)
    {
        aeik(instance);
        if ((flags & 1u) != 0u)
        {
            delete(instance, 16ul);
        }
        return instance;
    }

    internal static unsafe void* DeleteTriangle(BowyerWatson.Triangle* triangle, uint flags)
    {
        wrx(triangle);
        if ((flags & 1u) != 0u)
        {
            delete(triangle, 136ul);
        }
        return triangle;
    }

    internal static unsafe void ReleaseRefCount(std.cnd* counter)
    {
        aeis((std._Ref_count_base*)counter);
    }

    internal static unsafe void ReleaseRefCount(std.cnc* counter)
    {
        aeis((std._Ref_count_base*)counter);
    }

    internal static unsafe void ReleaseRefCount(std.cnb* counter)
    {
        aeis((std._Ref_count_base*)counter);
    }

    /// <summary>
    /// The holder is cleaned up as an ellipse through abov, so its storage must begin with an
    /// ellipse.
    /// </summary>
    internal static unsafe void* DeleteEllipseHolder(std.cbt* holder, uint flags)
    {
        abov((ellipse*)holder);
        if ((flags & 1u) != 0u)
        {
            delete(holder, 192ul);
        }
        return holder;
    }

    internal static unsafe void* DeleteStdObject(std.cdv* instance, uint flags)
    {
        aeii(instance);
        if ((flags & 1u) != 0u)
        {
            delete(instance, 16ul);
        }
        return instance;
    }

    internal static unsafe void* DeleteStdObject(std.cdo* instance, uint flags)
    {
        aeim(instance);
        if ((flags & 1u) != 0u)
        {
            delete(instance, 16ul);
        }
        return instance;
    }

    internal static unsafe void* DeleteStdObject(std.cbz* instance, uint flags)
    {
        aeiq(instance);
        if ((flags & 1u) != 0u)
        {
            delete(instance, 24ul);
        }
        return instance;
    }

    internal static unsafe void* DeleteStdObject(std.cbi* instance, uint flags)
    {
        aeir(instance);
        if ((flags & 1u) != 0u)
        {
            delete(instance, 24ul);
        }
        return instance;
    }

    internal static unsafe void DestroyEllipseHolder(std.cbt* holder)
    {
        abov((ellipse*)holder);
    }

    internal static unsafe LeastSquareThrdExtremalVectors* InitThrdExtremalVectors(LeastSquareThrdExtremalVectors* vectors)
    {
        return vectors;
    }

    internal static unsafe void DestroyThrdExtremalVectors(LeastSquareThrdExtremalVectors* vectors)
    {
    }

    internal static unsafe LeastSquareSixdExtremalVectors* InitSixdExtremalVectors(LeastSquareSixdExtremalVectors* vectors)
    {
        return vectors;
    }

    internal static unsafe void DestroySixdExtremalVectors(LeastSquareSixdExtremalVectors* vectors)
    {
    }

    /// <summary>
    /// Zeroes only the first int of the sample. Destroy zeroes it again, which leaves a destroyed
    /// sample in the same state as a fresh one.
    /// </summary>
    internal static unsafe LeastSquareSurfaceSample* InitSurfaceSample(LeastSquareSurfaceSample* sample)
    {
        *(int*)sample = 0;
        return sample;
    }

    internal static unsafe void DestroySurfaceSample(LeastSquareSurfaceSample* sample)
    {
        *(int*)sample = 0;
    }

    internal static unsafe void DestroyCoordFrame(ThrdCoordFrame* frame)
    {
    }

    internal static unsafe void DestroyCircle(LinearAlgebraCircle* circle)
    {
    }

    internal static unsafe void DestroySurfaceEvaluation(ThrdSurfaceEvaluation* evaluation)
    {
    }

    /// <summary>
    /// Initializes the plane through wta as a ThrdCoordFrame, so a LinearAlgebraPlane must begin
    /// with that frame layout.
    /// </summary>
    internal static unsafe LinearAlgebraPlane* InitPlane(LinearAlgebraPlane* plane)
    {
        wta((ThrdCoordFrame*)plane);
        return plane;
    }

    internal static unsafe void DestroyPlane(LinearAlgebraPlane* plane)
    {
    }

    internal static unsafe void DestroyCylinder(LinearAlgebraCylinder* cylinder)
    {
    }

    internal static unsafe void DestroyCone(LinearAlgebraCone* cone)
    {
    }

    internal static unsafe void DestroySphere(LinearAlgebraSphere* sphere)
    {
    }

    internal static unsafe void DestroyTorus(LinearAlgebraTorus* torus)
    {
    }

    internal static unsafe void DestroyLeastSquareOptions(LeastSquareOptions* options)
    {
    }

    internal static unsafe void DestroyLeastSquareSurfaceEval(LeastSquareSurfaceEval* evaluation)
    {
    }

    /// <summary>
    /// memSize is converted to ulong before malloc, so a negative value becomes a very large
    /// request. Blocks from here must be released with FreeBlock.
    /// </summary>
    internal static unsafe void* AllocateBlock(int memSize)
    {
        return malloc((ulong)memSize);
    }

    internal static unsafe void FreeBlock(void* memBlock)
    {
        free(memBlock);
    }

    internal static void IncrementCounter()
    {
        lxy++;
    }

    /// <summary>
    /// Shifts U in steps of 2π into the range [0, 2π]. A value of exactly 2π is kept. For example,
    /// -7 becomes -0.717 and then 5.566, and 13 becomes 6.717 and then 0.434. NaN fails every
    /// comparison and stays as it is.
    /// </summary>
    internal static unsafe void WrapToTwoPi(double* U)
    {
        double reduced;
        if (*U < 0d)
        {
            double raised;
            do
            {
                raised = *U + Math.PI * 2.0;
                *U = raised;
            } while (raised < 0d);
        }
        if (*U > Math.PI * 2.0) do
            {
                reduced = *U - Math.PI * 2.0;
                *U = reduced;
            } while (reduced > Math.PI * 2.0);
    }

    /// <summary>
    /// Passes the point samples and output pointers to wvw and returns its result. normalSamples is
    /// not forwarded.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FitCircleWithNormals(int numSamples, d.rc* pointSamples, d.rc* normalSamples, double* circleCenter, double* circleRadius, double* circleAngleRange, double* circleDeviation)
    {
        return wvw(numSamples, pointSamples, circleCenter, circleRadius, circleAngleRange, circleDeviation);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FitConeAsCylinder(double acceptTolerance, LinearAlgebraCone* evalCone, double* evalURange, double* evalVRange, double evalTolerance, LinearAlgebraCylinder* evalCylinder)
    {
        return false;
    }

    /// <summary>
    /// Sorts the doubles in [_First, _Last) through wxf, using a default-constructed std.ix as the
    /// predicate.
    /// </summary>
    internal static unsafe void SortDoubleRange(double* _First, double* _Last)
    {
        std.ix predicate;
        wxf(_First, _Last, predicate);
    }

    /// <summary>
    /// _fpreset reinitializes the C runtime floating-point state before Pinger.Ping runs.
    /// </summary>
    internal static void PingWithFpReset()
    {
        _fpreset();
        OblaLio.Pinger.Ping();
    }

    /// <summary>
    /// Records whether Lock was already held before entering. If cancellation was requested, the
    /// lock just taken is released and the exception is rethrown, so the caller never holds it
    /// after a throw. The floating-point reset and ping run only on entry when the lock was not
    /// held before. The acisLock argument is returned untouched.
    /// </summary>
    internal static unsafe LockAcis* EnterAcisLock(LockAcis* acisLock)
    {
        bool wasLocked = Lock.IsLocked;
        Lock.Enter();
        try
        {
            OblaLio.CancellationBlock.ThrowIfCancellationRequested();
        }
        catch (OperationCanceledException)
        {
            Lock.Exit();
            throw;
        }
        if (!wasLocked)
        {
            _fpreset();
            OblaLio.Pinger.Ping();
        }

        return acisLock;
    }

    /// <summary>
    /// Same as the single-argument overload, except that doPing false also skips the floating-point
    /// reset and ping.
    /// </summary>
    internal static unsafe LockAcis* EnterAcisLock(LockAcis* acisLock, [MarshalAs(UnmanagedType.U1)] bool doPing)
    {
        bool wasLocked = Lock.IsLocked;
        Lock.Enter();
        try
        {
            OblaLio.CancellationBlock.ThrowIfCancellationRequested();
        }
        catch (OperationCanceledException)
        {
            Lock.Exit();
            throw;
        }
        if (doPing && !wasLocked)
        {
            _fpreset();
            OblaLio.Pinger.Ping();
        }
        return acisLock;
    }

    /// <summary>
    /// Same sequence, but passes timeSpan to Lock.Enter. The cancellation check and the later steps
    /// run only after Enter returns.
    /// </summary>
    internal static unsafe LockAcis* EnterAcisLock(LockAcis* acisLock, TimeSpan timeSpan)
    {
        bool wasLocked = Lock.IsLocked;
        Lock.Enter(timeSpan);
        try
        {
            OblaLio.CancellationBlock.ThrowIfCancellationRequested();
        }
        catch (OperationCanceledException)
        {
            Lock.Exit();
            throw;
        }
        if (!wasLocked)
        {
            _fpreset();
            OblaLio.Pinger.Ping();
        }

        return acisLock;
    }

    /// <summary>
    /// Each Enter that returned normally needs exactly one call here, since each call releases Lock
    /// once.
    /// </summary>
    internal static unsafe void ExitAcisLock(LockAcis* acisLock)
    {
        Lock.Exit();
    }

    /// <summary>
    /// A null collection gives null, not an empty list. Null entries are skipped and order is kept,
    /// so three blend points with one null give two points.
    /// </summary>
    internal static IList<OblaLio.Geometry.Point3D> GetSliptPoints(ICollection<OblaLio.Modeler.BlendPoint> blendPoints)
    {
        IList<OblaLio.Geometry.Point3D> list = null;
        if (blendPoints != null)
        {
            list = new List<OblaLio.Geometry.Point3D>();
            IEnumerator<OblaLio.Modeler.BlendPoint> enumerator = blendPoints.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    OblaLio.Modeler.BlendPoint current = enumerator.Current;
                    if (current != null)
                    {
                        OblaLio.Geometry.Point3D point = current.Point;
                        list.Add(point);
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
        }

        return list;
    }

    /// <summary>
    /// When the transform is non-null and not the identity, returns a new list of each point
    /// multiplied by its inverse, undoing the transform applied earlier. Otherwise the input list
    /// instance itself is returned, including null.
    /// </summary>
    internal static IList<OblaLio.Geometry.Point3D> GetOriginPoints(IList<OblaLio.Geometry.Point3D> transformedSplitPoints, OblaLio.Geometry.Matrix pointsTransf)
    {
        if (transformedSplitPoints != null && null != pointsTransf && !pointsTransf.Equals(OblaLio.Geometry.Matrix.Identity))
        {
            var Inverse = pointsTransf.Inverse;
            List<OblaLio.Geometry.Point3D> list = new List<OblaLio.Geometry.Point3D>();
            for (int i = 0; i < transformedSplitPoints.Count; i++)
            {
                OblaLio.Geometry.Point3D transformedSplitPoint = transformedSplitPoints[i];
                OblaLio.Geometry.Point3D item = Inverse * transformedSplitPoint;
                list.Add(item);
            }

            return list;
        }
        return transformedSplitPoints;
    }
    /// <summary>
    /// Only the first section (0) and the last section (SectionsCount - 1) have tangency pairs. Any
    /// other section returns 0 and changes nothing. With a single section, index 0 takes the start
    /// branch.
    /// </summary>
    internal static unsafe int CollectTangencyCoedges(OblaLio.Modeler.ILoftSet loftSet, int* sectionNum, ENTITY_LIST* coedgeList)
    {
        FACE* localFace = null;
        COEDGE* localCoedge = null;
        EDGE* localEdge = null;
        IList<OblaLio.Collections.Pair<OblaLio.Modeler.IFace, OblaLio.Modeler.IEdge>> list;
        if (*sectionNum == 0)
        {
            list = loftSet.StartTangencyFaceEdgePairs;
            _ = loftSet.StartFace;
        }
        else
        {
            var SectionsCount = loftSet.SectionsCount - 1;
            if (*sectionNum == SectionsCount)
            {
                list = loftSet.EndTangencyFaceEdgePairs;
                _ = loftSet.EndFace;
            }
            else
            {
                list = null;
            }
        }
        int pairCount;
        if (list != null && 0 != list.Count)
        {
            pairCount = list.Count;
            for (int i = 0; i < pairCount; i++)
            {
                OblaLio.Modeler.IEdge edge = list[i].Second;
                // Casting through object to the concrete Edge and Face types throws
                // InvalidCastException if the pair holds another IEdge or IFace implementation.
                localEdge = ((global::Edge)(object)edge).GetAcisEdge();
                OblaLio.Collections.Pair<OblaLio.Modeler.IFace, OblaLio.Modeler.IEdge> pair = list[i];
                OblaLio.Modeler.IFace iface = pair.First;
                localFace = ((global::Face)(object)iface).GetAcisFace();
                if (localEdge != null && localFace != null)
                {
                    FACE* coedgeFace = null;
                    FACE* partnerFace = null;
                    // Finds the faces on both sides of the edge: the face of coedge acau(edge),
                    // and the face of the coedge acat returns for it. abrd(..., 1) is applied to
                    // each face found. Each lookup is guarded, so a missing coedge leaves that
                    // face null.
                    if (acau(localEdge) != null && acaw(acau(localEdge)) != null)
                    {
                        coedgeFace = abmm(acaw(acau(localEdge)));
                        abrd((ENTITY*)coedgeFace, 1);
                    }

                    if (acau(localEdge) != null && acat(acau(localEdge)) != null && acaw(acat(acau(localEdge))) != null)
                    {
                        partnerFace = abmm(acaw(acat(acau(localEdge))));
                        abrd((ENTITY*)partnerFace, 1);
                    }

                    // The coedge used is the one lying on the pair's face. If neither side's face
                    // matches, the pair is skipped and nothing is added.
                    if (coedgeFace == localFace)
                    {
                        localCoedge = acau(localEdge);
                    }
                    else
                    {
                        if (partnerFace != localFace)
                        {
                            continue;
                        }

                        localCoedge = acat(acau(localEdge));
                    }

                    if (localCoedge != null)
                    {
                        abli(coedgeList, (ENTITY*)localCoedge, 1);
                        // Removing first and then adding means a repeated edge replaces the stored
                        // coedge instead of making Add throw on a duplicate key.
                        if (loftSet[*sectionNum].EdgesAndCoedges.ContainsKey(edge))
                        {
                            loftSet[*sectionNum].EdgesAndCoedges.Remove(edge);
                        }
                        loftSet[*sectionNum].EdgesAndCoedges.Add(edge, (int)localCoedge);
                    }
                }
            }

            // Returns the number of pairs examined, not the number of coedges added, because
            // skipped pairs are counted too.
            return pairCount;
        }
        return 0;
    }
}
