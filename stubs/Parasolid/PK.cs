// Stand-in for the Parasolid kernel's PK interface, as far as the decompiled glue calls it (127's
// Module1.ReleaseParasolidLock). The kernel is not here: leaving it does nothing.
internal static class PK
{
    internal static void Exit()
    {
    }
}
