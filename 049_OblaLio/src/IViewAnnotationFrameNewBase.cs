namespace OblaLio
{
    /// <summary>
    /// What dimensions and the dimension tool ask of a view annotation frame whatever its kind
    /// (IViewAnnotationFrameNew derives from it): it is a component, so its Source is the part
    /// the view shows.
    /// </summary>
    public interface IViewAnnotationFrameNewBase : IComponent
    {
    }
}
