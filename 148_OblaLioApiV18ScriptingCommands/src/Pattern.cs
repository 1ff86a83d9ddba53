/*
 * Exposes static scripting entry points that create, modify, update and remove linear, circular
 * and fill patterns. Each entry point follows the same sequence. It validates the selection
 * against the SelectionValidationAttribute on the running method and, for the create methods,
 * replaces hole evaluations with their faces. It defaults the command info, then copies the data
 * object's values into a command initializer or command. It runs that through the session and
 * wraps the outcome in a PatternResult. GetFacesFromHoles and GetPatternBase are the shared
 * helpers: the first prepares targets for creation, the second finds the existing pattern that a
 * modify call works on.
 */
using System.Linq;
using OblaLio.Api.V18.Scripting.Commands.CommandData;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Collections;

namespace OblaLio.Api.V18.Scripting.Commands
{
    /// <summary>
    /// These five attributes tie the class to the initializer types its methods drive: creation,
    /// modification, removal, fill update and member removal.
    /// </summary>
    [global::OblaLio.Commands.ScriptGeneratorTypeAttribute(typeof(global::OblaLio.Commands.PatternCommandInitializer))]
    [global::OblaLio.Commands.ScriptGeneratorTypeAttribute(typeof(global::OblaLio.Commands.ModifyPatternCommandInitializer))]
    [global::OblaLio.Commands.ScriptGeneratorTypeAttribute(typeof(global::OblaLio.Commands.RemovePatternCommandInitializer))]
    [global::OblaLio.Commands.ScriptGeneratorTypeAttribute(typeof(global::OblaLio.Commands.UpdateFillPatternCommandInitializer))]
    [global::OblaLio.Commands.ScriptGeneratorTypeAttribute(typeof(global::OblaLio.Commands.RemovePatternMemberCommandInitializer))]
    public class Pattern
    {
        
        /// <summary>
        /// The constructor is private so the class cannot be instantiated; every entry point is
        /// static.
        /// </summary>
        private Pattern()
        {
        }
        /// <summary>
        /// Creates a linear 1D or 2D pattern of the selected entity or pattern
        /// </summary>
        [global::OblaLio.Commands.ScriptGeneratorMethodIdAttribute(0)]
        [global::OblaLio.Scripting.SelectionValidationAttribute("CreateLinearPattern", "selection", "Select entities to pattern", global::OblaLio.Scripting.SelectionType.All, global::OblaLio.Scripting.ValidationCount.One_OrMore, global::OblaLio.Scripting.ValidationComparer.Equal, "The CreateLinearPattern command must include a selection")]
        public static global::OblaLio.Api.V18.Scripting.Commands.CommandResults.PatternResult CreateLinear(global::OblaLio.Api.V18.Scripting.Selection.ISelection selection, global::OblaLio.Api.V18.Scripting.Commands.CommandData.LinearPatternData data, global::OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // The validation rules come from the SelectionValidationAttribute on this same method,
            // read by reflection. Editing that attribute changes which selections are accepted.
            // The result is the collection of evaluations that every later step works on.
            global::System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> selectionEvals = global::OblaLio.Api.V18.Scripting.Internal.SelectionValidation.SelectionValid(
                global::System.Reflection.CustomAttributeExtensions.GetCustomAttributes(
                    global::System.Reflection.MethodInfo.GetCurrentMethod(),
                    typeof(global::OblaLio.Scripting.SelectionValidationAttribute))
                .Cast<global::OblaLio.Scripting.SelectionValidationAttribute>()
                .ToList(),
                selection,
                "selection");            

            // Hole evaluations are swapped for their faces before they become the pattern target,
            // so the target holds the faces of the hole rather than the hole itself.
            selectionEvals = GetFacesFromHoles(selectionEvals);

            // When the caller passes no info, a temporary command info is created from the
            // session's script object manager. Because of the as cast, it stays null if that
            // object is not an ICommandInfo.
            info = info ?? global::OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;

            // The API dimension enum is mapped to the internal one. Any value other than Two,
            // including an unset default, produces a one-dimensional pattern.
            global::OblaLio.Commands.PatternDimensionType patternDimension = global::OblaLio.Commands.PatternDimensionType.One;
            if (data.PatternDimension == global::OblaLio.Api.V18.Scripting.Commands.CommandData.PatternDimensionType.Two)
            {
                patternDimension = global::OblaLio.Commands.PatternDimensionType.Two;
            }

            var selections = new global::System.Collections.Generic.List<global::OblaLio.Api.V18.Scripting.Selection.ISelection>();
            selections.Add(data.LinearDirection);

            global::OblaLio.Geometry.Point3D? anchor;
            // Only the first evaluation of LinearDirection is used to derive the direction; any
            // further members of that selection are ignored.
            var direction = global::OblaLio.Commands.TransformHelper.GetDirectionFromObject(data.LinearDirection.GetEvaluations().GetFirstMember(), out anchor);
            // A null direction means the object cannot define a line direction, so the call fails
            // here before any initializer is built.
            if (direction == null)
            {
                throw new global::System.ArgumentException("Illegal object for linear direction");
            }

            global::OblaLio.Commands.PatternCommandInitializer commandInitializer = null;

            // A one-dimensional pattern copies only the X count and pitch; CountY and PitchY in
            // the data are ignored on this path.
            if (patternDimension == global::OblaLio.Commands.PatternDimensionType.One)
            {
                commandInitializer = new global::OblaLio.Commands.PatternCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, null);
                commandInitializer.PatternType = global::OblaLio.Commands.PatternType.Linear;
                commandInitializer.PatternDimension = global::OblaLio.Commands.PatternDimensionType.One;
                commandInitializer.Target = selectionEvals;
                commandInitializer.LinearDirectionEval = data.LinearDirection.GetEvaluations().GetFirstMember();
                commandInitializer.CountX = data.CountX;
                commandInitializer.PitchX = data.PitchX;
            }
            else
            {
                // A two-dimensional pattern uses the same linear direction evaluation and also
                // copies the Y count and pitch.
                commandInitializer = new global::OblaLio.Commands.PatternCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, null);
                commandInitializer.PatternType = global::OblaLio.Commands.PatternType.Linear;
                commandInitializer.PatternDimension = global::OblaLio.Commands.PatternDimensionType.Two;
                commandInitializer.Target = selectionEvals;
                commandInitializer.LinearDirectionEval = data.LinearDirection.GetEvaluations().GetFirstMember();
                commandInitializer.CountX = data.CountX;
                commandInitializer.CountY = data.CountY;
                commandInitializer.PitchX = data.PitchX;
                commandInitializer.PitchY = data.PitchY;
            }

            // This method calls Execute on the initializer itself, while the other create methods
            // pass initializer.GetCommand() to Session.ExecuteCommand. Either way, the result is
            // wrapped together with info.
            return new global::OblaLio.Api.V18.Scripting.Commands.CommandResults.PatternResult(commandInitializer.Execute(), info);
        }

        /// <summary>
        /// Builds a new list in two passes. The first pass adds the faces of every hole; the second
        /// adds every evaluation that is not a hole, in its original order. For example, [H (faces
        /// f1, f2), B] becomes [f1, f2, B]. Duplicates are not removed, and an empty input gives an
        /// empty list.
        /// </summary>
        internal static global::System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> GetFacesFromHoles(global::System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> evals)
        {
            // Holes are cool, but not patternable
            var selectionEvals = new global::System.Collections.Generic.List<global::OblaLio.IEvaluation>();
            // The first pass adds only hole faces, so all faces end up ahead of the non-hole
            // evaluations, whatever order the input had.
            foreach (var eval in evals)
            {
                if (eval is OblaLio.INominalHole nominalHole)
                {
                    selectionEvals.AddRange(nominalHole.Faces.Select(e => e as global::OblaLio.IEvaluation).ToList());
                }
            }
            // The second pass keeps everything else unchanged. Together the two passes cover each
            // input evaluation exactly once.
            selectionEvals.AddRange(evals.Where(e => !(e is OblaLio.INominalHole)).ToList());

            return selectionEvals;
        }

        /// <summary>
        /// Modifies a linear 1D or 2D pattern
        /// </summary>
        [global::OblaLio.Commands.ScriptGeneratorMethodIdAttribute(3)]
        [global::OblaLio.Scripting.SelectionValidationAttribute("ModifyLinearPattern", "selection", "Select a Pattern, Component, Edge, or Face with a linear Pattern to Modify", global::OblaLio.Scripting.SelectionType.All, global::OblaLio.Scripting.ValidationCount.One_OrMore, global::OblaLio.Scripting.ValidationComparer.Equal, "The ModifyLinearPattern command must include a Component, Edge, or Face selection")]
        public static global::OblaLio.Api.V18.Scripting.Commands.CommandResults.PatternResult ModifyLinear(global::OblaLio.Api.V18.Scripting.Selection.ISelection selection, global::OblaLio.Api.V18.Scripting.Commands.CommandData.LinearPatternModificationData data, global::OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // Holes are not replaced by faces here, because these evaluations only identify an
            // existing pattern through GetPatternBase.
            global::System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> selectionEvals = global::OblaLio.Api.V18.Scripting.Internal.SelectionValidation.SelectionValid(
                global::System.Reflection.CustomAttributeExtensions.GetCustomAttributes(
                    global::System.Reflection.MethodInfo.GetCurrentMethod(),
                    typeof(global::OblaLio.Scripting.SelectionValidationAttribute))
                .Cast<global::OblaLio.Scripting.SelectionValidationAttribute>()
                .ToList(),
                selection,
                "selection");
            info = info ?? global::OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;

            // A null result means the selection contained no pattern and no member of a pattern,
            // so the call throws before anything changes.
            var patternBase = GetPatternBase(selectionEvals);
            if (patternBase == null)
            {
                throw new global::System.ArgumentException("Illegal object for pattern base");            
            }

            // The pattern's current linear generator supplies the fallback for every value the
            // data leaves at zero.
            var generator = global::OblaLio.PatternBaseHelper.GetGenerator<global::OblaLio.LinearPatternGenerator>(patternBase);
            global::OblaLio.PatternGenerator2D newGenerator = null;

            // A zero count means "keep the current value". For example, data.CountX = 0 with an
            // existing CountX of 3 keeps 3, while data.CountX = 5 replaces it with 5.
            int countX = data.CountX == 0 ? generator.CountX : data.CountX;
            int countY = data.CountY == 0 ? generator.CountY : data.CountY;
            global::OblaLio.Geometry.Vector stepX;
            // A nonzero pitch keeps the existing step's direction and sets the step to PitchX
            // along it. For example, PitchX = 10 with an existing step of (4, 0, 0) gives a step
            // of 10 along +X.
            if (data.PitchX != 0)
            {
                stepX = data.PitchX * generator.StepX.Direction;
            }
            else
            {
                stepX = generator.StepX;
            }
            // The Y step follows the same rule as X: zero keeps the current vector, any other
            // value scales the current direction.
            global::OblaLio.Geometry.Vector stepY = data.PitchY == 0 ? generator.StepY : data.PitchY * generator.StepY.Direction;

            // A new linear generator is built from the merged values and handed to the modify
            // command in place of the existing generator.
            newGenerator = new global::OblaLio.LinearPatternGenerator(stepX, countX, stepY, countY);
            // The tracker is created before the command runs and queried after it, so the changes
            // it reports bracket this command.
            var patternTracker = new global::OblaLio.Commands.Script.ScriptObjectTracker<global::OblaLio.IEvaluation>();
            // The modify command receives the old and new seed indices from the data, an identity
            // matrix and the new generator.
            var command = new global::OblaLio.Commands.ModifyPatternCommand(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow, patternBase, data.OldSeedIndex, data.NewSeedIndex, global::OblaLio.Geometry.Matrix.Identity, newGenerator, global::OblaLio.Commands.PatternCommandSelection.PatternInfo);
            var success = global::OblaLio.UserInterface.Session.Current.ExecuteCommand(command);

            global::System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> created = new global::System.Collections.Generic.List<global::OblaLio.IEvaluation>();
            global::System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> modified = new global::System.Collections.Generic.List<global::OblaLio.IEvaluation>();
            global::System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> deleted = new global::System.Collections.Generic.List<global::OblaLio.IEvaluation>();
            // The created, modified and deleted lists are filled by the tracker and copied into
            // info. Callers can then see which objects the modification touched.
            patternTracker.GetChanges(created, modified, deleted, false);
            info.Update(created, modified, deleted);

            return new global::OblaLio.Api.V18.Scripting.Commands.CommandResults.PatternResult(success, info);
        }

        /// <summary>
        /// Resolves the pattern that a selection refers to. Directly selected patterns take
        /// priority and the first one wins. Otherwise, members are gathered both from selected
        /// pattern members and from selected faces, and the pattern of the first member is
        /// returned. If nothing matches, it returns null.
        /// </summary>
        private static global::OblaLio.IPatternBase GetPatternBase(global::System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> evals)
        {
            global::OblaLio.IPatternBase patternBase = null;
            var selectedPatterns = global::OblaLio.Commands.PatternCommandHelper.GetSelectedPatterns(evals);
            // When several patterns are selected, only the first is used; the rest are ignored.
            if (selectedPatterns != null && selectedPatterns.Count > 0)
            {
                patternBase = selectedPatterns.First();
            }
            else
            {
                // Members from both sources are collected into one set, so a face and a member
                // that belong to the same pattern both lead to it.
                var selectedMembers = new global::OblaLio.Collections.Set<global::OblaLio.IPatternMemberBase>();
                selectedMembers.AddRange(global::OblaLio.Commands.PatternCommandHelper.GetSelectedPatternMembers(evals));
                selectedMembers.AddRange(global::OblaLio.PatternBaseHelper.GetSelectedPatternMembersFromFaces(evals));

                // FirstOrDefault plus the null-conditional operator make an empty set return null
                // instead of throwing. That leaves the caller to raise the error.
                patternBase = selectedMembers.FirstOrDefault()?.Pattern;
            }

            return patternBase;
        }

        /// <summary>
        /// Creates a circular pattern of the selected entity or pattern
        /// </summary>
        [global::OblaLio.Commands.ScriptGeneratorMethodIdAttribute(1)]
        [global::OblaLio.Scripting.SelectionValidationAttribute("CreateCircularPattern", "selection", "Select entities to pattern", global::OblaLio.Scripting.SelectionType.All, global::OblaLio.Scripting.ValidationCount.One_OrMore, global::OblaLio.Scripting.ValidationComparer.Equal, "The CreateCircularPattern command must include a selection")]
        public static global::OblaLio.Api.V18.Scripting.Commands.CommandResults.PatternResult CreateCircular(global::OblaLio.Api.V18.Scripting.Selection.ISelection selection, global::OblaLio.Api.V18.Scripting.Commands.CommandData.CircularPatternData data, global::OblaLio.Commands.Script.ICommandInfo info = null)
        {
            global::System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> selectionEvals = global::OblaLio.Api.V18.Scripting.Internal.SelectionValidation.SelectionValid(
                global::System.Reflection.CustomAttributeExtensions.GetCustomAttributes(
                    global::System.Reflection.MethodInfo.GetCurrentMethod(),
                    typeof(global::OblaLio.Scripting.SelectionValidationAttribute))
                .Cast<global::OblaLio.Scripting.SelectionValidationAttribute>()
                .ToList(),
                selection,
                "selection");

            selectionEvals = GetFacesFromHoles(selectionEvals);

            info = info ?? global::OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;

            global::OblaLio.Commands.PatternDimensionType patternDimension = global::OblaLio.Commands.PatternDimensionType.One;
            if (data.PatternDimension == global::OblaLio.Api.V18.Scripting.Commands.CommandData.PatternDimensionType.Two)
            {
                patternDimension = global::OblaLio.Commands.PatternDimensionType.Two;
            }

            // Only the first evaluation of CircularAxis is used as the axis.
            global::OblaLio.IEvaluation circularAxisEval = data.CircularAxis.GetEvaluations().GetFirstMember();

            // The axis is accepted only if a line can be built from it. Anything else throws
            // before the initializer is created.
            if (global::OblaLio.LineFactory.CreateLineFromObjects(new global::OblaLio.IEvaluation[] { circularAxisEval }) == null)
            {
                throw new global::System.ArgumentException("Illegal object for circular axis");
            }

            global::OblaLio.Commands.PatternCommandInitializer commandInitializer = null;

            // A one-dimensional circular pattern sets only the count and angle. The radial
            // direction and the linear count and pitch in the data are ignored on this path.
            if (patternDimension == global::OblaLio.Commands.PatternDimensionType.One)
            {
                commandInitializer = new global::OblaLio.Commands.PatternCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, null);
                commandInitializer.PatternType = global::OblaLio.Commands.PatternType.Circular;
                commandInitializer.PatternDimension = global::OblaLio.Commands.PatternDimensionType.One;
                commandInitializer.Target = selectionEvals;
                commandInitializer.CircularAxisEval = data.CircularAxis.GetEvaluations().GetFirstMember();
                commandInitializer.CircularCount = data.CircularCount;
                commandInitializer.CircularAngle = data.CircularAngle;
            }
            else
            {
                // A two-dimensional circular pattern adds a radial direction and a linear count
                // and pitch. The radial direction is passed through WrapperHelper.RemoveWrapper
                // before it is assigned.
                commandInitializer = new global::OblaLio.Commands.PatternCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, null);
                commandInitializer.PatternType = global::OblaLio.Commands.PatternType.Circular;
                commandInitializer.PatternDimension = global::OblaLio.Commands.PatternDimensionType.Two;
                commandInitializer.Target = selectionEvals;
                commandInitializer.CircularAxisEval = data.CircularAxis.GetEvaluations().GetFirstMember();
                commandInitializer.CircularAngle = data.CircularAngle;
                commandInitializer.CircularCount = data.CircularCount;
                commandInitializer.RadialDirection = WrapperHelper.RemoveWrapper(data.RadialDirection);
                commandInitializer.LinearCount = data.LinearCount;
                commandInitializer.LinearPitch = data.LinearPitch;
            }

            // The session runs the command built by the initializer, and its result is wrapped
            // together with info.
            return new global::OblaLio.Api.V18.Scripting.Commands.CommandResults.PatternResult(global::OblaLio.UserInterface.Session.Current.ExecuteCommand(commandInitializer.GetCommand()), info);
        }

        /// <summary>
        /// Modifies a circular pattern
        /// </summary>
        [global::OblaLio.Commands.ScriptGeneratorMethodIdAttribute(4)]
        [global::OblaLio.Scripting.SelectionValidationAttribute("ModifyCircularPattern", "selection", "Select a Pattern, Component, Edge, or Face with a circular Pattern to modify", global::OblaLio.Scripting.SelectionType.All, global::OblaLio.Scripting.ValidationCount.One_OrMore, global::OblaLio.Scripting.ValidationComparer.Equal, "The ModifyCircularPattern command must include a Component, Edge, or Face selection")]
        public static global::OblaLio.Api.V18.Scripting.Commands.CommandResults.PatternResult ModifyCircular(global::OblaLio.Api.V18.Scripting.Selection.ISelection selection, global::OblaLio.Api.V18.Scripting.Commands.CommandData.CircularPatternModificationData data, global::OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // As in ModifyLinear, the evaluations are passed straight to GetPatternBase without
            // replacing holes by faces.
            global::System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> selectionEvals = global::OblaLio.Api.V18.Scripting.Internal.SelectionValidation.SelectionValid(
                global::System.Reflection.CustomAttributeExtensions.GetCustomAttributes(
                    global::System.Reflection.MethodInfo.GetCurrentMethod(),
                    typeof(global::OblaLio.Scripting.SelectionValidationAttribute))
                .Cast<global::OblaLio.Scripting.SelectionValidationAttribute>()
                .ToList(),
                selection,
                "selection");
            info = info ?? global::OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;

            var patternBase = GetPatternBase(selectionEvals);
            if (patternBase == null)
            {
                throw new global::System.ArgumentException("Illegal object for pattern base");
            }

            // The pattern's current circular generator supplies the axis, which is always kept,
            // and the fallbacks for zero-valued data.
            global::OblaLio.CircularPatternGenerator generator = global::OblaLio.PatternBaseHelper.GetGenerator<global::OblaLio.CircularPatternGenerator>(patternBase);
            var initializer = new global::OblaLio.Commands.ModifyPatternCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, null);
            initializer.PatternType = (global::OblaLio.Commands.PatternType)4;
            initializer.PatternBase = patternBase;
            // The axis comes from the existing generator, so a circular modification never moves
            // the axis.
            initializer.CircularAxisLine = generator.Axis;
            // Zero in CircularCount or StepAngle keeps the generator's current value. For example,
            // StepAngle = 0 keeps the existing angle, and any other value replaces it.
            initializer.CircularCount = data.CircularCount == 0 ? generator.CircularCount : data.CircularCount;
            initializer.StepAngle = data.StepAngle == 0 ? generator.StepAngle : data.StepAngle;
            
            // The dimension follows the existing pattern, not the data. When the generator's
            // CountY is zero, the pattern stays one-dimensional and the linear fields in the data
            // are not applied.
            if (generator.CountY == 0)
            {
                initializer.PatternDimension = global::OblaLio.Commands.PatternDimensionType.One;
            }
            else
            {
                initializer.PatternDimension = global::OblaLio.Commands.PatternDimensionType.Two;
                initializer.LinearCount = data.LinearCount == 0 ? generator.LinearCount : data.LinearCount;
                // Zero in StepLinear keeps the length of the current linear step; any other value
                // sets that length directly.
                initializer.StepLinear = data.StepLinear == 0 ? generator.StepLinear.Magnitude : data.StepLinear;
                // The radial direction is always copied from the existing linear step, so a
                // modification can change its length but not its direction.
                initializer.RadialDirection = generator.StepLinear.Direction;
            }
            // The command comes from the initializer and runs through the session. Unlike
            // ModifyLinear, no tracker results are written into info here.
            var command = initializer.GetCommand();
            return new global::OblaLio.Api.V18.Scripting.Commands.CommandResults.PatternResult(global::OblaLio.UserInterface.Session.Current.ExecuteCommand(command), info);
        }

        /// <summary>
        /// Creates a fill pattern of the selected entity or pattern
        /// </summary>
        [global::OblaLio.Commands.ScriptGeneratorMethodIdAttribute(2)]
        [global::OblaLio.Scripting.SelectionValidationAttribute("CreateFillPattern", "selection", "Select entities to pattern", global::OblaLio.Scripting.SelectionType.All, global::OblaLio.Scripting.ValidationCount.One_OrMore, global::OblaLio.Scripting.ValidationComparer.Equal, "The CreateFillPattern command must include a selection")]
        public static global::OblaLio.Api.V18.Scripting.Commands.CommandResults.PatternResult CreateFill(global::OblaLio.Api.V18.Scripting.Selection.ISelection selection, global::OblaLio.Api.V18.Scripting.Commands.CommandData.FillPatternData data, global::OblaLio.Commands.Script.ICommandInfo info = null)
        {
            global::System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> selectionEvals = global::OblaLio.Api.V18.Scripting.Internal.SelectionValidation.SelectionValid(
                global::System.Reflection.CustomAttributeExtensions.GetCustomAttributes(
                    global::System.Reflection.MethodInfo.GetCurrentMethod(),
                    typeof(global::OblaLio.Scripting.SelectionValidationAttribute))
                .Cast<global::OblaLio.Scripting.SelectionValidationAttribute>()
                .ToList(),
                selection,
                "selection");

            selectionEvals = GetFacesFromHoles(selectionEvals);

            info = info ?? global::OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;

            var selections = new global::System.Collections.Generic.List<global::OblaLio.Api.V18.Scripting.Selection.ISelection>();
            selections.Add(data.LinearDirection);

            global::OblaLio.Geometry.Point3D? anchor;
            // Only the first evaluation of LinearDirection is used. If no direction can be derived
            // from it, the call throws.
            var direction = global::OblaLio.Commands.TransformHelper.GetDirectionFromObject(data.LinearDirection.GetEvaluations().GetFirstMember(), out anchor);
            if (direction == null)
            {
                throw new global::System.ArgumentException("Illegal object for fill direction");
            }
            // Margin and both spacings must each be at least the fit tolerance, so zero and
            // negative values are rejected. The checks run in this order, and the first one that
            // fails determines the exception message.
            if (data.Margin < global::OblaLio.Geometry.Accuracy.FitTolerance)
            {
                throw new global::System.ArgumentException("Illegal margin value for fill");
            }
            if (data.XSpacing < global::OblaLio.Geometry.Accuracy.FitTolerance)
            {
                throw new global::System.ArgumentException("Illegal x spacing value for fill");
            }
            if (data.YSpacing < global::OblaLio.Geometry.Accuracy.FitTolerance)
            {
                throw new global::System.ArgumentException("Illegal y spacing value for fill");
            }

            global::OblaLio.Commands.PatternCommandInitializer commandInitializer = null;

            commandInitializer = new global::OblaLio.Commands.PatternCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, null);
            commandInitializer.PatternType = global::OblaLio.Commands.PatternType.Fill;
            // The API fill pattern type is converted to its internal value through GetInternal
            // before it is assigned.
            commandInitializer.FillPatternType = data.FillPatternType.GetInternal();
            commandInitializer.Target = selectionEvals;
            commandInitializer.LinearDirectionEval = data.LinearDirection.GetEvaluations().GetFirstMember();
            commandInitializer.XSpacing = data.XSpacing;
            commandInitializer.YSpacing = data.YSpacing;
            commandInitializer.Margin = data.Margin;

            // The row and column offsets are copied as given, with no range check, unlike margin
            // and spacing.
            commandInitializer.RowXOffset = data.RowXOffset;
            commandInitializer.RowYOffset = data.RowYOffset;
            commandInitializer.ColumnXOffset = data.ColumnXOffset;
            commandInitializer.ColumnYOffset = data.ColumnYOffset;

            // The session executes the command from the initializer, and its result is wrapped
            // together with info.
            return new global::OblaLio.Api.V18.Scripting.Commands.CommandResults.PatternResult(global::OblaLio.UserInterface.Session.Current.ExecuteCommand(commandInitializer.GetCommand()), info);
        }

        /// <summary>
        /// Removes a pattern
        /// </summary>
        [global::OblaLio.Commands.ScriptGeneratorMethodIdAttribute(8)]
        [global::OblaLio.Scripting.SelectionValidationAttribute("RemovePattern", "selection", "Select a Pattern to remove", global::OblaLio.Scripting.SelectionType.All, global::OblaLio.Scripting.ValidationCount.One_OrMore, global::OblaLio.Scripting.ValidationComparer.Equal, "The RemovePattern command must include a Pattern selection")]
        public static global::OblaLio.Api.V18.Scripting.Commands.CommandResults.PatternResult RemovePatterns(global::OblaLio.Api.V18.Scripting.Selection.ISelection selection, global::OblaLio.Commands.Script.ICommandInfo info = null)
        {
            global::System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> selectionEvals = global::OblaLio.Api.V18.Scripting.Internal.SelectionValidation.SelectionValid(
                global::System.Reflection.CustomAttributeExtensions.GetCustomAttributes(
                            global::System.Reflection.MethodInfo.GetCurrentMethod(),
                            typeof(global::OblaLio.Scripting.SelectionValidationAttribute))
                        .Cast<global::OblaLio.Scripting.SelectionValidationAttribute>()
                        .ToList(),
                selection,
                "selection");
            info = info ?? global::OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;

            // The removal initializers receive info in their constructor, whereas the create
            // methods pass null there and use info only in the result.
            global::OblaLio.Commands.RemovePatternCommandInitializer initializer = new global::OblaLio.Commands.RemovePatternCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, info);
            if (initializer == null)
            {
                throw new global::System.ArgumentException("Illegal object for remove patterns");
            }

            // The target is the validated selection as is, with no hole replacement and no
            // occurrence-to-master mapping.
            initializer.Target = selectionEvals;
            return new global::OblaLio.Api.V18.Scripting.Commands.CommandResults.PatternResult(global::OblaLio.UserInterface.Session.Current.ExecuteCommand(initializer.GetCommand()), info);
        }


        /// <summary>
        /// Updates a fill pattern
        /// </summary>
        [global::OblaLio.Commands.ScriptGeneratorMethodIdAttribute(6)]
        [global::OblaLio.Scripting.SelectionValidationAttribute("UpdateFillPattern", "selection", "Select a Fill Pattern to update", global::OblaLio.Scripting.SelectionType.All, global::OblaLio.Scripting.ValidationCount.One_OrMore, global::OblaLio.Scripting.ValidationComparer.Equal, "The UpdateFillPattern command must include a Pattern selection")]
        public static global::OblaLio.Api.V18.Scripting.Commands.CommandResults.PatternResult UpdateFillPattern(global::OblaLio.Api.V18.Scripting.Selection.ISelection selection, global::OblaLio.Commands.Script.ICommandInfo info = null)
        {
            global::System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> selectionEvals = global::OblaLio.Api.V18.Scripting.Internal.SelectionValidation.SelectionValid(
                global::System.Reflection.CustomAttributeExtensions.GetCustomAttributes(
                            global::System.Reflection.MethodInfo.GetCurrentMethod(),
                            typeof(global::OblaLio.Scripting.SelectionValidationAttribute))
                        .Cast<global::OblaLio.Scripting.SelectionValidationAttribute>()
                        .ToList(),
                selection,
                "selection");
            info = info ?? global::OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;

            // As with removal, info is passed into the initializer's constructor.
            global::OblaLio.Commands.UpdateFillPatternCommandInitializer initializer = new global::OblaLio.Commands.UpdateFillPatternCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, info);
            if (initializer == null)
            {
                throw new global::System.ArgumentException("Illegal object for update fill pattern");
            }

            // Each occurrence in the selection is replaced by its Master, and every other
            // evaluation is kept unchanged. The initializer therefore works on master objects.
            initializer.Target = selectionEvals.Select(e => e as global::OblaLio.IOccurrence != null ? (e as global::OblaLio.IOccurrence).Master : e).ToList();
            return new global::OblaLio.Api.V18.Scripting.Commands.CommandResults.PatternResult(global::OblaLio.UserInterface.Session.Current.ExecuteCommand(initializer.GetCommand()), info);
        }

        /// <summary>
        /// Removes selected pattern members from a pattern
        /// </summary>
        [global::OblaLio.Commands.ScriptGeneratorMethodIdAttribute(7)]
        [global::OblaLio.Scripting.SelectionValidationAttribute("RemovePatternMember", "selection", "Select pattern entities to remove", global::OblaLio.Scripting.SelectionType.All, global::OblaLio.Scripting.ValidationCount.One_OrMore, global::OblaLio.Scripting.ValidationComparer.Equal, "The RemovePatternMember command must include a selection")]
        public static global::OblaLio.Api.V18.Scripting.Commands.CommandResults.PatternResult RemovePatternMember(global::OblaLio.Api.V18.Scripting.Selection.ISelection selection, global::OblaLio.Commands.Script.ICommandInfo info = null)
        {
            global::System.Collections.Generic.ICollection<global::OblaLio.IEvaluation> selectionEvals = global::OblaLio.Api.V18.Scripting.Internal.SelectionValidation.SelectionValid(
                global::System.Reflection.CustomAttributeExtensions.GetCustomAttributes(
                            global::System.Reflection.MethodInfo.GetCurrentMethod(),
                            typeof(global::OblaLio.Scripting.SelectionValidationAttribute))
                        .Cast<global::OblaLio.Scripting.SelectionValidationAttribute>()
                        .ToList(),
                selection,
                "selection");
            info = info ?? global::OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;

            // As with the other removal command, info is passed into the initializer's
            // constructor.
            global::OblaLio.Commands.RemovePatternMemberCommandInitializer initializer = new global::OblaLio.Commands.RemovePatternMemberCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, info);
            if (initializer == null)
            {
                throw new global::System.ArgumentException("Illegal object for to remove from pattern");
            }

            // As in UpdateFillPattern, occurrences are replaced by their Master before they become
            // the target, and every other evaluation passes through unchanged.
            initializer.Target = selectionEvals.Select(e => e as global::OblaLio.IOccurrence != null ? (e as global::OblaLio.IOccurrence).Master : e).ToList();

            // The session runs the removal command, and its result is wrapped together with info.
            return new global::OblaLio.Api.V18.Scripting.Commands.CommandResults.PatternResult(global::OblaLio.UserInterface.Session.Current.ExecuteCommand(initializer.GetCommand()), info);
        }
    }
}
