// Stand-in for the OpenMP runtime (vcomp) functions that 089's D3DHelper calls outside any parallel region: there the
// calling thread is the master, so _vcomp_master_begin answers nonzero and _vcomp_master_end has nothing to close;
// omp_get_max_threads answers the processors' count, OpenMP's default team size.
internal partial class Module1
{
    internal static int _vcomp_master_begin()
    {
        return 1;
    }

    internal static void _vcomp_master_end()
    {
    }

    internal static int omp_get_max_threads()
    {
        return System.Environment.ProcessorCount;
    }
}
