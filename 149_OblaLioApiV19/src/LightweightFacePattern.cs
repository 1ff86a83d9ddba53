using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace OblaLio.Api.V19
{
  using Commands;
  using UserInterface;
  using Geometry;
  using Math = System.Math;
  using Box = OblaLio.Geometry.Box;
  using Frame = OblaLio.Geometry.Frame;
  using IPlane = OblaLio.Geometry.IPlane;
  using Matrix = OblaLio.Geometry.Matrix;

  /// <summary>
  /// Represents a lightweight sheet metal pattern in a OblaLio document.
  /// </summary>
  public class LightweightFacePattern : CutoutFacePattern
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="LightweightFacePattern"/> class.
    /// </summary>
    /// <param name="nomFaces">The thickness faces that defines this cutout pattern.</param>
    /// <param name="subject">Pattern object in a part.</param>
    internal LightweightFacePattern( ICollection<INominalFace> nomFaces, IEvaluationPattern subject )
      : base( nomFaces )
    {
      this.rawSubject = subject;
    }

    readonly IEvaluationPattern rawSubject;

    private IEvaluationPattern Subject
    {
      get
      {
        if ( rawSubject.IsDeleted )
          throw Argument.ObjectIsNotDeletedViolation( "this" );
        return rawSubject;
      }
    }

    /// <summary>
    /// Calculates the bounding box for the given set of sheet metal thickness faces.
    /// </summary>
    private static Box GetTemplateBoundingBox( ICollection<INominalFace> nomFaces )
    {
      // Starts from an empty box and adds each face's box in model coordinates; an empty
      // collection yields an empty box.
      Box templateBox = new Box();

      foreach ( INominalFace nomFace in nomFaces )
        templateBox += nomFace.GetBoundingBox( Matrix.Identity );

      return templateBox;
    }

    /// <summary>
    /// Returns the lightweight pattern that contains the given face.
    /// </summary>
    /// <param name="nomFace">The face that resides in a lightweight pattern.</param>
    /// <returns>
    /// If the face is part of a lightweight pattern, the pattern it belongs to; otherwise, <c>null</c>.
    /// </returns>
    internal static LightweightFacePattern GetPattern( INominalFace nomFace )
    {
      OblaLio.IPart part = nomFace.GetParent<OblaLio.IPart>();
      if ( !OblaLio.SheetMetal.SheetMetalHelper.IsFoldedSheetMetalPart( part ) )
        return null;

      foreach ( IEvaluationPattern pattern in part.GetChildren<IEvaluationPattern>() )
      {
        foreach ( IEvaluationPatternMember member in pattern.Members )
        {
          // Returns only the matching member's faces as the template, filtered to nominal faces.
          if ( member.Evaluations.Contains( nomFace ) )
            return new LightweightFacePattern( member.Evaluations.OfType<INominalFace>().ToList(), pattern );
        }
      }

      return null;
    }

    /// <summary>
    /// Creates a new lightweight face pattern.
    /// </summary>
    /// <param name="substrateDesFace">The spine or face that the new cutout is to be attached to.</param>
    /// <param name="desFaces">The first instance of the cutout, defined by its sheet metal thickness faces</param>
    /// <param name="otherMembers">The other <see cref="PlacementUV">placements</see> for instances in the pattern, with respect to the first instance.</param>
    /// <returns>The new cutout pattern that was created.</returns>
    public static LightweightFacePattern CreatePattern( DesignFace substrateDesFace, ICollection<DesignFace> desFaces, ICollection<PlacementUV> otherMembers )
    {
      // At least one additional placement is required, so a pattern always has two or more
      // instances.
      Argument.ObjectIsNotNull( "otherMembers", otherMembers );
      Argument.CollectionIsNotEmpty( "otherMembers", otherMembers );

      return Result( Access.Write, UseThread.Any, () =>
      {
        INominalFace nomSubstrateFace = DesignFace.Unwrap( "substrateDesFace", substrateDesFace );
        ICollection<INominalFace> templateFaces = DesignFace.Unwrap( "desFaces", desFaces );

        // Every template face must be a thickness, or wall side, face of its own part.
        if ( !templateFaces.All( nomFace => OblaLio.SheetMetal.SheetMetalHelper.IsWallSideFace( nomFace, nomFace.GetParent<OblaLio.IPart>(), true ) ) )
          throw new ArgumentException( "Faces must be thickness faces" );

        IPlane mf = nomSubstrateFace.ModelerFace.GetGeometry<IPlane>();
        if ( mf == null )
          throw new ArgumentException( "Substrate face must be planar.", "substrateDesFace" );

        Matrix transTo3D = Matrix.CreateTransformToFrame( mf.Frame );
        Matrix transTo2D = transTo3D.Inverse;

        Box templateBox = GetTemplateBoundingBox( templateFaces );

        // Maps model space to a frame centred on the template box and aligned with the substrate
        // axes, so placements are measured from the cutout's centre.
        Matrix templateTrans = Matrix.CreateTransformToFrame( new Frame( templateBox.Center, mf.Frame.DirX, mf.Frame.DirY ) ) * transTo2D;
        Matrix templateInverse = templateTrans.Inverse;

        // Each UV placement is lifted from the substrate plane into 3D and made relative to the
        // template frame.
        List<Matrix> memberTransforms = otherMembers
          .Select( member => transTo3D * member.Transform * transTo2D )
          .Select( trans => trans * templateInverse )
          .ToList();

        // The first transform is the identity for the template instance itself, so transform i
        // lines up with member i.
        memberTransforms.Insert( 0, Matrix.Identity );

        TransformCommand.JumbledPatternGenerator generator = new TransformCommand.JumbledPatternGenerator( memberTransforms );

        IEvaluationPattern evalPattern = PatternCommand.CreateEvaluationPattern( templateFaces.OfType<IEvaluation>().ToList(), generator, Matrix.Identity, true, 0 );
        return new LightweightFacePattern( templateFaces, evalPattern );

      } );
    }

    /// <summary>
    /// Gets the placements for the instances of this cutout, relative to the given substrate.
    /// </summary>
    /// <param name="substrateDesFace">The substrate for this cutout, which need not be the same
    /// substrate this cutout was created on.</param>
    /// <returns>Copy of the placement</returns>
    public IList<PlacementUV> GetPlacements( DesignFace substrateDesFace )
    {
      return Result( Access.Read, UseThread.Any, () =>
      {
        // Checked on rawSubject before Subject, so an empty pattern raises this message, while a
        // deleted one throws from Subject.
        if ( rawSubject.Members.Count == 0 )
          throw new InvalidOperationException( "Could not get template faces from pattern." );
        List<INominalFace> nomTemplateFaces = Subject.Members[0].Evaluations.OfType<INominalFace>().ToList();

        if ( !nomTemplateFaces.Any() )
          throw new InvalidOperationException( "Could not get template faces from pattern." );

        INominalFace nomSubstrateFace = DesignFace.Unwrap( "substrateDesFace", substrateDesFace );
        IPlane mf = nomSubstrateFace.ModelerFace.GetGeometry<IPlane>();

        if ( mf == null )
          throw new ArgumentException( "Substrate face must be planar.", "substrateDesFace" );

        // Every template face must touch the given substrate; it need not be the creation
        // substrate.
        if ( nomTemplateFaces.Any( nomFace => !nomFace.AdjacentFaces.Contains( nomSubstrateFace ) ) )
          throw new ArgumentException( "Substrate face must be adjacent to pattern template faces", "substrateDesFace" );

        IEvaluationPattern pattern = Subject;
        IList<IEvaluationPatternMember> members = pattern.Members;
        IList<Matrix> transforms = pattern.Transforms;

        Matrix transTo3D = Matrix.CreateTransformToFrame( mf.Frame );
        Matrix transTo2D = transTo3D.Inverse;

        Box templateBox = GetTemplateBoundingBox( nomTemplateFaces );

        Frame templateFrame = new Frame( templateBox.Center, mf.Frame.DirX, mf.Frame.DirY );
        Matrix templateTrans = Matrix.CreateTransformToFrame( templateFrame );

        // Assumes Transforms has at least as many entries as Members; member 0 gives the
        // template's own placement.
        return members.Select( ( member, i ) => new PlacementUV( transTo2D * transforms[i] * templateTrans ) ).ToArray();
      } );
    }

    /// <summary>
    /// Converts to a heavyweight sheet metal pattern.
    /// </summary>
    public HeavyweightFacePattern ConvertToHeavyweight()
    {
      return Result( Access.Write, UseThread.Any, () =>
      {
        ToggleCutoutPatternCommand command = new ToggleCutoutPatternCommand( InteractionWindow.ActiveWindow, Subject );
        UserInterface.Session.Current.ExecuteCommand( command );
        // The counterpart of ConvertToLightweight; it can return null if no heavyweight pattern
        // holds the first face.
        return HeavyweightFacePattern.GetPattern( this.Faces.First() );
      } );
    }

    #region IDeletable Members

    /// <summary>
    /// Deletes the face pattern. Result is undefined if the part is redefined by another operation.
    /// </summary>
    public override void Delete()
    {
      Execute( Access.Write, UseThread.Main, new Task( () =>
        Commands.DeleteHelper.DeleteObjects( OblaLio.Collections.Walk.Over<IEvaluation>( Subject ) ) ) );
    }

    /// <summary>
    /// Returns <c>true</c> if the <see cref="LightweightFacePattern"/> has been deleted.
    /// </summary>
    public override Boolean IsDeleted
    {
      get
      {
        return Result( Access.Read, UseThread.Any, () =>
          this.rawSubject.IsDeleted );
      }
    }

    #endregion

  }
}
