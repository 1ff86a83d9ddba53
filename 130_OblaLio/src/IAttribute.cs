namespace OblaLio
{
    /// <summary>
    /// A value kept in an attribute table for an object or a layer, one per attribute type. Tables copy
    /// attributes through Clone.
    /// </summary>
    public interface IAttribute : ICloneable<IAttribute>
    {
    }
}
