using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace OblaLio.Api.V19
{
  using Geometry;
  using OblaLio.SheetMetal;

  /// <summary>
  /// Represents the specification for a set of sheet metal thickness faces to be cut away from a base or spine face to form an opening, or cutout, in the sheet metal part.
  /// </summary>
  public abstract class CutoutFacePattern : RemoteObject, IDeletable
  {
    /// <summary>
    /// The collection is stored as given, not copied, so Faces and TemplateFaces reflect whatever
    /// the caller passed in.
    /// </summary>
    internal CutoutFacePattern( ICollection<INominalFace> nomFaces )
    {
      this.nomFaces = nomFaces;
    }

    readonly ICollection<INominalFace> nomFaces;

    internal ICollection<INominalFace> Faces
    {
      get { return nomFaces; }
    }

    /// <summary>
    /// Returns the collection of thickness faces that define the cutout geometry.
    /// </summary>
    public ICollection<DesignFace> TemplateFaces
    {
      get
      {
        return DesignFace.Wrap( nomFaces );
      }
    }

    /// <summary>
    /// Gets the properties of the pattern that are applied to the passed in <see cref="DesignFace"/> if it is in a <see cref="CutoutFacePattern"/>.
    /// </summary>
    /// <param name="desFace">The DesignFace for which to retrieve pattern properties.</param>
    public static CutoutFacePattern GetPattern( DesignFace desFace )
    {
      // The lightweight search runs first; the heavyweight search runs only when it finds nothing,
      // and the result is null if neither finds a pattern.
      return Result( Access.Read, UseThread.Any, () =>
      {
        INominalFace nomFace = DesignFace.Unwrap( "desFace", desFace );
        CutoutFacePattern pattern = LightweightFacePattern.GetPattern( nomFace );
        if ( pattern == null )
          pattern = HeavyweightFacePattern.GetPattern( nomFace );
        return pattern;
      } );
    }

    #region IDeletable Members

    /// <summary>
    /// Deletes the face pattern. Result is undefined if the part is redefined by another operation.
    /// </summary>
    public abstract void Delete();

    /// <summary>
    /// Returns <c>true</c> if the <see cref="CutoutFacePattern"/> has been deleted.
    /// </summary>
    public abstract Boolean IsDeleted { get; }

    #endregion
  }
}
