// Stand-in for the Polygonica mesh modeler SDK's entry points that the decompiled glue (129) calls. The engine is not
// here: it starts and stops with a zero (success) status, holds no entity, so every property reads zero, false or null
// and every write is dropped; no journal stream is opened.

internal unsafe partial class Module1
{
    // The engine starts, stops and takes threads with the success status 0.
    internal static uint PFInitialise(sbyte* p0, PTInitialiseOpts* p1) { return 0u; }
    internal static uint PFTerminate() { return 0u; }
    internal static uint PFThreadRegister() { return 0u; }
    internal static uint PFThreadUnregister() { return 0u; }

    // No environment, solid or query is made: creation leaves the handle as the caller set it (zero) and answers the
    // success status; destroying one is nothing to do.
    internal static uint PFEnvironmentCreate(PTEnvironmentOpts* p0, ulong* p1) { return 0u; }
    internal static uint PFEnvironmentDestroy(ulong p0) { return 0u; }
    internal static uint PFSolidDestroy(ulong p0) { return 0u; }
    internal static uint PFDirectSolidQueryDestroy(ulong p0) { return 0u; }

    // No entity is held: properties read as zero, false or null, and a written property is not kept.
    internal static int PFEntityGetBooleanProperty(ulong p0, uint p1) { return 0; }
    internal static double PFEntityGetDoubleProperty(ulong p0, uint p1) { return 0.0; }
    internal static ulong PFEntityGetEntityProperty(ulong p0, uint p1) { return 0ul; }
    internal static uint PFEntityGetNat32Property(ulong p0, uint p1) { return 0u; }
    internal static void* PFEntityGetPointerProperty(ulong p0, uint p1) { return null; }
    internal static void PFEntitySetEntityProperty(ulong p0, uint p1, ulong p2) { }

    // No file stream is opened: the stream handle is left as the caller set it (zero).
    internal static uint PFStreamFileOpen(void* p0, PTFileType p1, PTStreamFileOpts* p2, ulong* p3) { return 0u; }
    internal static uint PFStreamClose(ulong p0) { return 0u; }

    // Error reports go nowhere; no interrupt is ever requested by the engine.
    internal static void PFReportStdError(uint p0, sbyte* p1) { }
    internal static int PFUserIsInterruptRequested() { return 0; }
}
