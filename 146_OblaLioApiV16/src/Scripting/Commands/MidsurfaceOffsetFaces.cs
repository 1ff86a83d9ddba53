using System.Linq;
using OblaLio.Api.V16.Scripting.Selection;

namespace OblaLio.Api.V16.Scripting.Commands
{
  /// <summary>
  /// A pair of offset faces that the midsurface conversion turns into one midsurface face.
  /// Two pairs are equal when they hold the same two faces, in either order, so a pair found again
  /// by a later search is kept once in a set.
  /// </summary>
  public sealed class MidsurfaceOffsetFaces
  {
    private MidsurfaceOffsetFaces(IDesignFace face1, IDesignFace face2)
    {
      Face1 = face1;
      Face2 = face2;
    }

    /// <summary>
    /// The first face of the pair.
    /// </summary>
    public IDesignFace Face1 { get; private set; }

    /// <summary>
    /// The second face of the pair.
    /// </summary>
    public IDesignFace Face2 { get; private set; }

    /// <summary>
    /// Creates a pair of the two given faces.
    /// </summary>
    public static MidsurfaceOffsetFaces Create(IDesignFace face1, IDesignFace face2)
    {
      return new MidsurfaceOffsetFaces(face1, face2);
    }

    /// <summary>
    /// Creates a pair of the first two faces of the selection; a face the selection lacks is null.
    /// </summary>
    public static MidsurfaceOffsetFaces Create(ISelection selection)
    {
      var faces = selection.Items.OfType<IDesignFace>().Take(2).ToList();
      return new MidsurfaceOffsetFaces(faces.ElementAtOrDefault(0), faces.ElementAtOrDefault(1));
    }

    /// <summary>
    /// Swaps the two faces.
    /// </summary>
    public void Flip()
    {
      var face = Face1;
      Face1 = Face2;
      Face2 = face;
    }

    private static object Subject(IDesignFace face)
    {
      var general = face as DocObjectGeneral;
      return general != null ? general.RawSubject : (object)face;
    }

    public override bool Equals(object obj)
    {
      var other = obj as MidsurfaceOffsetFaces;
      if (other == null)
        return false;
      object a1 = Subject(Face1), a2 = Subject(Face2), b1 = Subject(other.Face1), b2 = Subject(other.Face2);
      return (Equals(a1, b1) && Equals(a2, b2)) || (Equals(a1, b2) && Equals(a2, b1));
    }

    public override int GetHashCode()
    {
      object a1 = Subject(Face1), a2 = Subject(Face2);
      return (a1 == null ? 0 : a1.GetHashCode()) ^ (a2 == null ? 0 : a2.GetHashCode());
    }
  }
}
