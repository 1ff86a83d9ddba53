using System;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
  /// <summary>
  /// <title>CutFaceData</title>
  /// <para>Contains additional cutting information for a <see cref="T:OblaLio.Api.V19.DesignFace"/>. CutFaceData contains a reference to the DesignFace, as well as cutting information specified by a user using the Ruled Cutting command.</para>
  /// </summary>
  [Serializable]
  public class CutFaceData
  {
    /// <summary>
    /// Null means no approximation, and Geometry then falls back to the face's own shape.
    /// </summary>
    internal OblaLio.Api.V19.Geometry.Surface approximatedSurface;

    /// <summary>
    /// <para>Get the DesignFace for this CutFaceData.</para>
    /// </summary>
    public DesignFace DesignFace { get; private set; }

    /// <summary>
    /// <para>The geometry associated with this DesignFace when it is being cut in the current Ruled Cutting command session. If there is no geometry approximation for this face, this geometry will be the geometry of the original shape.</para>
    /// </summary>
    public OblaLio.Api.V19.Geometry.Surface Geometry
    {
      // Setting null restores the fallback to the original face geometry, and a null DesignFace
      // makes the getter throw when no approximation is set.
      get { return this.approximatedSurface ?? this.DesignFace.Shape.Geometry; }
      set { this.approximatedSurface = value; }
    }

    /// <summary>
    /// <para>Get the StartCut for this CutFaceData.</para>
    /// </summary>
    public CutLine StartCut { get; internal set; }

    /// <summary>
    /// <para>Gets the EndCut for this CutFaceData.</para>
    /// </summary>
    public CutLine EndCut { get; internal set; }

    private CutFaceData(DesignFace desFace)
    {
      this.DesignFace = desFace;
      // Goes through the setter to clear any approximation, so Geometry starts as the face's own
      // shape.
      this.Geometry = null;
    }

    /// <summary>
    /// Start and end cuts are left null until they are assigned inside the assembly.
    /// </summary>
    internal static CutFaceData Create(DesignFace desFace)
    {
      return new CutFaceData(desFace);
    }
  }
}
