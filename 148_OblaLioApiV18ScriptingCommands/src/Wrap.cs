using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Collections;
using OblaLio.Commands.ScriptObject.V1;


namespace OblaLio.Api.V18.Scripting.Commands
{
    using Api = global::OblaLio.Api;
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Wrap class
    /// </summary>
    public class Wrap
    {
        #region Methods (2) 

        

        /// <summary>
        /// Create (the command)
        /// </summary>
        /// <seealso cref="WrapOptions"/>
        /// <seealso cref="WrapDirections"/>
        /// <example>
        /// Example 1
        /// <code language="Python">
        /// 
        /// selectObject = Selection.Create(GetRootPart().Bodies[0])
        /// faces =GetRootPart().Faces.QueryByPoint(Point.Create(0.0, 1.5, 21.0))
        /// secondarySelection = Selection.Create(faces)
        /// info = Undo.TrackChanges()
        ///        
        /// options = WrapOptions.Create()
        /// options.Extrude = True
        /// options.Imprint = False
        /// 
        /// Command.Execute(Wrap.Create(selectObject, secondarySelection, options, info))    
        /// 
        /// </code>
        /// Example 2
        /// <code language="Python">
        /// 
        /// selectObject = Selection.Create(GetRootPart().Bodies[0])
        /// faces =GetRootPart().Faces.QueryByPoint(Point.Create(0.0, 1.5, 21.0))
        /// secondarySelection = Selection.Create(faces)
        /// info = Undo.TrackChanges()
        ///        
        /// options = WrapOptions.Create()
        /// opt.Extrude = True
        /// opt.Imprint = False
        /// 
        /// 
        /// opts = WrapDirections.Create(Point.Create(0.0, 1.975, 19.975), Point.Create(0.0, 1.975, 19.975), Plane.Create(Point.Create(0.0, 0.0, 0.0), Direction.DirZ) )
        /// 
        /// Command.Execute(Wrap.Create(selectObject, secondarySelection, opts, options, info))
        /// 
        /// </code>
        /// </example>
        /// <param name="selectObject">The primary selection</param>
        /// <param name="secondarySelection">The secondary selection</param>
        /// <param name="opts">The options.</param>
        /// <param name="info">The (optional) interactive script tracking object is reused on each execution.</param>
        /// <returns></returns>
        [SelectionValidation("Wrap", "selectObject", "Select a Body to wrap around", SelectionType.Body, 1, ValidationComparer.EqualTo, "The Wrap command must include a single Body selection")]
        [SelectionValidation("Wrap", "secondarySelection", "Select entities to wrap", SelectionType.EdgeCurveFace, 0, ValidationComparer.GreaterThan, "The Wrap command must include a Curve, Face, or Edge secondarySelection")]
        public static WrapResult Create(ISelection selectObject, ISelection secondarySelection, WrapOptions opts = null, ICommandInfo info = null)
        {
            // The validation rules come from this overload's own attributes, so the rule text and
            // counts above are what is enforced: exactly one body and at least one curve, face or
            // edge.
            List<SelectionValidationAttribute> validationAttributes =
                (System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList()
                );

            // The string names must match the parameter names in the attributes, or the lookup
            // will not find the rule for that selection.
            var cmdSelection1 = SelectionValidation.SelectionValid(validationAttributes, selectObject, "selectObject");
            var cmdSelection2 = SelectionValidation.SelectionValid(validationAttributes, secondarySelection, "secondarySelection");

            bool success = true;
            // Only the first evaluation of the primary selection is taken as the target; the
            // body-count rule above is what keeps this to a single object.
            IEvaluation targetEvaluation = CollectionHelper.ToList<IEvaluation>(Api.V18.Scripting.Selection.SelectionMethods.GetEvaluations(selectObject)).First();

            // A target that is not a nominal body skips the command entirely and returns failure,
            // with the tracker left as passed in, possibly null.
            if (!(targetEvaluation is INominalBody))
            {
                success = false;
                Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Target is not a body");
            }

            if (success == true)
            {
                // The tracker is created before the command runs, so the changes it reports later
                // are those made by this wrap only.
                var tracking = new ScriptObjectTracker<IEvaluation>(((IHostWindow)InteractionWindow.ActiveWindow).Document);
                // to run this through the API, we'll to run a default wrap that goes orthogonal to the targeted selection faces
                WrapCommand testWrap = new WrapCommand(InteractionWindow.ActiveWindow, cmdSelection1, cmdSelection2, new Collection<ITrimmedCurve>(), false);
                // With no options the command keeps its own Extrude and Imprint defaults.
                if (opts != null)
                {
                    testWrap.Extrude = opts.Extrude;
                    testWrap.Imprint = opts.Imprint;
                }
                // The command runs through the session rather than directly, and the change lists
                // are still collected when it reports failure.
                success = Session.Current.ExecuteCommand(testWrap);
                List<IEvaluation> createdObj = new List<IEvaluation>();
                List<IEvaluation> modifiedObj = new List<IEvaluation>();
                List<IEvaluation> deletedObj = new List<IEvaluation>();
                // The tracker is created only after a non-body check has passed, so a failed
                // target check can return a null info.
                if (info == null)
                {
                    info = new TempCommandInfo();
                }
                tracking.GetChanges(createdObj, modifiedObj, deletedObj, false);
                // The argument order here is created, deleted, modified, unlike GetChanges, which
                // fills created, modified, deleted.
                info.Update(createdObj, deletedObj, modifiedObj, null);

            }

            return new WrapResult(success, info);
        }

        /// <summary>
        /// Create (the command)
        /// </summary>
        /// <seealso cref="WrapOptions"/>
        /// <seealso cref="WrapDirections"/>
        /// <example>
        /// Example 1
        /// <code language="Python">
        /// 
        /// selectObject = Selection.Create(GetRootPart().Bodies[0])
        /// faces =GetRootPart().Faces.QueryByPoint(Point.Create(0.0, 1.5, 21.0))
        /// secondarySelection = Selection.Create(faces)
        /// opts = WrapDirections.Create(Point.Create(0.0, 1.975, 19.975), Point.Create(0.0, 1.975, 19.975), Plane.Create(Point.Create(0.0, 0.0, 0.0), Direction.DirZ) )
        /// 
        /// 
        /// Command.Execute(Wrap.Create(selectObject, secondarySelection, opts))    
        /// 
        /// </code>
        /// Example 2
        /// <code language="Python">
        /// 
        /// selectObject = Selection.Create(GetRootPart().Bodies[0])
        /// faces =GetRootPart().Faces.QueryByPoint(Point.Create(0.0, 1.5, 21.0))
        /// secondarySelection = Selection.Create(faces)
        /// info = Undo.TrackChanges()
        ///        
        /// options = WrapOptions.Create()
        /// options.Extrude = True
        /// options.Imprint = False
        /// 
        /// opts = WrapDirections.Create(Point.Create(0.0, 1.975, 19.975), Point.Create(0.0, 1.975, 19.975), Plane.Create(Point.Create(0.0, 0.0, 0.0), Direction.DirZ) )
        /// 
        /// Command.Execute(Wrap.Create(selectObject, secondarySelection, opts, options, info))
        /// 
        /// </code>
        /// </example>
        /// <param name="selectObject">The primary selection</param>
        /// <param name="secondarySelection">The secondary selection</param>
        /// <param name="directions">The Wrap Directions</param>
        /// <param name="opts">The options.</param>
        /// <param name="info">The (optional) interactive script tracking object is reused on each execution.</param>
        /// <returns></returns>
        [SelectionValidation("Wrap", "selectObject", "Select a Body to wrap around", SelectionType.Body, 1, ValidationComparer.EqualTo, "The Wrap command must include a single Body selection")]
        [SelectionValidation("Wrap", "secondarySelection", "Select entities to wrap", SelectionType.EdgeCurveFace, 0, ValidationComparer.GreaterThan, "The Wrap command must include a Curve, Face, or Edge secondarySelection")]
        public static WrapResult Create(ISelection selectObject, ISelection secondarySelection, WrapDirections directions, WrapOptions opts = null, ICommandInfo info = null)
        {
            // Run Command
            List<SelectionValidationAttribute> validationAttributes =
                (System.Reflection.MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList()
                );

            // Same rules as the other overload; this overload repeats the attributes because the
            // reflection lookup reads only the current method's own.
            var cmdSelection1 = SelectionValidation.SelectionValid(validationAttributes, selectObject, "selectObject");
            var cmdSelection2 = SelectionValidation.SelectionValid(validationAttributes, secondarySelection, "secondarySelection");

            bool success = true;
            // The first evaluation of the primary selection is the wrap target, as in the overload
            // without directions.
            IEvaluation targetEvaluation = CollectionHelper.ToList<IEvaluation>(Api.V18.Scripting.Selection.SelectionMethods.GetEvaluations(selectObject)).First();

            if (!(targetEvaluation is INominalBody))
            {
                success = false;
                Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Target is not a body");
            }

            if (success == true)
            {
                // The directions argument is used without a null check, so it is required here
                // even though the options and info are optional.
                var targetPoint = OblaLio.Api.V18.Geometry.Point.Unwrap("", directions.TargetPoint);
                var sourcePoint = OblaLio.Api.V18.Geometry.Point.Unwrap("", directions.SourcePoint);
                var sourceDirection = OblaLio.Api.V18.Geometry.Direction.Unwrap("", directions.SourceDirection);
                var targetDirection = OblaLio.Api.V18.Geometry.Direction.Unwrap("", directions.TargetDirection);
                IPlane plane = OblaLio.Api.V18.Geometry.Plane.Unwrap("", directions.BasePlane);

                // The plane normal is flipped when it points away from the source side. For
                // example, with a source at z = 20, a target at z = 0 and a normal of +Z, the dot
                // product is positive, so the plane is kept; with a normal of -Z the dot product
                // is -20, so the normal is flipped to +Z. Afterwards the normal always points from
                // the target point toward the source point, or lies perpendicular to that line.
                if (Vector.Dot(sourcePoint - targetPoint, plane.Direction) < 0)
                {
                    plane = new Plane(plane.Origin, (plane.Direction * -1).Direction);
                }

                var tracking = new ScriptObjectTracker<IEvaluation>(((IHostWindow)InteractionWindow.ActiveWindow).Document);

				// Here the info object is created before the command runs, so after a successful
				// body check the result always has a tracker.
				if (info == null)
				{
					info = new TempCommandInfo();
				}

				// to run this through the API, we'll to run something that specifies the direction and plane; most of it is not used in the calc, but useful for UI
				WrapCommand testWrap = new WrapCommand(InteractionWindow.ActiveWindow, cmdSelection1, cmdSelection2, new Collection<ITrimmedCurve>(), targetPoint, targetDirection, sourcePoint, sourceDirection, plane);
				// Options only override Extrude and Imprint; the directions and plane passed to
				// the constructor are not changed by them.
				if (opts != null)
				{
                    testWrap.Extrude = opts.Extrude;
                    testWrap.Imprint = opts.Imprint;
                }
                success = Session.Current.ExecuteCommand(testWrap);
                List<IEvaluation> createdObj = new List<IEvaluation>();
                List<IEvaluation> modifiedObj = new List<IEvaluation>();
                List<IEvaluation> deletedObj = new List<IEvaluation>();
                // The changes are read after the command has run, whether or not it succeeded, so
                // a partly applied wrap is still reported.
                tracking.GetChanges(createdObj, modifiedObj, deletedObj, false);
                // Update takes the deleted list before the modified list, the reverse of the order
                // GetChanges fills them.
                info.Update(createdObj, deletedObj, modifiedObj, null);
            }

            return new WrapResult(success, info);
        }


        #endregion Methods 
    }
}
