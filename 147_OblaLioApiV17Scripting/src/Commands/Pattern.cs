using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using OblaLio.Api.V17;
using OblaLio.Api.V17.Scripting;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Api.V17.Scripting.Commands.CommandData;

using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;

using Plane = OblaLio.Geometry.Plane;
using PatternDimensionType = OblaLio.Commands.PatternDimensionType;

namespace OblaLio.Api.V17.Scripting.Commands
{
  /// <summary>
  /// Each initializer listed here can record a script call for this class, and the id on each
  /// method below picks which call is generated.
  /// </summary>
  [ScriptGeneratorType(typeof(PatternCommandInitializer))]
  [ScriptGeneratorType(typeof(ModifyPatternCommandInitializer))]
  [ScriptGeneratorType(typeof(RemovePatternCommandInitializer))]
  [ScriptGeneratorType(typeof(UpdateFillPatternCommandInitializer))]
  [ScriptGeneratorType(typeof(RemovePatternMemberCommandInitializer))]
  public class Pattern
  {
    /// <summary>
    /// No instances are made; every command is a static method.
    /// </summary>
    private Pattern()
    {

    }

    #region Pattern
    /// <summary>
    /// Pattern a body/face/component along one or two linear directions.
    /// </summary>
    /// <param name="selection">The members of the pattern base.</param>
    /// <param name="info">The command infomation for the creation</param>
    /// <returns>A <see cref="PatternResult"/> object matching the user selection and settings.</returns>
    [ScriptGeneratorMethodId(0)]
    public static PatternResult CreateLinear(ISelection selection, LinearPatternData data, ICommandInfo info = null)
    {
      // With no caller-supplied info, a temporary record from the script object manager is used,
      // so every method can rely on info being non-null.
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

      // The script data's dimension enum is a separate type, so it is mapped explicitly; any value
      // other than Two becomes One.
      PatternDimensionType dimension = PatternDimensionType.One;
      if (data.PatternDimension == CommandData.PatternDimensionType.Two)
        dimension = PatternDimensionType.Two;

      List<ISelection> iSels = new List<ISelection>();
      iSels.Add(data.LinearDirection);

      Point3D? geoPt;
      // Only the first evaluation of the direction selection is used. A null result means the
      // object gives no direction, and nothing is built.
      Direction? linearDir = OblaLio.Commands.TransformHelper.GetDirectionFromObject(CollectionHelper.GetFirstMember<IEvaluation>(data.LinearDirection.GetEvaluations()), out geoPt);
      if (!linearDir.HasValue)
        throw new ArgumentException("Illegal object for linear direction");

      PatternCommandInitializer create = null;
      // One-dimensional patterns never set CountY or PitchY, so any Y values in the data are
      // ignored.
      if (dimension == PatternDimensionType.One)
      {
        create = new PatternCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext);
        create.PatternType = PatternType.Linear;
        create.PatternDimension = PatternDimensionType.One;
        create.Target = selection.GetEvaluations();
        create.LinearDirectionEval = data.LinearDirection.GetEvaluations().GetFirstMember();
        create.CountX = data.CountX;
        create.PitchX = data.PitchX;
      }
      else //(dimension==PatternDimensionType.Two)
      {
        create = new PatternCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext);
        create.PatternType = PatternType.Linear;
        create.PatternDimension = PatternDimensionType.Two;
        create.Target = selection.GetEvaluations();
        create.LinearDirectionEval = data.LinearDirection.GetEvaluations().GetFirstMember();
        create.CountX = data.CountX;
        create.CountY = data.CountY;
        create.PitchX = data.PitchX;
        create.PitchY = data.PitchY;
      }
      // The initializer runs the command itself here, whereas the other creators pass its command
      // to the session.
      PatternResult result = new PatternResult(create.Execute(), info);
      return result;
    }
    #endregion
    #region Modify Pattern
    /// <summary>
    /// Returns the first selected pattern; failing that, the pattern of the first member found
    /// among selected members or faces. Returns null when neither is found, and with several
    /// patterns selected only the first is used.
    /// </summary>
    static IPatternBase GetPatternBase(ICollection<IEvaluation> evals)
    {
      IPatternBase p = null;
      ICollection<IPatternBase> pbs = PatternCommandHelper.GetSelectedPatterns(evals);
      if (pbs != null && pbs.Count > 0)
      {
        p = pbs.First();
      }
      else
      {
        // A set keeps a member found both directly and through its faces from being counted twice.
        Set<IPatternMemberBase> pms = new Set<IPatternMemberBase>();
        pms.AddRange(PatternCommandHelper.GetSelectedPatternMembers(evals));
        pms.AddRange(PatternBaseHelper.GetSelectedPatternMembersFromFaces(evals));
        IPatternMemberBase firstMember = pms.FirstOrDefault();
        p = firstMember == null ? null : firstMember.Pattern;
      }
      return p;
    }
    /// <summary>
    /// Modify a linear pattern.
    /// </summary>
    /// <param name="selection">Selection of the linear pattern or one of its member occurrences.</param>
    /// <param name="info">The script object record.</param>
    /// <returns>A <see cref="PatternResult"/> object matching the user selection and settings.</returns>
    [ScriptGeneratorMethodId(3)]
    public static PatternResult ModifyLinear(ISelection selection, LinearPatternModificationData data, ICommandInfo info = null)
    {
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

      IPatternBase pb = GetPatternBase(selection.GetEvaluations());
      if (pb == null)
        throw new ArgumentException("Illegal object for pattern base");

      LinearPatternGenerator gen = PatternBaseHelper.GetGenerator<LinearPatternGenerator>(pb);
      PatternGenerator2D pg = null;
      // A zero in the modification data means "keep the current value", so zero can never be set
      // as a count or pitch.
      int countX = data.CountX == 0 ? gen.CountX : data.CountX;
      int ycount = data.CountY == 0 ? gen.CountY : data.CountY;

      // A new pitch keeps the existing step direction and replaces only its length, e.g. pitch 5
      // along a unit X step gives vector (5,0,0).
      Vector pitchX = data.PitchX != 0 ? data.PitchX * gen.StepX.Direction : gen.StepX;
      Vector pitchY = data.PitchY == 0 ? gen.StepY : data.PitchY * gen.StepY.Direction;

      pg = new LinearPatternGenerator(pitchX, countX, pitchY, ycount, null);

      // The tracker is created before the command runs so that it can report which evaluations the
      // command added, deleted or modified.
      ScriptObjectTracker<IEvaluation> tracker = new ScriptObjectTracker<IEvaluation>(null);
      // A fresh generator and an identity matrix replace the pattern's generator, and the data's
      // seed indices select the old and new seed member.
      ICommand command = new ModifyPatternCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, pb, data.OldSeedIndex, data.NewSeedIndex, Matrix.Identity, pg, PatternCommandSelection.FromSelection);
      bool result = OblaLio.UserInterface.Session.Current.ExecuteCommand(command);

      ICollection<IEvaluation> Added = new List<IEvaluation>();
      ICollection<IEvaluation> Deleted = new List<IEvaluation>();
      ICollection<IEvaluation> Modified = new List<IEvaluation>();
      // The changes found by the tracker are copied into info, so the script record reflects what
      // this modification did.
      tracker.GetChanges(Added, Deleted, Modified, false);
      info.Update(Added, Deleted, Modified, null);

      return new PatternResult(result, info);
    }
    #endregion
    #region Pattern Circular Command Implementation
    /// <summary>
    /// Pattern a face/body/component along a circular axis.
    /// </summary>
    /// <param name="selection">The member for the pattern base.</param>
    /// <param name="info">The command infomation for the creation</param>
    /// <returns>A <see cref="PatternResult"/> object matching the user selection and settings.</returns>
    [ScriptGeneratorMethodId(1)]
    public static PatternResult CreateCircular(ISelection selection, CircularPatternData data, ICommandInfo info = null)
    {
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

      PatternDimensionType dimension = PatternDimensionType.One;
      if (data.PatternDimension == CommandData.PatternDimensionType.Two)
        dimension = PatternDimensionType.Two;

      // The axis comes from the first evaluation only, and it must resolve to a line; otherwise
      // nothing is built.
      IEvaluation member = data.CircularAxis.GetEvaluations().GetFirstMember();
      ILine line = LineFactory.CreateLineFromObjects(CollectionHelper.Create(member));
      if (line == null) throw new ArgumentException("Illegal object for circular axis");

      PatternCommandInitializer create = null;
      if (dimension == PatternDimensionType.One)
      {
        create = new PatternCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext);
        create.PatternType = PatternType.Circular;
        create.PatternDimension = PatternDimensionType.One;
        create.Target = selection.GetEvaluations();
        create.CircularAxisEval = data.CircularAxis.GetEvaluations().GetFirstMember();
        create.CircularCount = data.CircularCount;
        create.CircularAngle = data.CircularAngle;
      }
      else //(dimension==PatternDimensionType.Two)
      {
        create = new PatternCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext);
        create.PatternType = PatternType.Circular;
        create.PatternDimension = PatternDimensionType.Two;
        create.Target = selection.GetEvaluations();
        create.CircularAxisEval = data.CircularAxis.GetEvaluations().GetFirstMember();
        create.CircularAngle = data.CircularAngle;
        create.CircularCount = data.CircularCount;
        // The radial direction is given only in the two-dimensional case, together with the linear
        // count and pitch.
        create.RadialDirection = data.RadialDirection.RemoveWrapper();
        create.LinearCount = data.LinearCount;
        create.LinearPitch = data.LinearPitch;
      }

      PatternResult result = new PatternResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(create.GetCommand()), info);
      return result;
    }
    /// <summary>
    /// Modify a circular pattern.
    /// </summary>
    /// <param name="selection">Selection of the circular pattern or one of its member occurrences.</param>
    /// <param name="info">The script object record.</param>
    /// <returns>A <see cref="PatternResult"/> object matching the user selection and settings.</returns>
    [ScriptGeneratorMethodId(4)]
    public static PatternResult ModifyCircular(ISelection selection, CircularPatternModificationData data, ICommandInfo info = null)
    {
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

      IPatternBase pb = GetPatternBase(selection.GetEvaluations());
      if (pb == null)
        throw new ArgumentException("Illegal object for pattern base");

      CircularPatternGenerator gen = PatternBaseHelper.GetGenerator<CircularPatternGenerator>(pb);

      ModifyPatternCommandInitializer create = null;
      create = new ModifyPatternCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext);
      create.PatternType = PatternType.CircularModify;
      create.PatternBase = pb;
      create.CircularAxisLine = gen.Axis;
      // Zero keeps the existing value, as in ModifyLinear.
      create.CircularCount = data.CircularCount == 0 ? gen.CircularCount : data.CircularCount;
      create.StepAngle = data.StepAngle == 0 ? gen.StepAngle : data.StepAngle;

      // The dimension follows the existing pattern rather than the data: a generator with no Y
      // count stays one-dimensional, and the linear fields are then ignored.
      if (gen.CountY == 0)
      {
        create.PatternDimension = PatternDimensionType.One;
      }
      else
      {
        create.PatternDimension = PatternDimensionType.Two;
        create.LinearCount = data.LinearCount == 0 ? gen.LinearCount : data.LinearCount;
        // The stored linear step is a vector: its length is the default step and its direction is
        // kept as the radial direction.
        create.StepLinear = data.StepLinear == 0 ? gen.StepLinear.Magnitude : data.StepLinear;
        create.RadialDirection = gen.StepLinear.Direction;
      }

      ICommand command = create.GetCommand();
      PatternResult result = new PatternResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(command), info);

      return result;
    }
    #endregion
    #region Fill Pattern Command Implementation
    /// <summary>
    /// Pattern a face/body/component along a fill direction.
    /// </summary>
    /// <param name="selection">The members for the pattern base.</param>
    /// <param name="info">The command infomation for the creation</param>
    /// <returns>A <see cref="PatternResult"/> object matching the user selection and settings.</returns>
    [ScriptGeneratorMethodId(2)]
    public static PatternResult CreateFill(ISelection selection, FillPatternData data, ICommandInfo info = null)
    {
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

      List<ISelection> iSels = new List<ISelection>();
      iSels.Add(data.LinearDirection);

      //this is to make sure the member is linear
      Point3D? geoPt;
      // This call only validates the direction; the initializer is given the evaluation itself.
      Direction? linearDir = OblaLio.Commands.TransformHelper.GetDirectionFromObject(CollectionHelper.GetFirstMember<IEvaluation>(data.LinearDirection.GetEvaluations()), out geoPt);
      if (!linearDir.HasValue)
        throw new ArgumentException("Illegal object for fill direction");
      // Margin and both spacings must be at least the fit tolerance, so zero or negative values
      // are rejected before anything is built.
      if (data.Margin < Accuracy.FitTolerance)
        throw new ArgumentException("Illegal margin value for fill");
      if (data.XSpacing < Accuracy.FitTolerance)
        throw new ArgumentException("Illegal x spacing value for fill");
      if (data.YSpacing < Accuracy.FitTolerance)
        throw new ArgumentException("Illegal y spacing value for fill");

      PatternCommandInitializer create = null;
      create = new PatternCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext);
      create.PatternType = PatternType.Filled;
      create.FillPatternType = data.FillPatternType.GetInternal();
      create.Target = selection.GetEvaluations();
      create.LinearDirectionEval = data.LinearDirection.GetEvaluations().GetFirstMember();
      create.XSpacing = data.XSpacing;
      create.YSpacing = data.YSpacing;
      create.Margin = data.Margin;
      create.RowXOffset = data.RowXOffset;
      create.RowYOffset = data.RowYOffset;
      create.ColumnXOffset = data.ColumnXOffset;
      create.ColumnYOffset = data.ColumnYOffset;

      PatternResult result = new PatternResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(create.GetCommand()), info);

      return result;
    }
    #endregion
    #region Remove Pattern Command Implementation
    /// <summary>
    /// This is the simplest for using OblaLio's command object to do scripting.
    /// It create RemovePatternCommandInitializer as the command object, 
    /// assigns the target collection, 
    /// then executes the command.
    /// </summary>
    /// <param name="selection">The patterns to remove.</param>
    /// <param name="info">The command infomation for the creation</param>
    /// <returns>A <see cref="PatternResult"/> object matching the user selection and settings.</returns>
    [ScriptGeneratorMethodId(8)]
    public static PatternResult RemovePatterns(ISelection selection, ICommandInfo info = null)
    {
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

      RemovePatternCommandInitializer create = new RemovePatternCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, info);

      if (create == null)
        throw new ArgumentException("Illegal object for remove patterns");

      // Each Command object defines what object it targets to take action on.
      // This will be different for every Command but is a needed step even when 
      // it does not need to be a user selection.  Scripting has to be the
      // complete equivalent to the user's selection to simplify the user's data
      // entry.
      create.Target = selection.GetEvaluations();

      //Proceed command execution to allow the transaction to complete successfully
      PatternResult result = new PatternResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(create.GetCommand()), info);
      // The result wraps whether the session executed the command, together with info.
      return result;
    }
    #endregion
    #region Update Fill Pattern
    /// <summary>
    /// Update a fill pattern. Empty cells in the matrix are filled and any unused cells are deleted.
    /// </summary>
    /// <param name="selection">Selection of the fill pattern or one of its member occurrences.</param>
    /// <param name="info">The command infomation for the creation</param>
    /// <returns>A <see cref="PatternResult"/> object matching the user selection and settings.</returns>
    [ScriptGeneratorMethodId(6)]
    public static PatternResult UpdateFillPattern(ISelection selection, ICommandInfo info = null)
    {
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

      UpdateFillPatternCommandInitializer create = new UpdateFillPatternCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, info);

      if (create == null) throw new ArgumentException("Illegal object for update fill pattern");
      // Occurrences are replaced by their masters, so selecting an instance affects the underlying
      // pattern.
      create.Target = selection.GetEvaluations().Select(e => (e is IOccurrence) ? ((IOccurrence)e).Master : e).ToList();

      PatternResult result = new PatternResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(create.GetCommand()), info);
      return result;
    }
    #endregion
    #region Remove Pattern Command Implementation
    /// <summary>
    /// Remove a member from a pattern.
    /// </summary>
    /// <param name="selection">The members to remove.</param>
    /// <param name="info">The command infomation for the creation</param>
    /// <returns>A <see cref="PatternResult"/> object matching the user selection and settings.</returns>
    [ScriptGeneratorMethodId(7)]
    public static PatternResult RemovePatternMember(ISelection selection, ICommandInfo info = null)
    {
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

      RemovePatternMemberCommandInitializer create = new RemovePatternMemberCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, info);

      if (create == null) throw new ArgumentException("Illegal object for update fill pattern");
      // Members chosen through occurrences are likewise resolved to their masters before removal.
      create.Target = selection.GetEvaluations().Select(e => (e is IOccurrence) ? ((IOccurrence)e).Master : e).ToList();

      PatternResult result = new PatternResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(create.GetCommand()), info);
      return result;
    }
    #endregion
  }
}
