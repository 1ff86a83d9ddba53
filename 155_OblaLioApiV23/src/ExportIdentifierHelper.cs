namespace OblaLio.Api.V23
{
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
