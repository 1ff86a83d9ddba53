namespace b
{
    /// <summary>
    /// A type of this module, by which Module1.GetThisModuleHandle finds the module (typeof(ThisModule).Module) that
    /// the glue's method tokens resolve against.
    /// </summary>
    internal class ThisModule
    {
    }
}
