namespace OblaLio.Commands
{
    /// <summary>
    /// The change a ModifyDimensionCommand applies; a change that runs a creation command of its own hands
    /// it back through innerCreationCommand.
    /// </summary>
    public delegate void ModifyDimensionDelegate(ModifyDimensionCommand command, ref CreateDimensionCommand innerCreationCommand);
}
