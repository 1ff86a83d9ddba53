namespace OblaLio.UserInterface
{
    /// <summary>
    /// A change (or its preparation) that a ModifyAnnotationCommand runs; it gets the command.
    /// </summary>
    public delegate void ModifyAnnotationDelegate(ModifyAnnotationCommand cmd);
}
