/*
 * Wraps a COM coclass describing a thickness: a nominal thickness, per-index variable thickness
 * values, two effective factors, a non-structural mass, an offset with its offset type, a Theta
 * value and two ids. It can compare itself with another thickness. Unlike the other wrappers here,
 * it implements the persistence interface from AnsCoreObjects rather than the one from
 * MelvirenCoreObjects for its SaveData and LoadData. Each member is extern and forwarded to the
 * COM object, so stored values, valid ranges and units all come from that object.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melmedex.Common.Interop.AnsCoreObjects;
    
    
    [TypeLibType(((short)(2)))]
    [Guid("defbb811-b404-4f3a-9e63-8dda5080bb92")]
    [ComImport()]
    [ClassInterface(((short)(0)))]
    public class _FEThicknessClass : IFEThickness, IAnsMultiplatformPersistence
    {
        
        /// <summary>
        /// Id and OrigId are separate writable ints, and this wrapper keeps no link between them.
        /// </summary>
        [DispId(1)]
        public virtual extern int Id
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        public virtual extern double EffectiveFactor1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            set;
        }
        
        [DispId(3)]
        public virtual extern double EffectiveFactor2
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Comparison is a method taking the other thickness; the class overrides neither Equals
        /// nor ==, so comparing two wrappers with those checks reference identity and does not call
        /// this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern bool get_IsEqualTo([MarshalAs(UnmanagedType.Interface)] [In()] IFEThickness pIFEThickness);
        
        /// <summary>
        /// IsVariable has only a getter, so it cannot be set directly and its value comes from the
        /// COM object.
        /// </summary>
        [DispId(5)]
        public virtual extern bool IsVariable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
        
        [DispId(6)]
        public virtual extern double NonStructuralMass
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In()]
            set;
        }
        
        [DispId(7)]
        public virtual extern double Offset
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In()]
            set;
        }
        
        [DispId(8)]
        public virtual extern double Theta
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In()]
            set;
        }
        
        [DispId(9)]
        public virtual extern double Thickness
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// get_VariableThickness and set_VariableThickness share DispId 10 and form one indexed COM
        /// property keyed by iIndex; which indexes are valid is decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern double get_VariableThickness([In()] int iIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void set_VariableThickness([In()] int iIndex, [In()] double dVariableThickness);
        
        /// <summary>
        /// OffsetType is an _eFEMShellOffsetType enum value kept as its own property, apart from
        /// the numeric Offset.
        /// </summary>
        [DispId(11)]
        public virtual extern _eFEMShellOffsetType OffsetType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In()]
            set;
        }
        
        [DispId(12)]
        public virtual extern int OrigId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// SaveData and LoadData here serve IAnsMultiplatformPersistence, and LoadData receives the
        /// version number explicitly with the stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveData([MarshalAs(UnmanagedType.Interface)] [In()] IAnsMultiplatformStream pStream);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadData([MarshalAs(UnmanagedType.Interface)] [In()] IAnsMultiplatformStream pStream, [In()] uint version);
        
        /// <summary>
        /// PID, Class and Version have only getters and carry no DispId, unlike the thickness
        /// members above.
        /// </summary>
        public virtual extern uint PID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern uint Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern uint Version
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
