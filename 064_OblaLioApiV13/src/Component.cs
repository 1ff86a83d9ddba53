namespace OblaLio.Api.V13
{
    /// <summary>
    /// A component, an instance of a part in an assembly (IComponent.Master).
    /// </summary>
    public class Component : Instance
    {
        internal Component(OblaLio.IComponent subject)
            : base(subject)
        {
        }
    }
}
