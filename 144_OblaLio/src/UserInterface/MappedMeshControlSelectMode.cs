namespace OblaLio.UserInterface
{
    //These should be the exact same constants as the ones that are used in ACIS
    //See documentation on SubmapTypeConstants
    public enum MappedMeshControlSelectMode
    {
        /// <summary>
        /// Order matters: the comment above requires these to match the ACIS constants.
        /// </summary>
        Body,
        Face,
        Vertex,
        SweepFaces,
        // The face style tool's spelling of Body (144 AmiFaceStyleControlToolHandler).
        Bodies = Body
    };
}
