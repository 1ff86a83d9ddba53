/*
 * Wraps a native COM object that holds the attribute data of one finite-element element, so
 * managed code can read and write it through IFEElementAttributes. Each member is extern with
 * InternalCall and the Runtime code type, so the runtime forwards every call through COM interop
 * to the native object and no managed body runs. A getter and setter for the same value share one
 * DispId, the way a COM property's get and put accessors do. Indexed values take an int index next
 * to the value being read or written.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ComImport and this Guid, creating the class with new activates the native object
    /// registered under that CLSID. ClassInterfaceType.None means no extra class interface is
    /// generated, so callers reach the members through IFEElementAttributes. FCanCreate marks the
    /// type as creatable.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("bb68e2dc-c672-47ae-8c2e-25b11844c41b"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport]
    public class _FEElementAttributesClass : IFEElementAttributes
    {
        /// <summary>
        /// The return value is marshalled as a COM VARIANT and arrives as a boxed object, so its
        /// runtime type depends on what the native side stores. The model is passed as a COM
        /// interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        public virtual extern object get_Attribute([In] _eAttribute eAttribute, [In, MarshalAs(UnmanagedType.Interface)] IFEModel pModel);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        public virtual extern bool get_ContainsAttribute([In] _eAttribute eAttribute);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        public virtual extern bool get_ContainsAttributeId([In] _eAttribute eAttribute, [In] int id);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern int get_IdFor([In] _eAttribute eAttribute);
        /// <summary>
        /// Shape is a read-write COM property, and both of its accessors use DispId 9.
        /// </summary>
        [DispId(9)]
        public virtual extern int Shape
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
            [param: In]
            set;
        }
        /// <summary>
        /// The other attributes object crosses as an interface pointer, so the comparison is done
        /// by the native code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        public virtual extern bool get_IsEqual([In, MarshalAs(UnmanagedType.Interface)] IFEElementAttributes pIFEElementAttributes);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern double get_Line3rdNodeVector([In] int lIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        public virtual extern byte get_RBE1Data([In] int index);
        [DispId(7)]
        public virtual extern byte RBE2Data
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
            [param: In]
            set;
        }
        /// <summary>
        /// NumRBE3Weights has only a getter, so managed code cannot assign the count through this
        /// property.
        /// </summary>
        [DispId(3)]
        public virtual extern int NumRBE3Weights
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern uint get_RBE3gNum([In] int index);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double get_RBE3Weights([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern uint get_RBE3Comps([In] int index);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InitRBE1Data([In] int nSize);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InitRBE3Weights([In] int nSize);
        /// <summary>
        /// This setter shares DispId 1 with get_IdFor, so the two act as the put and get of one
        /// property keyed by the attribute enum.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_IdFor([In] _eAttribute eAttribute, [In] int lIdForKey);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Line3rdNodeVector([In] int lIndex, [In] double dLine3rdNodeVector);
        /// <summary>
        /// RBE1 codes are passed as bytes, while RBE3 node numbers and components are passed as
        /// unsigned ints, and each is marshalled at the width declared here.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_RBE1Data([In] int index, [In] byte dofCode);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_RBE3gNum([In] int index, [In] uint num);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void set_RBE3Weights([In] int index, [In] double weight);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern void set_RBE3Comps([In] int index, [In] uint comp);
    }
}
