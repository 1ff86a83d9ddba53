namespace OblaLio.Commands
{
    /// <summary>
    /// What an imprint fix imprints onto: faces, edges, or curves (beams and sketch curves).
    /// </summary>
    public enum ImprintType
    {
        Faces,
        Edges,
        Curves
    }
}
