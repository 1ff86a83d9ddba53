/*
 * Extends the analysis settings contract under a separate IID. It adds a setter for the future
 * intent, which the first interface only reads, a flag for cleaning up optional files, an input
 * check that returns an int, and minimum and maximum harmonic forcing frequencies. Casting a
 * settings RCW to this interface issues a QueryInterface for this Guid.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport]
    [Guid("749cdb2c-f14d-45ee-a01c-388df13a4fd1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSAnalysisSettingsAddIn2
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFutureIntent([In] DSFutureIntentType newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetCleanupOptionalFiles();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCleanupOptionalFiles([In] bool newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int CheckInputs();

        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetHarmonicForcingFrequencyMin();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetHarmonicForcingFrequencyMin([In] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetHarmonicForcingFrequencyMax();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetHarmonicForcingFrequencyMax([In] double newVal);
    }
}
