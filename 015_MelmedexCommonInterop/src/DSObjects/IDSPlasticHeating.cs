/*
 * Declares a COM interface, reached through IUnknown, for a plastic heating object's component
 * selection, suppression flag, heat rate coefficient and how its geometry is defined. Members are
 * runtime-implemented stubs bound to native vtable slots in declaration order, so their order here
 * must match the native interface. Getters write into a ref variable, and a failing call arrives
 * as an exception.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.DSObjectTypes;

    [ComImport, Guid("6602db70-283b-496f-854d-6438eb52e3c7"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSPlasticHeating
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getComponentSelection(ref uint ComponentSelectionID);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setComponentSelection(uint ComponentSelectionID);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSuppressedState(sbyte bIsSuppressed);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getHeatRateCoefficient(ref double pdHeatRateCoefficient);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setHeatRateCoefficient(double dHeatRateCoefficient);
        
        
        /// <summary>
        /// The setter's parameter is named like an output but is passed by value, so the native
        /// side receives only the enum's value and nothing is written back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getGeometryDefineBy(ref DSGeometryDefineByType peGeometryDefineBy);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setGeometryDefineBy(DSGeometryDefineByType peGeometryDefineBy);
    }
}
