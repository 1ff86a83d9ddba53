/*
 * Reads and writes the settings of a native delamination object over COM, reached through IUnknown
 * under its GUID. Almost every setting is a get/set pair: the getter fills a ref parameter instead
 * of returning a value, and the setter takes the new value by value. The settings cover naming and
 * system, type, method and failure criteria, material, how geometry is generated and defined,
 * linked objects referred to by unsigned ids, automatic time stepping, and tolerance. isSuppressed
 * and getMaterialName have no setter here. The runtime dispatches through the vtable in
 * declaration order, so reordering members would call the wrong native method.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.DSObjects {


    [Guid("8a9c3cad-3598-40fb-802c-fdb20e4b1c6b")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSDelamination {
        
        /// <summary>
        /// pVal is ref, so C# requires it to be assigned before the call. Its current value is
        /// marshalled in as a BSTR and the variable is then replaced with the returned string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getName([MarshalAs(UnmanagedType.BStr)] ref string pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setName([MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// The system is carried as a signed int, while the linked objects further down use uint
        /// ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getSystem(ref int pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSystem(int newVal);
        
        /// <summary>
        /// Reports suppression as a one-byte signed value through ref. No matching setter is
        /// declared on this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        
        /// <summary>
        /// Enum arguments marshal as their underlying integer value, so the native side sees the
        /// raw number of the DSObjectTypes member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getDelaminationType(ref DSObjectTypes.DSDelaminationType pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setDelaminationType(DSObjectTypes.DSDelaminationType eVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getDelaminationMethod(ref DSObjectTypes.DSDelaminationMethod pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setDelaminationMethod(DSObjectTypes.DSDelaminationMethod eVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getFailureCriteriaOption(ref DSObjectTypes.DSDelaminationFailureCriteriaOption pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setFailureCriteriaOption(DSObjectTypes.DSDelaminationFailureCriteriaOption eVal);
        
        /// <summary>
        /// A double passes across as an eight-byte IEEE value with no conversion in either
        /// direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getFailureCriteriaCriticalRate(ref double pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setFailureCriteriaCriticalRate(double newVal);
        
        /// <summary>
        /// Material ids are uint. Casting a negative int, for example -1, gives 4294967295 in
        /// unchecked code instead of failing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMaterialId(ref uint pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setMaterialId(uint newVal);
        
        /// <summary>
        /// Read-only companion to the material id: the name comes back as a BSTR and cannot be
        /// changed through this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMaterialName([MarshalAs(UnmanagedType.BStr)] ref string pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getGenerationMethod(ref DSObjectTypes.DSDelaminationGenerationMethod pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setGenerationMethod(DSObjectTypes.DSDelaminationGenerationMethod eVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getGeometryDefineBy(ref DSObjectTypes.DSGeometryDefineByType pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setGeometryDefineBy(DSObjectTypes.DSGeometryDefineByType pVal);
        
        /// <summary>
        /// Source component, target component, contact region, initial crack and match control are
        /// each referred to by a uint id. They use get/set pairs of identical shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getSourceComponentId(ref uint pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSourceComponentId(uint val);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getTargetComponentId(ref uint pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setTargetComponentId(uint val);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getContactRegionId(ref uint pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setContactRegionId(uint val);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getInitialCrackId(ref uint pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setInitialCrackId(uint val);
        
        /// <summary>
        /// Time stepping settings are the auto mode enum plus initial, minimum and maximum step
        /// sizes, each written by its own call. Nothing on the managed side checks how the three
        /// sizes relate to one another.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getAutoTimeStepping(ref DSObjectTypes.DSAutoTimeSteppingType pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setAutoTimeStepping(DSObjectTypes.DSAutoTimeSteppingType newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getInitialTimeStep(ref double pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setInitialTimeStep(double newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMinimumTimeStep(ref double pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setMinimumTimeStep(double newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMaximumTimeStep(ref double pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setMaximumTimeStep(double newVal);
        
        /// <summary>
        /// The tolerance type enum and the numeric distance tolerance below it are read and written
        /// by separate calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getToleranceType(ref DSObjectTypes.DSToleranceType pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setToleranceType(DSObjectTypes.DSToleranceType newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getDistanceTolerance(ref double pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setDistanceTolerance(double newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMatchControlId(ref uint pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setMatchControlId(uint val);
    }
}
