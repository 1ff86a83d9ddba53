namespace OblaLio
{
    /// <summary>
    /// The volume elements a free mesh fills with: tetrahedra only, or polyhedra.
    /// </summary>
    public enum FreeMeshType
    {
        Tetrahedron = 0,
        Polyhedron = 1
    }
}
