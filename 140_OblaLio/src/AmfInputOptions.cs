namespace OblaLio
{
    /// <summary>
    /// What an AMF file is read into: a connected mesh body, graphics, one faceted part, or
    /// solids.
    /// </summary>
    public enum AmfInputOptions
    {
        ConnectedMesh,
        LoadAsBodies = ConnectedMesh,
        Graphics,
        LoadAsGraphicsEntities = Graphics,
        OneFacePart,
        Solid,
        LoadAsSolidBodies = Solid,
    }
}
