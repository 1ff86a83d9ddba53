using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.Geometry;

namespace OblaLio.Api.V16.Scripting.Commands
{
  /// <summary>
  /// A class used for creating a Midsurface.
  /// </summary>
  public class Midsurface
  {
    /// <summary>
    /// Gets the collection of <see cref="MidsurfaceOffsetFaces"/> that will go through the conversion.
    /// </summary>
    /// <value>The face pairs.</value>
    public ICollection<MidsurfaceOffsetFaces> FacePairs { get; private set; }

    /// <summary>
    /// Gets the <see cref="MidsurfaceOptions"/>.
    /// </summary>
    /// <value>The options.</value>
    public MidsurfaceOptions Options { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="Midsurface"/> class.
    /// </summary>
    /// <param name="options">The <see cref="MidsurfaceOptions"/> used to customize the conversion.</param>
    public Midsurface(MidsurfaceOptions options = null)
    {
      // Options are never null after construction, so Execute can read them without checks.
      Options = options ?? new MidsurfaceOptions();
      // A set, so a pair found again by a later search is stored only once, provided the pair type
      // compares by value.
      FacePairs = new HashSet<MidsurfaceOffsetFaces>();
    }

    /// <summary>
    /// Adds the matching <see cref="MidsurfaceOffsetFaces"/> from the given selection to the conversion.
    /// </summary>
    /// <param name="selection">The <see cref="ISelection"/> used to find <see cref="MidsurfaceOffsetFaces"/>.</param>
    /// <param name="thicknessTolerance">The maximum distance allowed between offset faces.</param>
    public void AddMatchingFacePairs(ISelection selection, double thicknessTolerance = 1e-05)
    {
      var pair = MidsurfaceOffsetFaces.Create(selection);
      AddMatchingFacePairs(pair, thicknessTolerance);
    }

    /// <summary>
    /// Adds the matching <see cref="MidsurfaceOffsetFaces"/> to the conversion.
    /// </summary>
    /// <param name="pair">The <see cref="MidsurfaceOffsetFaces"/> used to find matches.</param>
    /// <param name="thicknessTolerance">The max distance allowed between offset faces.</param>
    public void AddMatchingFacePairs(MidsurfaceOffsetFaces pair, double thicknessTolerance = 1e-05)
    {
      AddMatchingFacePairs(pair.Face1, pair.Face2, thicknessTolerance);
    }

    /// <summary>
    /// Adds the matching <see cref="MidsurfaceOffsetFaces"/> to the conversion.
    /// </summary>
    /// <param name="face1"><see cref="IDesignFace"/> used to find matches.</param>
    /// <param name="face2"><see cref="IDesignFace"/> used to find matches.</param>
    /// <param name="thicknessTolerance">The max distance allowed between offset faces.</param>
    public void AddMatchingFacePairs(IDesignFace face1, IDesignFace face2, double thicknessTolerance = 1e-05)
    {
      if (face1 == null || face2 == null)
        return;

      var firstNomFace = DesignFaceGeneral.Unwrap("face1", face1);
      var secondNomFace = DesignFaceGeneral.Unwrap("face2", face2);

      double offset;
      // Faces whose offset cannot be measured within the tolerance add nothing and raise no error.
      if (CreateMidsurfaceHelper.TryGetOffset(firstNomFace, secondNomFace, thicknessTolerance, out offset) == false)
        return;

      // Starting from the given pair, similar pairs on the same parent body are searched with the
      // same tolerance and offset, so one call can add many pairs.
      foreach (var newPair in CreateMidsurfaceHelper.DiscoverMidsurfaceItems(firstNomFace.Parent,
                                 new SelectionPoint(firstNomFace), new SelectionPoint(secondNomFace), thicknessTolerance, offset)
        .Select(item => MidsurfaceOffsetFaces.Create(item.FirstFace.Wrap(), item.SecondFace.Wrap())))
      {
        FacePairs.Add(newPair);
      }

      return;
    }

    /// <summary>
    /// Removes the matching <see cref="MidsurfaceOffsetFaces"/> to the conversion.
    /// </summary>
    /// <param name="selection">The <see cref="ISelection"/> containing <see cref="MidsurfaceOffsetFaces"/>.
    /// The first <see cref="IDesignFace" /> in the selection will be used to find the related <see cref="MidsurfaceOffsetFaces"/>.</param>
    public void RemoveFacePair(ISelection selection)
    {
      var firstFace = selection.Items.OfType<IDesignFace>().FirstOrDefault();
      RemoveFacePair(firstFace);
    }

    /// <summary>
    /// Removes the matching <see cref="MidsurfaceOffsetFaces"/> to the conversion.
    /// </summary>
    /// <param name="face"> <see cref="IDesignFace"/> used to find the related <see cref="MidsurfaceOffsetFaces"/>.</param>
    public void RemoveFacePair(IDesignFace face)
    {
      if (face == null)
        return;

      // A copy is iterated because the set is changed inside the loop. Only the first pair holding
      // the face is removed, even if the face is in several pairs.
      foreach (var pair in FacePairs.ToList())
      {
        if (pair.Face1 == face || pair.Face2 == face)
        {
          RemoveFacePair(pair);
          break;
        }
      }
    }

    /// <summary>
    /// Removes a <see cref="MidsurfaceOffsetFaces"/> from the conversion.
    /// </summary>
    /// <param name="pair"><see cref="MidsurfaceOffsetFaces"/> to remove from the conversion.</param>
    public void RemoveFacePair(MidsurfaceOffsetFaces pair)
    {
      FacePairs.Remove(pair);
    }

    /// <summary>
    /// Flips the matching <see cref="MidsurfaceOffsetFaces"/> to the conversion.
    /// </summary>
    /// <param name="selection">The <see cref="ISelection"/> containing <see cref="MidsurfaceOffsetFaces"/>.
    /// The first <see cref="IDesignFace" /> in the selection will be used to find the related <see cref="MidsurfaceOffsetFaces"/>.</param>
    public void FlipFacePair(ISelection selection)
    {
      var firstFace = selection.Items.OfType<IDesignFace>().FirstOrDefault();
      FlipFacePair(firstFace);
    }

    /// <summary>
    /// Flips the matching <see cref="MidsurfaceOffsetFaces"/> to the conversion.
    /// </summary>
    /// <param name="face"> <see cref="IDesignFace"/> used to find the related <see cref="MidsurfaceOffsetFaces"/>.</param>
    public void FlipFacePair(IDesignFace face)
    {
      if (face == null)
        return;

      // As with removal, only the first pair holding the face is flipped.
      foreach (var pair in FacePairs.ToList())
      {
        if (pair.Face1 == face || pair.Face2 == face)
        {
          FlipFacePair(pair);
          break;
        }
      }
    }

    /// <summary>
    /// Flips a <see cref="MidsurfaceOffsetFaces"/> from the conversion.
    /// </summary>
    /// <param name="pair"><see cref="MidsurfaceOffsetFaces"/> to flip.</param>
    public void FlipFacePair(MidsurfaceOffsetFaces pair)
    {
      // The pair is flipped in place, so it does not need to be in FacePairs.
      pair.Flip();
    }

    /// <summary>
    /// Adds all face pairs in the given range based on the chosen face.
    /// </summary>
    /// <param name="selection">The seed face that's used in searches to find midsurface pairs.</param>
    /// <param name="min">The minimum thickness between midsurface pairs.</param>
    /// <param name="max">The maximum thickness between midsurface pairs.</param>
    /// <exception cref="System.ArgumentException">Parameter "min" must be smaller than parameter "max.</exception>
    public void AddFacePairsByRange(ISelection selection, double min, double max)
    {
      // A face in the selection is preferred; otherwise the first face of the first selected body
      // becomes the seed. A selection with neither adds nothing.
      var nomFace = selection.GetEvaluations().OfType<INominalFace>().FirstOrDefault();
      if (nomFace == null)
      {
        var body = selection.GetEvaluations().OfType<INominalBody>().FirstOrDefault();
        if (body == null)
          return;
        nomFace = body.Faces.FirstOrDefault();
        if (nomFace == null)
          return;
      } 
      var face = nomFace.Wrap();
      AddFacePairsByRange(face, min, max);
    }

    /// <summary>
    /// Adds all face pairs in the given range based on the chosen face.
    /// </summary>
    /// <param name="face">The seed face that's used in searches to find midsurface pairs.</param>
    /// <param name="min">The minimum thickness between midsurface pairs.</param>
    /// <param name="max">The maximum thickness between midsurface pairs.</param>
    /// <exception cref="System.ArgumentException">Parameter "min" must be smaller than parameter "max.</exception>
    public void AddFacePairsByRange(IDesignFace face, double min, double max)
    {
      // The range is checked before the null face check, so a bad range throws even when no face
      // is given. Equal min and max are allowed.
      if (min > max)
        throw new ArgumentException("Parameter \"min\" must be smaller than parameter \"max\".");
      if (face == null)
        return;

      var nomFace = DesignFaceGeneral.Unwrap("face1", face);

      var newPairs = CreateMidsurfaceHelper
        .DiscoverMidsurfaceItemsByRange(nomFace.Parent, nomFace, min, max).Select(item => MidsurfaceOffsetFaces.Create(item.FirstFace.Wrap(), item.SecondFace.Wrap()));

      foreach (var newPair in newPairs)
      {
        FacePairs.Add(newPair);
      }

      return;
    }

    /// <summary>
    /// Executes the convert to midsurface functionality.
    /// </summary>
    /// <param name="commandInfo">Command parameters.</param>
    /// <returns>The result of the command execution.</returns>
    public MidsurfaceResult Execute(ICommandInfo commandInfo = null)
    {
      // With no pairs the command is not run and the result is false.
      if (FacePairs.Count == 0)
        return new MidsurfaceResult(false, null);

      var bodyItems = FacePairs
        .Select(face =>
        {
          // The offset is measured again for each pair at fit tolerance. When that measurement
          // fails, fit tolerance itself is used as the offset, so the pair is still converted.
          var offset = Accuracy.FitTolerance;
          INominalFace firstNomFace = DesignFaceGeneral.Unwrap("face1", face.Face1);
          INominalFace secondNomFace = DesignFaceGeneral.Unwrap("face2", face.Face2);
          if ((CreateMidsurfaceHelper.TryGetOffset(firstNomFace, secondNomFace, offset, out offset) == false))
              offset = Accuracy.FitTolerance;
          return new MidsurfaceFaceItem(MidsurfaceFaceItem.PairType.Offset, firstNomFace, secondNomFace,
          new OffsetSearchResult(offset));
        })
        .GroupBy(f => f.FirstFace.Parent)
        .Select(g => new MidsurfaceBodyItem(g.Key, g.ToList()));

      var initializer = new CreateMidsurfaceCommandInitializer(InteractionWindow.ActiveWindow,
        Options.AllowNonManifold,
        Options.ExtendSurfaces,
        Options.TrimSurfaces,
        (int)Options.CreationLocation == 0 ? CreateMidsurfaceCommand.CreationLocation.ReplaceOriginal : CreateMidsurfaceCommand.CreationLocation.WithinGroup,
        false,
        bodyItems.ToList(),
        Options.Group,
        null, 0, false, 0, 0, MidSurfaceOffsetType.Mixed, commandInfo);
      initializer.Execute();

      if (initializer.CreatedNomBodies.Any())
        return new MidsurfaceResult(true, initializer.CreatedNomBodies.Wrap());

      return new MidsurfaceResult(false, null);
    }

    /// <summary>
    /// Converts selected bodies into midsurface bodies.
    /// </summary>
    /// <param name="bodies">The <see cref="IDesignBody"/> bodies to midsurface.</param>
    /// <param name="thickness">The thickness of the bodies.</param>
    /// <returns>The result of the conversion.</returns>
    public static MidsurfaceResult Convert(ISelection bodies, double thickness)
    {

      ICollection<IEvaluation> evaluations = bodies.GetEvaluations();

      var command = new ConvertMidsurfaceBodiesCommandInitializer(InteractionWindow.ActiveWindow,
        evaluations, thickness, false, null);
      // The success flag comes from the command itself, not from whether any bodies were added.
      return new MidsurfaceResult(command.Execute(), command.AddedBodies.Wrap());
    }
  }
}
