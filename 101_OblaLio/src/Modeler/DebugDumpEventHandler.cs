using System;

namespace OblaLio.Modeler
{
    /// <summary>
    /// The handler of the kernel's debug dump, set through ModelerStartArguments.DebugDump.
    /// </summary>
    public delegate void DebugDumpEventHandler(object sender, EventArgs e);
}
