using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace OblaLio.Api.V19
{
  using OblaLio.Commands;
  using OblaLio.UserInterface;

  /// <summary>
  /// Represents a heavyweight sheet metal pattern in a OblaLio document.
  /// </summary>
  public class HeavyweightFacePattern : CutoutFacePattern
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="HeavyweightFacePattern"/> class.
    /// </summary>
    /// <param name="nomFaces">The thickness faces that defines this cutout pattern.</param>
    /// <param name="subject">Pattern object in a part.</param>
    internal HeavyweightFacePattern( ICollection<INominalFace> nomFaces, IPattern subject )
      : base( nomFaces )
    {
      this.rawSubject = subject;
    }

    readonly IPattern rawSubject;

    private IPattern Subject
    {
      get
      {
        // Every access through Subject fails once the pattern is deleted, while IsDeleted reads
        // rawSubject directly so it can still answer.
        if ( rawSubject.IsDeleted )
          throw Argument.ObjectIsNotDeletedViolation( "this" );
        return rawSubject;
      }
    }

    internal static HeavyweightFacePattern GetPattern( INominalFace nomFace )
    {
      OblaLio.IPart part = nomFace.GetParent<OblaLio.IPart>();
      // Returns null for any part that is not folded sheet metal, before any pattern is searched.
      if ( !OblaLio.SheetMetal.SheetMetalHelper.IsFoldedSheetMetalPart( part ) )
        return null;

      foreach ( IPattern pattern in part.GetChildren<IPattern>() )
      {
        // The first pattern with any member containing the face wins, but the pattern is built
        // from the first member's faces, not necessarily the member that matched.
        if ( pattern.Members.Any( member => member.Faces.Contains( nomFace ) ) )
          return new HeavyweightFacePattern( pattern.Members.First().Faces, pattern );
      }

      return null;
    }

    /// <summary>
    /// Returns a list of sets of faces that make up the instances of the cutout.
    /// </summary>
    public IList<IList<DesignFace>> Members
    {
      get
      {
        return Result( Access.Read, UseThread.Any, () =>
        {
          List<IList<DesignFace>> faces = new List<IList<DesignFace>>();
          foreach ( IPatternMember member in Subject.Members )
            faces.Add( member.Faces.Select( DesignFace.Wrap ).ToList() );
          return faces;
        } );
      }
    }

    /// <summary>
    /// Converts to a lightweight sheet metal pattern.
    /// </summary>
    public LightweightFacePattern ConvertToLightweight()
    {
      return Result( Access.Write, UseThread.Any, () =>
      {
        ToggleCutoutPatternCommand command = new ToggleCutoutPatternCommand( InteractionWindow.ActiveWindow, Subject );
        UserInterface.Session.Current.ExecuteCommand( command );
        // After the toggle the pattern is looked up again through its first template face; the
        // result is null if the converted pattern is not found.
        return LightweightFacePattern.GetPattern( this.Faces.First() );
      } );
    }

    #region IDeletable Members

    /// <summary>
    /// Deletes the face pattern. Result is undefined if the part is redefined by another operation.
    /// </summary>
    public override void Delete()
    {

      // Runs on the main thread, and deletes the subject through DeleteHelper rather than removing
      // it directly.
      Execute( Access.Write, UseThread.Main, new Task( () =>
        Commands.DeleteHelper.DeleteObjects( OblaLio.Collections.Walk.Over<IEvaluation>( Subject ) ) ) );
    }

    /// <summary>
    /// Returns <c>true</c> if the <see cref="HeavyweightFacePattern"/> has been deleted.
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
