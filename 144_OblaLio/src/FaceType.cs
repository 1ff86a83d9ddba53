namespace OblaLio
{
    /// <summary>
    /// The kind a face's "Face Type" property reports (NominalFacePropertiesProxy.FaceTypeGroup): the
    /// selection tool's expanded options show the Chamfer entry as true only for SurfacedChamfer and
    /// the Round entry as true only for SurfacedRound. Zero is a face that is neither.
    /// </summary>
    public enum FaceType
    {
        SurfacedChamfer = 1,
        SurfacedRound = 2
    }
}
