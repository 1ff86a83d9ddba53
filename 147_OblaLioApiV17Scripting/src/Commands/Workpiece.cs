/*
 * Builds a box, cylinder or sphere workpiece around selected bodies and faces and creates it
 * through a command. The constructor unwraps the selection and computes a workpiece once on the
 * main thread to read back its cushion. It stores that cushion converted to a scripting type.
 * Execute recomputes the workpiece on the main thread from the stored cushion and passes it, with
 * the bodies and faces, to the core create command. The static Create overloads construct and
 * execute in one call.
 */
#pragma warning disable 1591
namespace OblaLio.Api.V17.Scripting.Commands
{
    using Api = global::OblaLio.Api;
  using Commands;
  using OblaLio.Commands.Script;
  using CreateWorkpieceCommandInitializer = OblaLio.Commands.CreateWorkpieceCommandInitializer;
  using IWorkpiece = OblaLio.Commands.IWorkpiece;
  using Collections;
  using System.Collections.Generic;
  using System.Linq;
  using UserInterface;

  public class Workpiece
  {
    /// <summary>
    /// These fields are filled once by the constructor and read by Execute, so each run of an
    /// instance uses the same bodies, faces and options.
    /// </summary>
    private ICollection<OblaLio.INominalBody> _nomBodies;
    private ICollection<OblaLio.INominalFace> _nomFaces;
    private CommandOptions.WorkpieceOptions _options;
    public OblaLio.IWorkpieceCushion WorkpieceCushion { get; set; }

    public Workpiece(Selection.ISelection selection, CommandOptions.WorkpieceOptions options = null)
    {
      if (options == null)
      {
        options = new CommandOptions.WorkpieceOptions();
      }
      _options = options;
      _nomBodies = selection.Items.OfType<IDesignBody>().ToList().Unwrap("bodies");
      _nomFaces = selection.Items.OfType<IDesignFace>().ToList().Unwrap("faces");
      if (_nomBodies.Count == 0 && _nomFaces.Count == 0)
        throw new System.ArgumentException("Invalid selection -- selection must contain at least on body or face.");

      if (options.WorkpieceCushion != null)
      {
        WorkpieceCushion = options.WorkpieceCushion;
      }
      // The workpiece is computed here only to read its cushion. The three Create calls are tried
      // in turn, and the first non-null one becomes WorkpieceCushion, which is public and can be
      // changed before Execute.
      var testCushion = ScriptHelper.ExecuteAllOnMainThread(delegate ()
      {
        return GetWorkpiece(_nomBodies, _nomFaces, options.WorkpieceType, options.CushionProportion, options.WorkpieceCushion, Geometry.Frame.Unwrap("Frame", options.Frame)).Cushion;
      });
      WorkpieceCushion = CommandOptions.BoxWorkpieceCushion.Create(testCushion) ?? CommandOptions.CylinderWorkpieceCushion.Create(testCushion) ??
        CommandOptions.SphereWorkpieceCushion.Create(testCushion);
    }

    /// <summary>
    /// Uses the current WorkpieceCushion property instead of the cushion in the options, so changes
    /// made after construction take effect.
    /// </summary>
    public CommandResults.WorkpieceResult Execute(ICommandInfo info = null)
    {
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
      IWorkpiece workpiece = ScriptHelper.ExecuteAllOnMainThread(delegate ()
      {
        return GetWorkpiece(_nomBodies, _nomFaces, _options.WorkpieceType, _options.CushionProportion, WorkpieceCushion, Geometry.Frame.Unwrap("Frame", _options.Frame));
      });
      return new CommandResults.WorkpieceResult(new CreateWorkpieceCommandInitializer(InteractionWindow.ActiveWindow, _nomBodies.Select(b => new SelectionPoint(b)).ToList(), _nomFaces.Select(f => new SelectionPoint(f)).ToList(), 
        workpiece, _options.CushionProportion, info).Execute(), info);
    }

    public static CommandResults.WorkpieceResult Create(Selection.ISelection selection, CommandOptions.WorkpieceOptions options, ICommandInfo commandInfo = null)
    {
      var workpieceCommand = new
       OblaLio.Api.V17.Scripting.Commands.Workpiece(selection, options);
      return workpieceCommand.Execute(commandInfo);
    }

    public static CommandResults.WorkpieceResult Create(Selection.ISelection selection, ICommandInfo commandInfo = null)
    {
      return Create(selection, new CommandOptions.WorkpieceOptions(), commandInfo);
    }

    /// <summary>
    /// Converts the scripting cushion to a core cushion by testing each of the three scripting
    /// types; a null or unrecognised cushion leaves it null. Returns null when there are no bodies
    /// and no faces, or when the type matches none of the three cases.
    /// </summary>
    private static IWorkpiece GetWorkpiece(ICollection<OblaLio.INominalBody> nomBodies, ICollection<OblaLio.INominalFace> nomFaces, Api.V17.Scripting.Commands.CommandOptions.WorkpieceType workpieceType,
      double cushionProportion, OblaLio.IWorkpieceCushion workpieceCushion, OblaLio.Geometry.IFrame frame = null)
    {
      IWorkpiece workpiece;
      OblaLio.IWorkpieceCushion cushion = null;
      var boxWorkpieceCushion = workpieceCushion as CommandOptions.BoxWorkpieceCushion;
      if (boxWorkpieceCushion != null)
      {
        cushion = boxWorkpieceCushion.GetConvertedCushion();
      }
      var cylWorkpieceCushion = workpieceCushion as CommandOptions.CylinderWorkpieceCushion;
      if (cylWorkpieceCushion != null)
      {
        cushion = cylWorkpieceCushion.GetConvertedCushion();
      }
      var sphereWorkpieceCushion = workpieceCushion as CommandOptions.SphereWorkpieceCushion;
      if (sphereWorkpieceCushion != null)
      {
        cushion = sphereWorkpieceCushion.GetConvertedCushion();
      }

      // A null frame means the world frame. The box uses the frame directly, while the cylinder
      // uses only its origin and Z direction as the base line.
      if (frame == null)
      {
        frame = OblaLio.Geometry.Frame.World;
      }
      if (nomBodies.Count == 0 && nomFaces.Count == 0)
      {
        return null;
      }

      switch (workpieceType)
      {
        case OblaLio.Api.V17.Scripting.Commands.CommandOptions.WorkpieceType.Box:
          workpiece = OblaLio.Commands.BoxWorkpiece.Create(nomBodies, nomFaces, cushion as OblaLio.BoxWorkpieceCushion, cushionProportion, frame);
          break;
        case OblaLio.Api.V17.Scripting.Commands.CommandOptions.WorkpieceType.Cylinder:
          OblaLio.Geometry.ILine baseLine = new OblaLio.Geometry.Line(frame.Origin, frame.DirZ);
          workpiece = OblaLio.Commands.CylinderWorkpiece.Create(nomBodies, nomFaces, cushion as OblaLio.CylinderWorkpieceCushion, cushionProportion, baseLine);
          break;
        // The sphere is built from the bodies only, so selected faces do not affect it.
        case OblaLio.Api.V17.Scripting.Commands.CommandOptions.WorkpieceType.Sphere:
          workpiece = OblaLio.Commands.SphereWorkpiece.Create(nomBodies, cushion as OblaLio.SphereWorkpieceCushion, cushionProportion);
          break;
        default:
          return null;
      }
      return workpiece;
    }
  }
}
#pragma warning restore 1591
