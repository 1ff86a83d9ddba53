namespace OblaLio
{
    /// <summary>
    /// The mesh of a blocking: a body mesh whose UpdateState and IsEmpty tell a display when to
    /// rebuild its graphics.
    /// </summary>
    public interface IMelmedexBlockMesh : IMelmedexBodyMesh
    {
    }
}
