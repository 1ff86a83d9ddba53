using System.Linq;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
  /// <summary>
  /// The Volume Extract Command
  /// </summary>
  public class VolumeExtract
  {
    /// <summary>
    /// Executes the command
    /// </summary>
    /// <param name="selectObject">The primary selection of the command</param>
    /// <param name="secondarySelection">The secondary selection</param>
    /// <param name="options">Options that are used to configure the command</param>
    /// <param name="commandInfo">Information about how the command should be run</param>
    /// <returns>A result if the command was successful and volume bodies if it was a success</returns>
    public static VolumeExtractResult Create(ISelection selectObject, ISelection secondarySelection, VolumeExtractOptions options, ICommandInfo commandInfo = null )
    {
      // Null options mean defaults, the same as calling the overload without options.
      if (options == null)
        options = new VolumeExtractOptions();

      Point3D? seedPoint = null;
      if(options.SeedPoint != null)
      {
        // The seed point is optional; when it is null, the initializer is given no seed.
        seedPoint = Geometry.Point.Unwrap("point", options.SeedPoint.Point);
      }

      // Both selections are passed as selection points built from their evaluations. The bounding
      // volume output is not used here.
      var initializer = CreateVolumeExtractBodyCommand.CreateInitializer(InteractionWindow.ActiveWindow,
        selectObject.GetEvaluations().Select(e => new SelectionPoint(e)).ToList(),
        secondarySelection.GetEvaluations().Select(e => new SelectionPoint(e)).ToList(),
        options.MergeCreatedVolume, options.ImprintCappingEdges, false, false, true, out var boundingVolume, seedPoint, commandInfo);
      
      initializer.Execute();
      // Success means at least one volume body was produced; otherwise the bodies are null.
      if(initializer.ResultVolumeBodies.Count > 0)
      {
        return new VolumeExtractResult(true, initializer.ResultVolumeBodies.Cast<INominalBody>().ToList().Wrap());
      }
      return new VolumeExtractResult(false, null);
    }

    /// <summary>
    /// Executes the command with default options
    /// </summary>
    /// <param name="selectObject">The primary selection</param>
    /// <param name="secondarySelection">The secondary selection</param>
    /// <param name="commandInfo">Information about how the command should be run</param>
    /// <returns>A result if the command was successful and volume bodies if it was a success</returns>
    public static VolumeExtractResult Create(ISelection selectObject, ISelection secondarySelection, ICommandInfo commandInfo = null)
    {
      VolumeExtractOptions options = new VolumeExtractOptions();
      return Create(selectObject, secondarySelection, options, commandInfo);
    }
  }
}
