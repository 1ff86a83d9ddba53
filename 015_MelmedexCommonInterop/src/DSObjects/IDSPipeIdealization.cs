/*
 * Declares a managed view of a native COM interface, reached through IUnknown rather than
 * IDispatch, for reading and writing pipe idealization settings held by an object on the native
 * side. The runtime builds the call stubs, so members dispatch by vtable slot in declaration
 * order; reordering, inserting or removing a member shifts the slots and sends calls to the wrong
 * native function. Getters fill a caller-owned variable passed by ref, and setters pass values in.
 * The signatures are not PreserveSig, so a failing HRESULT surfaces as an exception rather than a
 * return code.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.DSObjectTypes;

    /// <summary>
    /// The GUID must match the native interface ID exactly, because casting a COM object to this
    /// type calls QueryInterface with it; a mismatch makes the cast throw InvalidCastException.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("b065ad8d-2844-484d-8285-d63c6a5c017b")]
    public interface IDSPipeIdealization
    {
        
        
        /// <summary>
        /// The suppression flag crosses as a single signed byte, not a marshaled bool, so the
        /// native side receives exactly the byte written here; isSuppressed reads it back in the
        /// same one-byte form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSuppressedState(sbyte bIsSuppressed);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        
        
        /// <summary>
        /// The selection travels as a plain unsigned 32-bit ID; because the parameter is ref rather
        /// than out, the caller's current value is also passed in before the native side overwrites
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getComponentSelection(ref uint ComponentSelectionID);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setComponentSelection(uint ComponentSelectionID);
        
        
        /// <summary>
        /// The getter and setter pairs from here on share the FixedOrFree enum, and the native slot
        /// is chosen by position, not by name, so swapping a getter with its setter would swap
        /// which native function runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getAllSectionDeformation(ref FixedOrFree pAllSectionDeformation);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setAllSectionDeformation(FixedOrFree allSectionDeformation);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getRadialExpansion(ref FixedOrFree pRadialExpansion);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setRadialExpansion(FixedOrFree radialExpansion);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getOvalization(ref FixedOrFree pOvalization);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setOvalization(FixedOrFree ovalization);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getWarping(ref FixedOrFree pWarping);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setWarping(FixedOrFree warping);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getShellRotationA(ref FixedOrFree pShellRotationA);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setShellRotationA(FixedOrFree shellRotationA);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getShellRotationT(ref FixedOrFree pShellRotationT);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setShellRotationT(FixedOrFree shellRotationT);
        
        
        /// <summary>
        /// The managed method and parameter names never reach the native call, so only the slot
        /// position and the enum's underlying value decide what the native side receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getGrowElementsBy(ref DSGrowElbowElementsBy pGrowElbowElementsBy);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setGrowElementsBy(DSGrowElbowElementsBy growElbowElementsBy);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getFactor(ref double pFactor);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setFactor(double factor);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getNumElements(ref int pElems);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setNumElements(int elems);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getLength(ref double pLen);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setLength(double len);
    }
}
