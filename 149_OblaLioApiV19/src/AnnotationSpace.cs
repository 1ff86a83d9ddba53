namespace OblaLio.Api.V19
{
    /// <summary>
    /// Whether an annotation lives in model space or view space.
    /// </summary>
    public enum AnnotationSpace
    {
        Model,
        View
    }
}
