namespace ab
{
    /// <summary>
    /// How far a stage of the module's start-up or shut-down has got; Module1 keeps one for each
    /// stage (PrimaryProgress...QuaternaryProgress). Their default, 0, is a stage not yet started.
    /// </summary>
    internal enum Progress
    {
    }
}
