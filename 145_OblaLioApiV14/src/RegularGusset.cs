/*
 * Defines an abstract base that stores a width and a depth, plus two serializable subclasses whose
 * constructors pass both values straight to it without adding state.
 */
namespace OblaLio.Api.V14
{
    /// <summary>
    /// The sizes flat and round gussets share, as V19's RegularGusset holds them.
    /// </summary>
    [System.Serializable()]
    public abstract class RegularGusset
    {
        /// <summary>
        /// Protected, so instances come only through a subclass; neither value is range-checked.
        /// </summary>
        protected RegularGusset(double width, double depth)
        {
            this.Width = width;
            this.Depth = depth;
        }

        public double Width { get; set; }

        public double Depth { get; set; }
    }

    /// <summary>
    /// The serializable attribute is not inherited, so each subclass carries its own.
    /// </summary>
    [System.Serializable()]
    public class FlatGusset : RegularGusset
  {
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
