/*
 * Describes hole placements on design faces and runs the standard-hole command for them from a
 * script. Each HoleLocation holds a face, a point and an optional direction and override point.
 * Execute unwraps these into core geometry, groups the locations by nominal face, checks the
 * optional secondary face, and runs the core command in the active window. The result passes a
 * literal true as its success value once the command returns.
 */
#pragma warning disable 1591
namespace OblaLio.Api.V17.Scripting.Commands
{
  using System.Collections.Generic;
  using System.Linq;

  public class HoleLocation
  {
    public HoleLocation(Selection.ISelection selection, OblaLio.Api.V17.Geometry.Point location, OblaLio.Api.V17.Geometry.Direction? direction = null, OblaLio.Api.V17.Geometry.Point? overridePoint = null)
    {
      // Requires exactly one selected item, and that item must be a design face. Zero or several
      // items throw before any property is set.
      if (selection.Items.Count != 1 || !(selection.Items.First() is IDesignFace))
        throw new System.ArgumentException("Invalid selection: expecting a single face.");

      Face = selection.Items.First() as IDesignFace;
      Location = location;
      OverridePoint = overridePoint;
      Direction = direction;
    }

    /// <summary>
    /// Unlike the selection overloads, the face overloads do no validation, so any face value,
    /// including null, is stored as given.
    /// </summary>
    public HoleLocation(IDesignFace face, OblaLio.Api.V17.Geometry.Point location, OblaLio.Api.V17.Geometry.Direction? direction = null, OblaLio.Api.V17.Geometry.Point? overridePoint = null)
    {
      Face = face;
      Location = location;
      OverridePoint = overridePoint;
      Direction = direction;
    }

    public HoleLocation(Selection.ISelection selection, double uParam, double vParam, OblaLio.Api.V17.Geometry.Direction? direction = null, OblaLio.Api.V17.Geometry.Point? overridePoint = null)
    {
      if (selection.Items.Count != 1 || !(selection.Items.First() is IDesignFace))
        throw new System.ArgumentException("Invalid selection: expecting a single face.");

      Face = selection.Items.First() as IDesignFace;
      // The point is computed by evaluating the face at (uParam, vParam), so the caller supplies
      // surface parameters instead of a point.
      Location = Extensions.DesignFaceExtensions.Evaluate(Face, uParam, vParam).Point;
      OverridePoint = overridePoint;
      Direction = direction;
    }

    public HoleLocation(IDesignFace face, double uParam, double vParam, OblaLio.Api.V17.Geometry.Direction? direction = null, OblaLio.Api.V17.Geometry.Point? overridePoint = null)
    {
      Face = face;
      Location = Extensions.DesignFaceExtensions.Evaluate(Face, uParam, vParam).Point;
      OverridePoint = overridePoint;
      Direction = direction;
    }

    public IDesignFace Face { get; set; }
    public OblaLio.Api.V17.Geometry.Point Location { get; set; }
    public OblaLio.Api.V17.Geometry.Point? OverridePoint { get; set; }
    public OblaLio.Api.V17.Geometry.Direction? Direction { get; set; }
  }

  [OblaLio.Commands.ScriptGeneratorTypeAttribute(typeof(OblaLio.Commands.CreateStandardHolesCommandInitializer))]
  public class CreateStandardHoles
  {
    private CreateStandardHoles() { }

    public static CommandResults.CreateStandardHolesResult Execute(IList<HoleLocation> nomFaceToLocations, Selection.ISelection secondarySelection = null, CommandOptions.CreateStandardHolesOptions options = null, OblaLio.Commands.Script.ICommandInfo info = null)
    {
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
      var holeCreationInfo = options.GetHoleCreationInfo();
      // A multi-value dictionary is used, so several holes on the same nominal face are collected
      // under one key instead of replacing each other.
      var faceLocations = new OblaLio.Collections.MultiValueDictionary<OblaLio.INominalFace, OblaLio.Commands.CreateStandardHolesCommand.HoleLocation>();

      foreach (var holeLocation in nomFaceToLocations)
      {
        // Each wrapper is stripped to its core object. An optional override point or direction
        // that is not set is passed on as null.
        var evaluation = WrapperHelper.RemoveWrapper((IDocObject)holeLocation.Face);
        var location = WrapperHelper.RemoveWrapper(holeLocation.Location);
        OblaLio.Geometry.Point3D? overridePoint = holeLocation.OverridePoint.HasValue
          ? WrapperHelper.RemoveWrapper(holeLocation.OverridePoint.Value)
          : (OblaLio.Geometry.Point3D?)null;
        OblaLio.Geometry.Direction? direction = holeLocation.Direction.HasValue
          ? WrapperHelper.RemoveWrapper(holeLocation.Direction.Value)
          : (OblaLio.Geometry.Direction?)null;

        // A face whose underlying object is not a nominal face is rejected inside the loop. So if
        // any location is invalid, no command runs.
        var nomFace = evaluation as OblaLio.INominalFace;
        if (nomFace == null)
          throw new System.ArgumentException("CreateStandardHoles expects IDesignFaces in HoleLocations to be INominalFaces", "nomFaceToLocations");

        faceLocations.Add(nomFace, new OblaLio.Commands.CreateStandardHolesCommand.HoleLocation(location, overridePoint, direction));
      }

      if (secondarySelection != null)
      {
        // A supplied secondary selection must resolve to exactly one nominal face.
        // TryGetEvaluations is called again for the count, the type check and the final lookup.
        if (Selection.SelectionMethods.TryGetEvaluations(secondarySelection).Count != 1 || !(Selection.SelectionMethods.TryGetEvaluations(secondarySelection).First() is OblaLio.INominalFace))
          throw new System.ArgumentException("CreateStandardHoles expects secondarySelection to be null, or a SINGLE INominalFace.", "secondarySelection");
      }

      // With no secondary selection, the secondary face is null, and that null goes to the command
      // unchanged.
      var secondaryFace = (OblaLio.INominalFace)(secondarySelection != null ? Selection.SelectionMethods.TryGetEvaluations(secondarySelection).FirstOrDefault() : null);

      new OblaLio.Commands.CreateStandardHolesCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, faceLocations, secondaryFace, holeCreationInfo, info).Execute();
      return new CommandResults.CreateStandardHolesResult(true, info);
    }
  }
}
#pragma warning restore 1591
