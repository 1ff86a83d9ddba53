namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// The group the sketch commands' add-in buttons stand in.
    /// </summary>
    public static class SketchCommandPlugin
    {
        public const string SketchingDescripiton = "Sketching";
    }
}
