namespace OblaLio.Api.V14
{
    /// <summary>
    /// Marked serializable so instances can be serialized; the base class must be serializable too.
    /// </summary>
    [System.Serializable()]
    public class FlatGusset : RegularGusset
  {
    /// <summary>
    /// Adds no state; width and depth are handled entirely by RegularGusset.
    /// </summary>
    public FlatGusset(double width, double depth) : base(width, depth)
    {
    }
  }

  [System.Serializable()]
    public class RoundGusset : RegularGusset
  {
    public RoundGusset(double width, double depth) : base(width, depth)
    {
    }
  }
}
