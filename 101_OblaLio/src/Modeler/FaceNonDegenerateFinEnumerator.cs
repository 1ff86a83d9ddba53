/*
 * Lazily yields a face's fins, one per edge in the face's edge order, leaving out any fin in the
 * skip list. The walk is abandoned at the first degenerate edge, and that discovery is remembered,
 * so later walks yield nothing. Stop and Restart toggle a flag that is checked before each edge.
 */
using System.Collections.Generic;

namespace OblaLio.Modeler
{
  public class FaceNonDegenerateFinEnumerator
  {
    public FaceNonDegenerateFinEnumerator(IFace face, IEnumerable<IFin> skipFins)
    {
      this.face = face;
      // The skip fins are copied, so later changes to the passed sequence do not affect walks.
      this.skipFins = new List<IFin>(skipFins);
    }

    public FaceNonDegenerateFinEnumerator(IFace face)
      : this(face, OblaLio.Collections.EmptyCollection<IFin>.Default)
    {
    }

    public bool DegenerateFound => degenerateFound;

    public IEnumerable<IFin> SkipFins
    {
      get => skipFins;
      set => skipFins = new List<IFin>(value);
    }

    public void Stop()
    {
      stopped = true;
    }

    public void Restart()
    {
      stopped = false;
    }

    public IEnumerable<IFin> WalkFins
    {
      get
      {
        if (degenerateFound) yield break;
        foreach (var edge in face.Edges)
        {
          if (stopped) yield break;
          if (edge.IsDegenerate)
          {
            degenerateFound = true;
            yield break;
          }
          var fin = EdgeHelper.GetFin(edge, face);
          if (!skipFins.Contains(fin)) yield return fin;
        }
      }
    }

    private readonly IFace face;
    private IList<IFin> skipFins;
    private bool degenerateFound;
    private bool stopped;
  }
}
