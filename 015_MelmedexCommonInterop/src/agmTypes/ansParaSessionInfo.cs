using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Sequential layout must match the native record; field order and widths are fixed by it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ansParaSessionInfo
    {
        //
        // via ANSYSCGM_XXX macros
        //
        public int kernelMajorRevision;
        public int kernelMinorRevision;
        public int kernelBuildNumber;
        public int kernelBuildYear;
        public int kernelBuildMonth;
        public int kernelBuildDay;
        public int kernelMemoryUsed;
        public int kernelMemoryFree;

        //
        // via agGP methods
        //
        public uint highGP;

        //
        // via agmEdit methods
        //   agmIsJournalEnabled
        //   agmParallelSupported
        //   agmNumberOfProcessors
        //   agmLinearPrec(ZERO);
        //   agmLinearPrec(ZERO);
        //
        public int journalEnabled;
        public int SMP;
        public int numberOfProcessors;
        /// <summary>
        /// The doubles follow the ints, so the native side lays them out in the same order.
        /// </summary>
        public double linearPrecision;
        public double angularPrecision;

        // From ANSYSBSCGM#revision, which is #defined in ansysbscgm.h
        public int bodyShopMajorRevision;
        public int bodyShopMinorRevision;

        // From ANSYSBSCGM#build, which is #defined in ansysbscgm.h
        public int bodyShopBuildNumber;
        public int bodyShopBuildYear;
        public int bodyShopBuildMonth;
        public int bodyShopBuildDay;
    }
}
