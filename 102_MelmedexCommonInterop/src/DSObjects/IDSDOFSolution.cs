/*
 * Exposes a native COM store of nodal solution results, reached through IUnknown under its GUID
 * and keyed by both integer time step and time value. Each result family has add calls that hand a
 * result object in as a raw IUnknown, get calls that hand one back, and a clear call. The families
 * are DOFs, stresses, elastic, plastic and thermal strain, plus miscellaneous results chosen by
 * DSResultType. By-step getters also return the matching time, and by-time getters return the
 * matching step, so either key can find the other. By-time access is declared only for DOFs,
 * stresses, elastic strain and miscellaneous results. Declaration order fixes the vtable layout
 * and must stay as is.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.DSObjects {


    [Guid("1b40d383-826e-4f88-881f-0ee20cfc98a9")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSDOFSolution {
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void clearAll();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void clearNodalDOF();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void clearStresses();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void clearElasticStrain();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void clearPlasticStrain();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void clearThermalStrain();
        
        /// <summary>
        /// Takes a DSResultType as its only input, so each miscellaneous result type is cleared by
        /// its own call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void clearMiscResults(DSObjectTypes.DSResultType type);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void clearError();
        
        /// <summary>
        /// pNodeRes is marshalled as a bare IUnknown pointer, so any COM-visible object can be
        /// passed. Which interface the native side then queries on it is decided there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void addNodalDOFs([In()] int timeStep, [In()] double time, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pNodeRes);
        
        /// <summary>
        /// time is filled by the native side. ppNodeRes receives a runtime callable wrapper over
        /// the returned IUnknown, which the caller casts to a concrete interface, causing a
        /// QueryInterface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getNodalDOFs([In()] int timeStep, out double time, [MarshalAs(UnmanagedType.IUnknown)] out object ppNodeRes);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void addNodalStresses([In()] int timeStep, [In()] double time, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pNodeRes);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getNodalStresses([In()] int timeStep, out double time, [MarshalAs(UnmanagedType.IUnknown)] out object ppNodeRes);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void addNodalElasticStrain([In()] int timeStep, [In()] double time, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pNodeRes);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getNodalElasticStrain([In()] int timeStep, out double time, [MarshalAs(UnmanagedType.IUnknown)] out object ppNodeRes);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void addNodalPlasticStrain([In()] int timeStep, [In()] double time, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pNodeRes);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getNodalPlasticStrain([In()] int timeStep, out double time, [MarshalAs(UnmanagedType.IUnknown)] out object ppNodeRes);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void addNodalThermalStrain([In()] int timeStep, [In()] double time, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pNodeRes);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getNodalThermalStrain([In()] int timeStep, out double time, [MarshalAs(UnmanagedType.IUnknown)] out object ppNodeRes);
        
        /// <summary>
        /// The object goes in by value as a bare IUnknown. There is no separate step or time key,
        /// unlike the other adders.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setError([MarshalAs(UnmanagedType.IUnknown)] object pNodeRes);
        
        /// <summary>
        /// Unlike the other getters this uses ref rather than out. The variable must be assigned
        /// before the call, and whatever it holds is marshalled to the native side as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getError([MarshalAs(UnmanagedType.IUnknown)] ref object ppNodeRes);
        
        /// <summary>
        /// The time goes in and the matching step number comes out, which mirrors getNodalDOFs,
        /// where the step goes in and the time comes out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getNodalDOFsByTime([In()] double time, out int timeStep, [MarshalAs(UnmanagedType.IUnknown)] out object ppNodeRes);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getNodalStressesByTime([In()] double time, out int timeStep, [MarshalAs(UnmanagedType.IUnknown)] out object ppNodeRes);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getNodalElasticStrainByTime([In()] double time, out int timeStep, [MarshalAs(UnmanagedType.IUnknown)] out object ppNodeRes);
        
        /// <summary>
        /// Here time comes before timeStep, the reverse of addNodalDOFs. Swapping an int step and a
        /// double time at a call site fails to compile only because a double cannot convert to int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void addNodalDOFsByTime([In()] double time, [In()] int timeStep, [In()] [MarshalAs(UnmanagedType.IUnknown)] object ppNodeRes);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void addNodalStressesByTime([In()] double time, [In()] int timeStep, [In()] [MarshalAs(UnmanagedType.IUnknown)] object ppNodeRes);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void addNodalElasticStrainByTime([In()] double time, [In()] int timeStep, [In()] [MarshalAs(UnmanagedType.IUnknown)] object ppNodeRes);
        
        /// <summary>
        /// Same inputs as addMiscResultsByTime with step and time in the opposite order. The
        /// DSResultType selects which miscellaneous family receives the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void addMiscResultsByTimeStep([In()] DSObjectTypes.DSResultType type, [In()] int timeStep, [In()] double time, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pNodeRes);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void addMiscResultsByTime([In()] DSObjectTypes.DSResultType type, [In()] double time, [In()] int timeStep, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pNodeRes);
        
        /// <summary>
        /// By-step lookup for one miscellaneous type. The matching time and the result object both
        /// come back as out values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMiscResultsByTimeStep([In()] DSObjectTypes.DSResultType type, [In()] int timeStep, out double time, [MarshalAs(UnmanagedType.IUnknown)] out object ppNodeRes);
        
        /// <summary>
        /// By-time lookup for one miscellaneous type, returning the matching step alongside the
        /// result object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMiscResultsByTime([In()] DSObjectTypes.DSResultType type, [In()] double time, out int timeStep, [MarshalAs(UnmanagedType.IUnknown)] out object ppNodeRes);
    }
}
