namespace OblaLio.Api.Scripting
{
    /// <summary>
    /// How a recorded selection writes its script text. The API versions spell the same five
    /// states differently; each spelling is an alias of the state it stands for.
    /// </summary>
    public enum ScriptSelectionType
    {
        /// <summary>
        /// Not yet decided; the selection object takes its default kind on first use.
        /// </summary>
        Unknown = 0,
        None = Unknown,
        Null = Unknown,
        NoCategory = Unknown,

        /// <summary>
        /// Writes Selection.Empty().
        /// </summary>
        Empty = 1,

        /// <summary>
        /// Writes Selection.GetActive().
        /// </summary>
        GetActive = 2,
        PreviousResult = GetActive,
        Active = GetActive,

        /// <summary>
        /// Takes the selection text the script record manager holds.
        /// </summary>
        Script = 3,
        FromRecord = Script,
        Link = Script,
        ReturnValue = Script,

        /// <summary>
        /// Builds the text from the selection's smart variables.
        /// </summary>
        SelectVariables = 4,
        List = SelectVariables,
        EvaluationFunction = SelectVariables,
        AtPoint = SelectVariables
    }
}
