namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Chooses text or binary encoding when a body is saved.
    /// </summary>
    public enum BodySaveFormat
    {
        Text = 0,
        Binary = 1
    }
}
