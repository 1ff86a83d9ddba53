/*
 * Declares a COM dual interface for a load variation provider. InitializeLoadVariation hands it
 * the ansBC object as a raw IUnknown, InputsCount reports how many inputs it offers, and
 * GetInputInformation returns one input's name and type by index.
 */
namespace Melmedex.Common.Interop.AAPWBAddin
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("0c12bb28-2d03-4bd5-99bb-f9a959956ef3"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IMechanicalAAPLoadVariationProvider
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InitializeLoadVariation([In, MarshalAs(UnmanagedType.IUnknown)] object ansBC);

        int InputsCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool GetInputInformation([In] int item, [MarshalAs(UnmanagedType.BStr)] out string name, out Melmedex.Common.Interop.CAERepObjects.AnsBCLVType type);
    }
}
