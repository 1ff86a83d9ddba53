namespace OblaLio
{
    using OblaLio.Annotations;

    /// <summary>
    /// An occurrence of a block instance in a component: the instance's members, answered by its
    /// original through the occurrence's transform.
    /// </summary>
    public interface IBlockInstanceOcc : IBlockInstance, ITransformInstanceOcc, IOccurrence<IBlockInstance>, IOccurrence<IHasLayer>, IOccurrence<IAnnotationBase>, IOccurrence<IAnnotation>, IAnnotationOcc
    {
    }
}
