namespace OblaLio.Api.V14
{
    /// <summary>
    /// The export identifier of an evaluation: the id of its definition (as V19's).
    /// </summary>
    internal static class ExportIdentifierHelper
    {
        public static string GetIdentifier(OblaLio.IEvaluation subject)
        {
            IDefinition def = subject.Definition;
            // Objects without a definition yield an empty identifier.
            return (def == null) ? string.Empty : def.Id.ToString();
        }
    }
}
