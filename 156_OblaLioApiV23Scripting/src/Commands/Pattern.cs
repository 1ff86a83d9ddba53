using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Scripting.Commands.CommandData;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Pattern feature methods
    /// </summary>
    [ScriptGeneratorType(typeof(PatternCommandInitializer))]
    [ScriptGeneratorType(typeof(ModifyPatternCommandInitializer))]
    [ScriptGeneratorType(typeof(RemovePatternCommandInitializer))]
    [ScriptGeneratorType(typeof(UpdateFillPatternCommandInitializer))]
    [ScriptGeneratorType(typeof(RemovePatternMemberCommandInitializer))]
    public class Pattern
    {
        private Pattern()
        {
        }

        /// <summary>
        /// Replaces every nominal hole in the selection with its faces, so the pattern commands get
        /// faces rather than hole objects. Hole faces come first and all other evaluations follow
        /// in their original order, so the input order is not kept. An empty input gives an empty
        /// list.
        /// </summary>
        static internal ICollection<IEvaluation> GetFacesFromHoles(ICollection<IEvaluation> evals)
        {
            List<IEvaluation> faceEvals = new List<IEvaluation>();
            foreach (IEvaluation eval in evals)
            {
                INominalHole nominalHole = eval as INominalHole;
                if (!(nominalHole is null))
                { 
                    faceEvals.AddRange(nominalHole.Faces.Select(e => e).ToList());
                }
            }
            // Non-hole evaluations are appended after all hole faces. A selection of one hole and
            // one curve gives the hole's faces followed by the curve.
            faceEvals.AddRange(evals.Where(e => !(e is INominalHole)).ToList());
            return faceEvals;
        }

        /// <summary>
        /// Create a linear pattern from the selected object or objects.
        /// </summary>
        /// <param name="selection">A Selection object containing the valid object or objects using SelectionMethods.Create(). The valid object types are:
        /// - CurveBase
        /// - Faces
        /// - GeometricPlanarBase
        /// - ICompositeObject
        /// </param>
        /// <param name="data">A LinearPatternData containing the settings for the Linear Pattern</param>
        /// <param name="info">Optional - the object used to retrieve information about the result. When passed in,
        /// properties are defined directly on the info object. When null, a new CommandInfo object will be
        /// returned with its properties defined. See CommandInfo</param>
        /// <returns>PattenResult object</returns>
        [ScriptGeneratorMethodId(0)]
        [SelectionValidationAttribute2("CreateLinearPattern", "selection", SelectionType.Any, 0, ValidationComparer.IsAssignableFrom, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("data", "ScriptData", null)]
        static public CommandResults.PatternResult CreateLinear(ISelection selection, LinearPatternData data, ICommandInfo info = null)
        {
            ICollection<IEvaluation> evals = GetFacesFromHoles(SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, (nameof(selection))));

            // When the caller supplies no info, a temporary CommandInfo from the scripting session
            // receives the results.
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // The scripting enum is mapped onto the command enum. Any value other than Two gives a
            // one-dimensional pattern.
            OblaLio.Commands.PatternDimensionType patternDimension = OblaLio.Commands.PatternDimensionType.One;
            if (data.PatternDimension == OblaLio.Api.V23.Scripting.Commands.CommandData.PatternDimensionType.Two)
                patternDimension = OblaLio.Commands.PatternDimensionType.Two;

            List<ISelection> selections = new List<ISelection>
            {
                data.LinearDirection
            };

            // The direction is only used to reject selections that give no direction. The
            // initializer is passed the evaluation itself, not the computed direction, and the
            // location is not used.
            Point3D? location;
            Direction? dir = TransformHelper.GetDirectionFromObject(SelectionMethods.GetEvaluations(data.LinearDirection).GetFirstMember(), out location);
            if (dir == null)
                throw new ArgumentException("Illegal object for linear direction");

            PatternCommandInitializer creator = null;
            if (patternDimension == OblaLio.Commands.PatternDimensionType.One)
            {

                creator = new PatternCommandInitializer(InteractionWindow.ActiveWindow.RootContext, null);
                creator.PatternType = PatternType.Linear;
                creator.PatternDimension = OblaLio.Commands.PatternDimensionType.One;
                // Hole selections arrive here already expanded into faces by GetFacesFromHoles.
                creator.Target = evals;
                creator.LinearDirectionEval = SelectionMethods.GetEvaluations(data.LinearDirection).GetFirstMember();
                creator.CountX = data.CountX;
                creator.PitchX = data.PitchX;            
            }
            else
            {
                creator = new PatternCommandInitializer(InteractionWindow.ActiveWindow.RootContext, null);
                creator.PatternType = PatternType.Linear;
                creator.PatternDimension = OblaLio.Commands.PatternDimensionType.Two;
                creator.Target = evals;
                creator.LinearDirectionEval = SelectionMethods.GetEvaluations(data.LinearDirection).GetFirstMember();
                creator.CountX = data.CountX;
                creator.CountY = data.CountY;
                creator.PitchX = data.PitchX;
                creator.PitchY = data.PitchY;
            }
            
            // Execute runs the command directly, while the other creators hand GetCommand() to
            // Session.ExecuteCommand. The result is built from whatever Execute returns.
            var command = creator.Execute();

            return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.PatternResult(command, info);
        }


        /// <summary>
        /// Finds the pattern an edit applies to. A selected pattern wins, and only the first one is
        /// used. Otherwise the owner of the first selected pattern member is taken, whether it was
        /// picked directly or through one of its faces. If nothing selected belongs to a pattern,
        /// null is returned and the callers report it.
        /// </summary>
        static IPatternBase GetPatternBase(ICollection<IEvaluation> evals)
        {
            IPatternBase patternBase = null;
            var selPatterns = PatternCommandHelper.GetSelectedPatterns(evals);
            if (selPatterns is object && selPatterns.Count > 0)
            {
                patternBase = selPatterns.First();
            }
            else
            {
                // A Set is used so that a member reached both directly and through its faces
                // counts once when the two sources are merged.
                var selPatternMembers = new Set<IPatternMemberBase>();
                selPatternMembers.AddRange(PatternCommandHelper.GetSelectedPatternMembers(evals));
                selPatternMembers.AddRange(PatternBaseHelper.GetSelectedPatternMembersFromFaces(evals));
                patternBase = selPatternMembers.FirstOrDefault()?.Pattern;
            }
            return patternBase;
        }

        /// <summary>
        /// Modify a linear pattern from the selected object or objects.
        /// </summary>
        /// <param name="selection">A Selection object containing the valid object or objects using SelectionMethods.Create(). The valid object types are:
        /// - CurveBase
        /// - Faces
        /// - GeometricPlanarBase
        /// - ICompositeObject
        /// </param>
        /// <param name="data">A LinearPatternModificationData containing the settings for the Linear Pattern</param>
        /// <param name="info">Optional - the object used to retrieve information about the result. When passed in,
        /// properties are defined directly on the info object. When null, a new CommandInfo object will be
        /// returned with its properties defined. See CommandInfo</param>
        /// <returns>PattenResult object</returns>
        [ScriptGeneratorMethodId(3)]
        [SelectionValidationAttribute2("ModifyLinearPattern", "selection", SelectionType.Any, 0, ValidationComparer.IsAssignableFrom, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("data", "ScriptData", null)]
        static public CommandResults.PatternResult ModifyLinear(ISelection selection, LinearPatternModificationData data, ICommandInfo info = null)
        {
            // Unlike the create methods, holes are not expanded into faces here, because the
            // selection is only used to find an existing pattern or member.
            ICollection<IEvaluation> evals = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, (nameof(selection)));
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            IPatternBase patternBase = GetPatternBase(evals);
            if (patternBase == null)
                throw new System.ArgumentException("Illegal object for pattern base");
            LinearPatternGenerator linearPattern = PatternBaseHelper.GetGenerator<LinearPatternGenerator>(patternBase);
            PatternGenerator2D newLinearPattern = null;

            // In the modify data, zero means "keep the current value". CountX = 0 keeps the
            // existing count, and CountX = 5 sets five instances. A zero can therefore never be
            // set explicitly through this call.
            int countX;
            if (data.CountX == 0)
                countX = linearPattern.CountX;
            else
                countX = data.CountX;
            int countY;
            if (data.CountY == 0)
                countY = linearPattern.CountY;
            else
                countY = data.CountY;
            // A new pitch keeps the existing step direction and only replaces its length. With a
            // step of (10,0,0) and PitchX = 4, the new step is (4,0,0). A negative pitch reverses
            // the step.
            Vector stepX;
            if (data.PitchX == 0.0)
                stepX = linearPattern.StepX;
            else
                stepX = data.PitchX * linearPattern.StepX.Direction;
            Vector stepY;
            if (data.PitchY == 0.0)
                stepY = linearPattern.StepY;
            else
                stepY = data.PitchY * linearPattern.StepY.Direction;
            // The generator is rebuilt from the resolved values, so any field left at zero carries
            // the old value through unchanged.
            newLinearPattern = new LinearPatternGenerator(stepX, countX, stepY, countY, null);

            // The tracker is created before the command runs so that it captures the objects the
            // modify command creates, deletes or changes. Those changes are then copied into info.
            ScriptObjectTracker<IEvaluation> tracker = new ScriptObjectTracker<IEvaluation>(null);

            // The seed indices are passed through unchanged and the transform is the identity.
            // Only the generator changes the layout.
            ICommand command = new ModifyPatternCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, patternBase, data.OldSeedIndex, data.NewSeedIndex, Matrix.Identity, newLinearPattern, default(PatternCommandSelection));
            var success = OblaLio.UserInterface.Session.Current.ExecuteCommand(command);

            ICollection<IEvaluation> created = new List<IEvaluation>();
            ICollection<IEvaluation> deleted = new List<IEvaluation>();
            ICollection<IEvaluation> modified = new List<IEvaluation>();
            tracker.GetChanges(created, deleted, modified);
            info.Update(created, deleted, modified);

            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.PatternResult(success, info);
        }

        /// <summary>
        /// Create a circular pattern from the selected object or objects.
        /// </summary>
        /// <param name="selection">A Selection object containing the valid object or objects using SelectionMethods.Create(). The valid object types are:
        /// - CurveBase
        /// - Faces
        /// - GeometricPlanarBase
        /// - ICompositeObject
        /// </param>
        /// <param name="data">A CircularPatternData object containing the settings for the Circular Pattern</param>
        /// <param name="info">Optional - the object used to retrieve information about the result. When passed in,
        /// properties are defined directly on the info object. When null, a new CommandInfo object will be
        /// returned with its properties defined. See CommandInfo</param>
        /// <returns>PattenResult object</returns>
        [ScriptGeneratorMethodId(1)]
        [SelectionValidationAttribute2("CreateCircularPattern", "selection", SelectionType.Any, 0, ValidationComparer.IsAssignableFrom, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("data", "ScriptData", null)]
        static public CommandResults.PatternResult CreateCircular(ISelection selection, CircularPatternData data, ICommandInfo info = null)
        {
            ICollection<IEvaluation> evals = GetFacesFromHoles(SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, (nameof(selection))));
            
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            OblaLio.Commands.PatternDimensionType patternDimension = OblaLio.Commands.PatternDimensionType.One;
            if (data.PatternDimension == OblaLio.Api.V23.Scripting.Commands.CommandData.PatternDimensionType.Two)
                patternDimension = OblaLio.Commands.PatternDimensionType.Two;

            var circularAxisEval = SelectionMethods.GetEvaluations(data.CircularAxis).GetFirstMember();
            // An axis object that no line can be built from is rejected before anything else is
            // set up.
            var circularAxisLine = OblaLio.LineFactory.CreateLineFromObjects(CollectionHelper.Create(circularAxisEval));
            if (circularAxisLine == null)
                throw new System.ArgumentException("Illegal object for circular axis");

            PatternCommandInitializer creator = null;
            if (patternDimension == OblaLio.Commands.PatternDimensionType.One)
            {
                creator = new PatternCommandInitializer(InteractionWindow.ActiveWindow.RootContext, null);
                creator.PatternType = PatternType.Circular;
                creator.PatternDimension = OblaLio.Commands.PatternDimensionType.One;
                creator.Target = evals;
                creator.CircularAxisEval = circularAxisEval;
                creator.CircularCount = data.CircularCount;
                creator.CircularAngle = data.CircularAngle;
            }
            else
            {
                creator = new PatternCommandInitializer(InteractionWindow.ActiveWindow.RootContext, null);
                creator.PatternType = PatternType.Circular;
                creator.PatternDimension = OblaLio.Commands.PatternDimensionType.Two;
                creator.Target = evals;
                creator.CircularAxisEval = circularAxisEval;
                creator.CircularAngle = data.CircularAngle;
                creator.CircularCount = data.CircularCount;
                // The radial direction is unwrapped from its scripting wrapper before the command
                // receives it. It is only needed for the two-dimensional form.
                creator.RadialDirection = WrapperHelper.RemoveWrapper(data.RadialDirection);
                creator.LinearCount = data.LinearCount;
                creator.LinearPitch = data.LinearPitch;
            }

            return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.PatternResult(Session.Current.ExecuteCommand(creator.GetCommand()), info);
        }

        /// <summary>
        /// Modify a circular pattern from the selected object or objects.
        /// </summary>
        /// <param name="selection">A Selection object containing the valid object or objects using SelectionMethods.Create(). The valid object types are:
        /// - CurveBase
        /// - Faces
        /// - GeometricPlanarBase
        /// - ICompositeObject
        /// </param>
        /// <param name="data">A CircularPatternModificationData object containing the settings for the Circular Pattern</param>
        /// <param name="info">Optional - the object used to retrieve information about the result. When passed in,
        /// properties are defined directly on the info object. When null, a new CommandInfo object will be
        /// returned with its properties defined. See CommandInfo</param>
        /// <returns>PattenResult object</returns>
        [ScriptGeneratorMethodId(4)]
        [SelectionValidationAttribute2("ModifyCircularPattern", "selection", SelectionType.Any, 0, ValidationComparer.IsAssignableFrom, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("data", "ScriptData", null)]
        static public CommandResults.PatternResult ModifyCircular(ISelection selection, CircularPatternModificationData data, ICommandInfo info = null) 
        {

            ICollection<IEvaluation> evals = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, (nameof(selection)));
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            IPatternBase patternBase = GetPatternBase(evals);
            if (patternBase == null)
                throw new System.ArgumentException("Illegal object for pattern base");
            CircularPatternGenerator circularPattern = PatternBaseHelper.GetGenerator<CircularPatternGenerator>(patternBase);
            ModifyPatternCommandInitializer creator = null;

            creator = new ModifyPatternCommandInitializer(InteractionWindow.ActiveWindow.RootContext);
            creator.PatternType = PatternType.EditCircular;
            creator.PatternBase = patternBase;
            // The axis cannot be changed here and is always the pattern's current axis.
            creator.CircularAxisLine = circularPattern.Axis;
            // As in ModifyLinear, zero keeps the existing value. StepAngle = 0.0 leaves the angle
            // unchanged.
            creator.CircularCount = data.CircularCount == 0 ? circularPattern.CircularCount : data.CircularCount;
            creator.StepAngle = data.StepAngle == 0.0 ? circularPattern.StepAngle : data.StepAngle;
            // A CountY of zero on the existing generator marks a one-dimensional circular pattern,
            // so any linear count or step in data is ignored for it.
            if (circularPattern.CountY == 0)
            {
                creator.PatternDimension = OblaLio.Commands.PatternDimensionType.One;
            }
            else
            {
                creator.PatternDimension = OblaLio.Commands.PatternDimensionType.Two;
                creator.LinearCount = data.LinearCount == 0 ? circularPattern.LinearCount : data.LinearCount;
                // The radial direction always comes from the existing pattern. Only the spacing
                // along it can change, and a StepLinear of 0 keeps the current magnitude.
                creator.StepLinear = data.StepLinear == 0 ? circularPattern.StepLinear.Magnitude : data.StepLinear;
                creator.RadialDirection = circularPattern.StepLinear.Direction;
            }
            var command = creator.GetCommand();

            return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.PatternResult(Session.Current.ExecuteCommand(command), info);
        }

        /// <summary>
        /// Create a fill pattern from the selected object or objects.
        /// </summary>
        /// <param name="selection">A Selection object containing the valid object or objects using SelectionMethods.Create(). The valid object types are:
        /// - CurveBase
        /// - Faces
        /// - GeometricPlanarBase
        /// - ICompositeObject
        /// </param>
        /// <param name="data">A FillPatternData containing the settings for the Fill Pattern</param>
        /// <param name="info">Optional - the object used to retrieve information about the result. When passed in,
        /// properties are defined directly on the info object. When null, a new CommandInfo object will be
        /// returned with its properties defined. See CommandInfo</param>
        /// <returns>PattenResult object</returns>
        [ScriptGeneratorMethodId(2)]
        [SelectionValidationAttribute2("CreateFillPattern", "selection", SelectionType.Any, 0, ValidationComparer.IsAssignableFrom, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("data", "ScriptData", null)]
        static public CommandResults.PatternResult CreateFill(ISelection selection, FillPatternData data, ICommandInfo info = null) 
        {
            ICollection<IEvaluation> evals = GetFacesFromHoles(SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, (nameof(selection))));
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            var linearDirectionSelections = new List<ISelection>
            {
                data.LinearDirection
            };
            Point3D? location;
            // The direction is only checked here for validity. The first evaluation of the same
            // selection is what the initializer receives below.
            Direction? dir = TransformHelper.GetDirectionFromObject(SelectionMethods.GetEvaluations(data.LinearDirection).GetFirstMember(), out location);
            if (dir == null)
                throw new ArgumentException("Illegal object for fill direction");

            // Margin and both spacings must reach at least the fit tolerance. Zero, negative and
            // near-zero values are rejected before any command is built.
            if (data.Margin < Accuracy.FitTolerance)
                throw new System.ArgumentException("Illegal margin value for fill");
            if (data.XSpacing < Accuracy.FitTolerance)
                throw new System.ArgumentException("Illegal x spacing value for fill");
            if (data.YSpacing < Accuracy.FitTolerance)
                throw new System.ArgumentException("Illegal y spacing value for fill");

            var creator = new PatternCommandInitializer(InteractionWindow.ActiveWindow.RootContext, null);
            creator.PatternType = PatternType.Fill;
            creator.FillPatternType = data.FillPatternType.GetInternal();
            creator.Target = evals;
            creator.LinearDirectionEval = SelectionMethods.GetEvaluations(data.LinearDirection).GetFirstMember();
            creator.XSpacing = data.XSpacing;
            creator.YSpacing = data.YSpacing;
            creator.Margin = data.Margin;
            creator.RowXOffset = data.RowXOffset;
            creator.RowYOffset = data.RowYOffset;
            creator.ColumnXOffset = data.ColumnXOffset;
            creator.ColumnYOffset = data.ColumnYOffset;
            return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.PatternResult(Session.Current.ExecuteCommand(creator.GetCommand()), info);
        }

        /// <summary>
        /// Removes the pattern, converting all its occurrences of pattern members to plain objects or returns a pattern to symmetry.
        /// </summary>
        /// <param name="selection">A Selection object containing the valid object or objects using SelectionMethods.Create(). The valid object types are:
        /// - CurveBase
        /// - Faces
        /// - GeometricPlanarBase
        /// - ICompositeObject
        /// </param>
        /// <param name="info">Optional - the object used to retrieve information about the result. When passed in,
        /// properties are defined directly on the info object. When null, a new CommandInfo object will be
        /// returned with its properties defined. See CommandInfo</param>
        /// <returns>PattenResult object</returns>
        [ScriptGeneratorMethodId(8)]
        [SelectionValidationAttribute2("RemovePattern", "selection", SelectionType.Any, 0, ValidationComparer.IsAssignableFrom, "ScriptSelection", null, "ScriptSelectionError")]
        static public CommandResults.PatternResult RemovePatterns(ISelection selection, ICommandInfo info = null) 
        {

            ICollection<IEvaluation> evals = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, (nameof(selection)));
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The caller's info, or the temporary one created above, goes into the initializer.
            // The same object is then returned in the result.
            RemovePatternCommandInitializer creator = new RemovePatternCommandInitializer(InteractionWindow.ActiveWindow.RootContext, info);
            if (creator == null)
                throw new System.ArgumentException("Illegal object for remove patterns");
            creator.Target = evals;
            return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.PatternResult(Session.Current.ExecuteCommand(creator.GetCommand()), info);
        }

        /// <summary>
        /// Updates any selected fill patterns where new geometry exists within the fill pattern pitch parameters.
        /// </summary>
        /// <param name="selection">A Selection object containing the valid object or objects using SelectionMethods.Create(). The valid object types are:
        /// - CurveBase
        /// - Faces
        /// - GeometricPlanarBase
        /// - ICompositeObject
        /// </param>
        /// <param name="info">Optional - the object used to retrieve information about the result. When passed in,
        /// properties are defined directly on the info object. When null, a new CommandInfo object will be
        /// returned with its properties defined. See CommandInfo</param>
        /// <returns>PattenResult object</returns>
        [ScriptGeneratorMethodId(6)]
        [SelectionValidationAttribute2("UpdateFillPattern", "selection", SelectionType.Any, 0, ValidationComparer.IsAssignableFrom, "ScriptSelection", null, "ScriptSelectionError")]
        static public CommandResults.PatternResult UpdateFillPattern(ISelection selection, ICommandInfo info = null) 
        {

            ICollection<IEvaluation> evals = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, (nameof(selection)));
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            UpdateFillPatternCommandInitializer creator = new UpdateFillPatternCommandInitializer(InteractionWindow.ActiveWindow.RootContext, info);
            if (creator == null)
                throw new System.ArgumentException("Illegal object for update fill pattern");
            // Occurrences are swapped for their masters, so the command works on the underlying
            // definition objects rather than on instanced copies.
            creator.Target = evals.Select(e => e is IOccurrence ? (e as IOccurrence).Master : e).ToList();
            return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.PatternResult(Session.Current.ExecuteCommand(creator.GetCommand()), info);
        }

        /// <summary>
        /// Removes the pattern member from a pattern, or skips it if you have selected a faces of a member.  It will convert the skipped members to plain object.
        /// </summary>
        /// <param name="selection">A Selection object containing the valid object or objects using SelectionMethods.Create(). The valid object types are:
        /// - CurveBase
        /// - Faces
        /// - GeometricPlanarBase
        /// - ICompositeObject
        /// </param>
        /// <param name="info">Optional - the object used to retrieve information about the result. When passed in,
        /// properties are defined directly on the info object. When null, a new CommandInfo object will be
        /// returned with its properties defined. See CommandInfo</param>
        /// <returns>PattenResult object</returns>
        [ScriptGeneratorMethodId(7)]
        [SelectionValidationAttribute2("UpdateFillPattern", "selection", SelectionType.Any, 0, ValidationComparer.IsAssignableFrom, "ScriptSelection", null, "ScriptSelectionError")]
        static public CommandResults.PatternResult RemovePatternMember(ISelection selection, ICommandInfo info = null) 
        {

            ICollection<IEvaluation> evals = SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, (nameof(selection)));
            info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            RemovePatternMemberCommandInitializer creator = new RemovePatternMemberCommandInitializer(InteractionWindow.ActiveWindow.RootContext, info);
            if (creator == null)
                throw new System.ArgumentException("Illegal object for to remove from pattern");
            // As in UpdateFillPattern, selected occurrences are replaced by their masters before
            // they are passed as targets.
            creator.Target = evals.Select(e => e is IOccurrence ? (e as IOccurrence).Master : e).ToList();
            return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.PatternResult(Session.Current.ExecuteCommand(creator.GetCommand()), info);
        }
    }
}
