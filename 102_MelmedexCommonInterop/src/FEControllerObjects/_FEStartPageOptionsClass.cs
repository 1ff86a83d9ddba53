/*
 * Wraps a COM coclass holding start-page options: a unit system, a body grouping, and double and
 * string values keyed by the _eUnitsScale enum. The options can be saved to and resumed from
 * objects passed in as late-bound IDispatch references, and separately saved to or loaded from a
 * multiplatform stream. Every call is forwarded to the COM object, which owns the stored values.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melmedex.Common.Interop.WBUnitTypes;
    using Melmedex.Common.Interop.WBExternalDataObjectItf;
    using Melmedex.Common.Interop.AnsCoreObjects;
    
    
    [TypeLibType(((short)(2)))]
    [Guid("a3022025-5938-492b-a11e-07bb85d1f502")]
    [ComImport()]
    [ClassInterface(((short)(0)))]
    public class _FEStartPageOptionsClass : IFEStartPageOptions, IWBExternalDataObject, global::Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence
    {
        
        /// <summary>
        /// Both arguments are marshalled as IDispatch, so any late-bindable COM object is accepted
        /// and the managed type system does not check what they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Save([MarshalAs(UnmanagedType.IDispatch)] [In()] object pIXMLDomDoc, [MarshalAs(UnmanagedType.IDispatch)] [In()] object pIXMLDomNode);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Resume([MarshalAs(UnmanagedType.IDispatch)] [In()] object pIXMLDomNode);
        
        /// <summary>
        /// Getter and setter share DispId 3, which makes them the get and put halves of one COM
        /// property.
        /// </summary>
        [DispId(3)]
        public virtual extern WBUnitSystemType UnitSystem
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
        /// set_DoubleFor and get_DoubleFor both use DispId 4, so together they form one indexed COM
        /// property keyed by eStartPageItem; set_StringFor and get_StringFor form another under
        /// DispId 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void set_DoubleFor([In()] _eUnitsScale eStartPageItem, [In()] double dValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern double get_DoubleFor([In()] _eUnitsScale eStartPageItem);
        
        /// <summary>
        /// Strings cross the boundary as BSTRs in both directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void set_StringFor([In()] _eUnitsScale eStartPageItem, [MarshalAs(UnmanagedType.BStr)] [In()] string bsValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_StringFor([In()] _eUnitsScale eStartPageItem);
        
        [DispId(6)]
        public virtual extern _eFECBodyGrouping BodyGrouping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveData([MarshalAs(UnmanagedType.Interface)] [In()] IAnsMultiplatformStream pStream);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadData([MarshalAs(UnmanagedType.Interface)] [In()] IAnsMultiplatformStream pStream, [In()] uint version);
        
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
