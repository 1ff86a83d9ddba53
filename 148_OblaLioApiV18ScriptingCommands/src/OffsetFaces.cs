/*
 * Offsets the selected faces of a model by a distance, as a script command. Each overload reads
 * its own SelectionValidationAttribute through reflection and validates the selection against it.
 * It then keeps only the faces and passes them, with the converted options, to
 * OffsetFacesCommandInitializer on the active window's root context. The overloads differ only in
 * direction: the first unwraps a supplied direction and the second passes null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using DirectionFactory = OblaLio.Api.V18.Geometry.Direction;
using OffsetMode = OblaLio.OffsetMode;
using ExtrudeType = OblaLio.Commands.ExtrudeType;

namespace OblaLio.Api.V18.Scripting.Commands {
    using Session = OblaLio.UserInterface.Session;
    public class OffsetFaces {
        /// <summary>
        /// The private constructor keeps the class from being instantiated, so it is reached only
        /// through its static Execute overloads.
        /// </summary>
        OffsetFaces() {
        }

        [SelectionValidationAttribute("OffsetFaces", "selectObject", "Select Faces to offset", SelectionType.Face, 0, default(ValidationComparer), "The OffsetFaces command must include a Face selection")]
        public static OffsetFacesResult Execute(ISelection selectObject, double offset, DirectionFactory direction, OffsetFaceOptions options, ICommandInfo info = null) {
            // GetCurrentMethod returns the overload that is running, so each overload validates
            // against the attribute placed on itself.
            var filters = ((MethodBase) MethodInfo.GetCurrentMethod()).GetCustomAttributes(typeof (SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            ICollection<IEvaluation> selectObjections = SelectionValidation.SelectionValid(filters, selectObject);
            // An offset equal to zero within Accuracy's tolerance changes nothing. It returns a
            // result built with true, without creating command info or running the command.
            if (Accuracy.EqualDoubles(offset, 0))
                return new OffsetFacesResult(true);
            // Only evaluations that are INominalFace are kept. If the selection holds no faces, an
            // ArgumentException is thrown before any command is built.
            var selected = selectObjections.Filter<INominalFace>().ToList();
            if (!selected.Any())
                throw new ArgumentException("No faces selected");
            // The as cast binds tighter than ??, so it applies only to the newly created temporary
            // info; a caller-supplied info is used unchanged.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Both option enums are converted to their internal counterparts, which is what the
            // initializer accepts.
            OffsetMode offsetType = options.OffsetMode.GetInternal();
            ExtrudeType extrudeType = options.ExtrudeType.GetInternal();
            // The same info object is passed into the command and later into the result, so the
            // result refers to the command that produced it.
            OffsetFacesCommandInitializer initializer = new OffsetFacesCommandInitializer(
                InteractionWindow.ActiveWindow,
                InteractionWindow.ActiveWindow.RootContext,
                offset,
                DirectionFactory.Unwrap("direction", direction),
                offsetType,
        selected,
                options.Copy,
                extrudeType,
                true, info);
            var faceResults = initializer.Execute();
            return new OffsetFacesResult(faceResults, info);
        }

        [SelectionValidationAttribute("OffsetFaces", "selectObject", "Select Faces to offset", SelectionType.Face, 0, default(ValidationComparer), "The OffsetFaces command must include a Face selection")]
        public static OffsetFacesResult Execute(ISelection selectObject, double offset, OffsetFaceOptions options, ICommandInfo info = null) {
            var filters = ((MethodBase)MethodInfo.GetCurrentMethod()).GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
            ICollection<IEvaluation> selectObjections = SelectionValidation.SelectionValid(filters, selectObject);
            if(Accuracy.EqualDoubles(offset, 0))
                return new OffsetFacesResult(true);
            var selected = selectObjections.Filter<INominalFace>().ToList();
            if(!selected.Any())
                throw new ArgumentException("No faces selected");
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            OffsetMode offsetType = options.OffsetMode.GetInternal();
            ExtrudeType extrudeType = options.ExtrudeType.GetInternal();
            // Null stands in the direction slot here, leaving the direction choice to the
            // initializer, unlike the overload that unwraps an explicit direction.
            OffsetFacesCommandInitializer initializer = new OffsetFacesCommandInitializer(
                InteractionWindow.ActiveWindow,
                InteractionWindow.ActiveWindow.RootContext,
                offset,
                null,
                offsetType,
                selected,
                options.Copy,
                extrudeType,
                true, info);

            var faceResults = initializer.Execute();
            return new OffsetFacesResult(faceResults, info);
        }
    }
}
