namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// The factories the script object managers make their smart variables with: feature
    /// variables (objects a recorded command created), master variables (master objects), their
    /// occurrences, and the script variables that scripts see. The search and refine
    /// characteristics add-ins register are kept per factory, so every variable a factory makes
    /// afterwards carries them.
    /// </summary>
    public static class SmartVariableFactories
    {
        public static SmartVariableFactory FeatureFactory { get; } =
            new SmartVariableFactory((factory, obj) => new FeatureSmartVariable(factory, obj));

        public static SmartVariableFactory MasterFactory { get; } =
            new SmartVariableFactory((factory, obj) => new MasterSmartVariable(factory, obj));

        public static SmartVariableFactory OccurrenceFactory { get; } =
            new SmartVariableFactory((factory, obj) => OccurrenceSmartVariable.Create(factory, obj));

        public static ScriptSmartVariableFactory ScriptFactory { get; } = new ScriptSmartVariableFactory();
    }
}
