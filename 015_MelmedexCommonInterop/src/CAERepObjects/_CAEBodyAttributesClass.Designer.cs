namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The class _CAEBodyAttributesClass is the managed version of the COM object that implements ICAEBodyAttributes.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("88B8F0DB-4198-4313-A3D2-3FFB824A5419")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CAEBodyAttributesClass : ICAEBodyAttributes
    {
        /// <summary>
        /// The ProtoReferenceId property is the managed version of the ProtoReferenceId property of the COM object.
        /// </summary>
        public virtual extern uint ProtoReferenceId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The StiffnessBehavior property is the managed version of the StiffnessBehavior property of the COM object.
        /// </summary>
        public virtual extern string StiffnessBehavior
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The set_Mass method is the managed version of the set_Mass method of the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Mass([In()] [MarshalAs(UnmanagedType.BStr)] string bsUnits, [In()] double dMass);
        
        /// <summary>
        /// The get_Mass method is the managed version of the get_Mass method of the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_Mass([In()] [MarshalAs(UnmanagedType.BStr)] string bsUnits);
        
        /// <summary>
        /// The GeometryType property is the managed version of the GeometryType property of the COM object.
        /// </summary>
        public virtual extern string GeometryType
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The set_BoundingBoxDiagonal method is the managed version of the set_BoundingBoxDiagonal method of the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_BoundingBoxDiagonal([In()] [MarshalAs(UnmanagedType.BStr)] string bsUnits, [In()] double dBoundBoxDiagonal);
        
        /// <summary>
        /// The get_BoundingBoxDiagonal method is the managed version of the get_BoundingBoxDiagonal method of the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_BoundingBoxDiagonal([In()] [MarshalAs(UnmanagedType.BStr)] string bsUnits);
        
        /// <summary>
        /// The getNonlinearMaterialEffects method is the managed version of the getNonlinearMaterialEffects method of the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool getNonlinearMaterialEffects();
        
        /// <summary>
        /// The getThermalStrainCalculation method is the managed version of the getThermalStrainCalculation method of the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool getThermalStrainCalculation();
        
        /// <summary>
        /// The isPolarizationActive method is the managed version of the isPolarizationActive method of the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool isPolarizationActive();
    }
}
