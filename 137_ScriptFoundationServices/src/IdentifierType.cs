namespace ScriptFoundation.Services
{
    /// <summary>
    /// What a name in a script stands for, as the interpreter, the type derivation and the script
    /// views tell it apart, for coloring and for what a click on the name does.
    /// </summary>
    public enum IdentifierType
    {
        None,
        Default,
        Unknown,
        Unresolved,
        Other,
        Value,
        Instance,
        Type,
        TypeName,
        ClassType,
        Namespace,
        Variable,
        SmartVariable,
        Global,
        Object,
        StaticObject,
        ScriptObject,
    }
}
