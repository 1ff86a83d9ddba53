using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using Plane = OblaLio.Api.V23.Geometry.Plane;
using Matrix = OblaLio.Api.V23.Geometry.Matrix;
using Point = OblaLio.Api.V23.Geometry.Point;
using Frame = OblaLio.Api.V23.Geometry.Frame;

namespace OblaLio.Api.V23.Scripting.Helpers
{
    using Task = OblaLio.Task;
    using Session = OblaLio.UserInterface.Session;
    using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
    using HandleAxis = OblaLio.Api.V23.Scripting.Commands.HandleAxis;
    /// <summary>
    /// Provides methods of enumerating visibility states and the ability to hide and show items in the view.
    /// </summary>
    [ScriptGeneratorType(typeof(TransformSectionPlaneCommandInitializer))]
    [ScriptGeneratorType(typeof (SetToolCommandInitializer))]
    [ScriptGeneratorType(typeof(ShowSectionCommandInitializer))]
    [ScriptGeneratorType(typeof(ShowAllCommandInitializer))]
    [ScriptGeneratorType(typeof(ChangeObjectVisibilityCommandInitializer))]
    [ScriptGeneratorType(typeof(HideOthersCommandInitializer))]
    [ScriptGeneratorType(typeof(InsertProjectionMatrixScripter))]
    [ScriptGeneratorType(typeof(SetSuppressAttributeCommandInitializer))]
    [ScriptGeneratorType(typeof(LockBodiesCommandInitializer))]
    [ScriptGeneratorType(typeof(InvertVisibilityCommandInitializer))]
    [ScriptGeneratorType(typeof(HideFaceCommandInitializer))]
    [ScriptGeneratorType(typeof(HideOtherFacesCommandInitializer))]
    [ScriptGeneratorType(typeof(InverseFaceVisibilityCommandInitializer))]
    [ScriptGeneratorType(typeof(ShowAllFacesCommandInitializer))]
    public static class ViewHelper
    {
        /// <summary>
        /// Sets the visibility of the object.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <param name="visibility">The visibility state to set.</param>
        /// <param name="inSelectedView">Whether to use selected views.</param>
        /// <param name="faceLevel">Whether to change the visibility of the selection at the face level.</param>
        [ScriptGeneratorMethodId(7)]
        [SelectionValidationAttribute2("ViewHelper", "selection", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("visibility", "ScriptVisibility")]
        public static void SetObjectVisibility(ISelection selection,
                                               VisibilityType visibility, 
                                               bool inSelectedView = false,
                                               bool faceLevel = false)
        {
            // Any visibility other than AlwaysVisible or Hide stays null, and the command receives
            // no forced shown or hidden state.
            bool? visibilityBool = null;
            if (visibility == VisibilityType.AlwaysVisible)
            {
                visibilityBool = true;
            }
            else if( visibility == VisibilityType.Hide)
            {
                visibilityBool = false;
            }
            // The evaluations are copied to an array before the command runs, so the command gets
            // a fixed set.
            new ChangeObjectVisibilityCommandInitializer( selection.GetEvaluations().ToArray(), visibilityBool, inSelectedView, faceLevel).Execute();
        }

        /// <summary>
        /// Gets the visibility of a given object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>True if the object is visible, false if the object is hidden, and null if there
        /// is no visibility options for the object.</returns>
        public static bool? GetObjectVisibility(IDocObject obj)
        {
            // Objects without their own visibility fall back to their parent. Only when neither
            // has one is null returned.
            IHasVisibility component = obj as IHasVisibility;
            if (component == null)
            {
                component = obj.Parent as IHasVisibility;
                if (component == null)
                    return null;
            }

            return component.IsVisible( null);
        }

        /// <summary>
        /// Hides all but the selected objects.
        /// </summary>
        /// <param name="selection">The selected objects remain visible.</param>
        [ScriptGeneratorMethodId(8)]
        [SelectionValidationAttribute2("ViewHelper", "selection", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
        public static void HideOthers(ISelection selection)
        {
            new HideOthersCommandInitializer( selection.GetEvaluations().ToArray()).Execute();
        }
        
        /// <summary>
        /// Hides the selected body face.
        /// </summary>
        /// <param name="selection">The selected faces to hide.</param>
        [ScriptGeneratorMethodId(19)]
        [SelectionValidationAttribute2("ViewHelper", "selection", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
        public static void HideFace(ISelection selection)
        {
            // Each evaluation is wrapped as a selection point without a position.
            new HideFaceCommandInitializer(selection.GetEvaluations().Select(e => new SelectionPoint(e)).ToList()).Execute();
        }
        
        /// <summary>
        /// Hides all but the selected body faces.
        /// </summary>
        /// <param name="selection">The selected faces remain visible.</param>
        [ScriptGeneratorMethodId(20)]
        [SelectionValidationAttribute2("ViewHelper", "selection", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
        public static void HideOtherFaces(ISelection selection)
        {
            new HideOtherFacesCommandInitializer(selection.GetEvaluations().Select(e => new SelectionPoint(e)).ToList()).Execute();
        }
        
        /// <summary>
        /// Inverses the visibility of the selected body faces.
        /// </summary>
        /// <param name="selection">The faces whose visibility will be inverted.</param>
        [ScriptGeneratorMethodId(21)]
        [SelectionValidationAttribute2("ViewHelper", "selection", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
        public static void InverseFaceVisibility(ISelection selection)
        {
            new InverseFaceVisibilityCommandInitializer(selection.GetEvaluations().Select(e => new SelectionPoint(e)).ToList()).Execute();
        }
        
        /// <summary>
        /// Shows all hidden body faces.
        /// </summary>
        /// <param name="selection">The selected faces will be shown.</param>
        [ScriptGeneratorMethodId(22)]
        [SelectionValidationAttribute2("ViewHelper", "selection", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
        public static void ShowAllFaces(ISelection selection)
        {
            new ShowAllFacesCommandInitializer(selection.GetEvaluations().Select(e => new SelectionPoint(e)).ToList()).Execute();
        }

        /// <summary>
        /// Shows all objects that are currently hidden.
        /// </summary>
        [ScriptGeneratorMethodId(9)]
        public static void ShowAll()
        {
            new ShowAllCommandInitializer().Execute();
        }

        /// <summary>
        /// Excludes selected bodies from non-topological calculations (physics).
        /// </summary>
        /// <param name="selection">The selected bodies or solids will be excluded from non-topological calculations</param>
        /// <param name="suppress">Should the selected bodies or solids be excluded from non-topological calculations (physics)</param>
        [ScriptGeneratorMethodId(10)]
        [SelectionValidationAttribute2("ViewHelper", "selection", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("suppress", "ScriptSuppress")]
        public static void SetSuppressForPhysics(
            ISelection selection,
            bool suppress)
        {
            // The command always targets the active window.
            new SetSuppressAttributeCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow,
                                                        selection.GetEvaluations().Select(
                                                                e =>
                                                                new SelectionPoint(e)).ToList(),
                                                        suppress).Execute();
        }

        /// <summary>
        /// Locks the modification state of the selected bodies.
        /// </summary>
        /// <param name="selection">The selected bodies</param>
        /// <param name="locked">Whether the modification state of the bodies should be locked</param>
        [ScriptGeneratorMethodId(12)]
        [SelectionValidationAttribute2("ViewHelper", "selection", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("locked", "ScriptLocked")]
        public static void LockBodies(
            ISelection selection,
            bool locked)
        {
            // True maps to a one-way modification lock and false to Unlocked. No other lock type
            // is reachable from here.
            new LockBodiesCommandInitializer(
                OblaLio.UserInterface.InteractionWindow.ActiveWindow,
                locked ? ModificationLockType.OneWay : ModificationLockType.Unlocked,
                selection.GetEvaluations().Select(e => new SelectionPoint(e)).ToList()).Execute();
        }

        internal static OblaLio.UserInterface.ISectionPlane TrySetPlaneFromSelection(ICollection<OblaLio.UserInterface.SelectionPoint> selection)
        {
            // No secondary selection is used, so the plane comes from the primary points alone.
            // Its absence is the only early exit before the eval space lookup.
            IPlane plane = ToolPlaneFactory.TryGetSectionPlaneWithSecondarySelection(selection, new Collection<SelectionPoint>());
            if (plane == null)
                return null;

            // This runs only after a plane was found, and only the first member decides which
            // native eval space owns the new section plane.
            IEvaluation target = selection.GetFirstMember().Target;
            IEvalSpace eval = OblaLio.UserInterface.NativeContextHelper.GetNativeEvalSpace(InteractionWindow.ActiveWindow.RootContext, target);
            // Without an eval space no section plane can be created, so null is returned, just as
            // when no plane is found.
            if (eval == null)
                return null;

            return OblaLio.UserInterface.SectionPlane.Create(eval, plane);
        }

        /// <summary>
        /// Creates a plane based on the selection and then sets sets the current sketch plane to the new Plane.
        /// </summary>
        /// <param name="selection">Selection to base plane on</param>
        /// <param name="info">[Optional] ICommandInfo</param>
        /// <returns>
        /// SetViewModeCommandResult containing data about whether command executed successfully and reasons for failure.
        /// </returns>
        [ScriptGeneratorMethodId(3)]
        [SelectionValidationAttribute2("ViewHelper", "selection", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
        public static SetViewModeCommandResult SetSketchPlane(
            ISelection selection,
            ICommandInfo info = null)
        {
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Section display is switched off before the command runs, so the new plane is applied
            // from a state with no section shown.
            InteractionWindow.ActiveWindow.ShowSection = false;
            ICollection<SelectionPoint> points = new List<SelectionPoint>();
            foreach (IEvaluation e in OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selection))
            {
                // Faces whose geometry has an axis are given their midpoint as the pick point, so
                // the plane is built at a definite spot on that face. All other entities are
                // passed as a bare selection point with no position.
                IFace modelerFace = (e as INominalFace)?.ModelerFace;
                if (modelerFace?.GetGeometry<IHasAxisGeometry>() != null)
                {
                    Point3D p = FaceGeometry.MidPoint(modelerFace);
                    points.Add(new SelectionPoint(e, p));
                }
                else
                {
                    points.Add(new SelectionPoint(e));
                }
            }
            // Only reached when the selection yields no evaluations. An item that cannot produce a
            // plane still counts here, and then TrySetPlaneFromSelection returns null.
            if( !points.Any())
            {
                throw new ArgumentException("No valid entities selected");
            }
            // The plane argument may be null when no plane or eval space could be built from the
            // points. The initializer receives that null as is.
            ShowSectionCommandInitializer initializer = new ShowSectionCommandInitializer(InteractionWindow.ActiveWindow, SectionMode.Plane, TrySetPlaneFromSelection(points), false, true, info);
            SetViewModeCommandResult result = new SetViewModeCommandResult(initializer.Execute(), info);
            return result;
        }

        /// <summary>
        /// Creates a plane based on the selection and then sets sets the current section plane to the new Plane.
        /// </summary>
        /// <param name="selection">Selection to base plane on</param>
        /// <param name="info">[Optional] ICommandInfo</param>
        /// <returns>
        /// SetViewModeCommandResult containing data about whether command executed successfully and reasons for failure.
        /// </returns>
        [ScriptGeneratorMethodId(14)]
        [SelectionValidationAttribute2("ViewHelper", "selection", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
        public static SetViewModeCommandResult SetSectionPlane(
            ISelection selection,
            ICommandInfo info = null)
        {
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            InteractionWindow.ActiveWindow.ShowSection = false;
            // Unlike the selection-based SetSketchPlane, an empty selection is not rejected here.
            // It reaches the initializer through TrySetPlaneFromSelection.
            ShowSectionCommandInitializer initializer = new ShowSectionCommandInitializer(InteractionWindow.ActiveWindow, SectionMode.Surface, TrySetPlaneFromSelection(selection.GetEvaluations().Select(e => new SelectionPoint(e)).ToList()), false, true, info);
            SetViewModeCommandResult result = new SetViewModeCommandResult(initializer.Execute(), info);
            return result;
        }

        /// <summary>
        /// Sets the current sketch plane.
        /// </summary>
        /// <param name="sectionPlane">Plane to set to. If null, will use current context plane. </param>
        /// <param name="info">[Optional] ICommandInfo</param>
        /// <returns>
        /// SetViewModeCommandResult containing data about whether command executed successfully and reasons for failure.
        /// </returns>
        [ScriptGeneratorMethodId(6)]
        [LocalizedParameter("sectionPlane", "ScriptSectionPlane")]
        public static SetViewModeCommandResult SetSketchPlane(Plane sectionPlane, ICommandInfo info = null)
        {
            return SetViewMode(InteractionMode.Sketch, sectionPlane, info);
        }

        /// <summary>
        /// Sets the last used sketch plane.
        /// </summary>
        /// <param name="info">[Optional] ICommandInfo</param>
        /// <returns>
        /// SetViewModeCommandResult containing data about whether command executed successfully and reasons for failure.
        /// </returns>
        [ScriptGeneratorMethodId(15)]
        public static SetViewModeCommandResult SetLastSketchPlane(ICommandInfo info = null)
        {
            // The stored last sketch plane is wrapped into an API Plane, so it can go through the
            // same path as a caller's plane.
            Plane lastPlane = new Plane(InteractionWindow.ActiveWindow.LastSketchPlane.Plane);
            return SetViewMode(InteractionMode.Sketch, lastPlane, info);
        }

        /// <summary>
        /// Sets the current section plane.
        /// </summary>
        /// <param name="sectionPlane">Plane to set to. If null, will use current context plane. </param>
        /// <param name="info">[Optional] ICommandInfo</param>
        /// <returns>
        /// SetViewModeCommandResult containing data about whether command executed successfully and reasons for failure.
        /// </returns>
        [ScriptGeneratorMethodId(13)]
        [LocalizedParameter("sectionPlane", "ScriptSectionPlane")]
        public static SetViewModeCommandResult SetSectionPlane(Plane sectionPlane, ICommandInfo info = null)
        {
            return SetViewMode(InteractionMode.Section, sectionPlane, info);
        }

        /// <summary>
        /// Sets the last used section plane.
        /// </summary>
        /// <param name="info">[Optional] ICommandInfo</param>
        /// <returns>
        /// SetViewModeCommandResult containing data about whether command executed successfully and reasons for failure.
        /// </returns>
        [ScriptGeneratorMethodId(16)]
        public static SetViewModeCommandResult SetLastSectionPlane(ICommandInfo info = null)
        {
            Plane lastPlane = new Plane(InteractionWindow.ActiveWindow.LastSketchPlane.Plane);
            return SetViewMode(InteractionMode.Section, lastPlane, info);
        }

        /// <summary>
        /// Sets the view mode.
        /// </summary>
        /// <param name="mode">The view mode</param>
        /// <param name="info">[Optional] ICommandInfo</param>
        /// <returns>
        /// SetViewModeCommandResult containing data about whether command executed successfully and reasons for failure.
        /// </returns>
        [ScriptGeneratorMethodId(4)]
        [LocalizedParameter("mode", "ScriptMode")]
        public static SetViewModeCommandResult SetViewMode(InteractionMode mode, ICommandInfo info = null)
        {
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            SetViewModeCommandResult result = new SetViewModeCommandResult(new ShowSectionCommandInitializer(InteractionWindow.ActiveWindow, InteractionModeHelper.GetInternalMode(mode), null, false, true, info).Execute(), info);
            return result;
        }

        /// <summary>
        /// Sets the view mode.
        /// </summary>
        /// <param name="mode">The view mode</param>
        /// <param name="sketchPlane">[Optional] Sketch plane. If unset/null, current sketch plane is used.</param>
        /// <param name="info">[Optional] ICommandInfo</param>
        /// <returns>
        /// SetViewModeCommandResult containing data about whether command executed successfully and reasons for failure.
        /// </returns>
        [LocalizedParameter("mode", "ScriptMode")]
        [LocalizedParameter("sketchPlane", "ScriptSketchPlane")]
        public static SetViewModeCommandResult SetViewMode(InteractionMode mode,
                                                           Plane sketchPlane,
                                                           ICommandInfo info = null)
        {
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // A null plane passes null to the initializer. Otherwise the plane is created on the
            // root part of the active design context.
            SetViewModeCommandResult result = new SetViewModeCommandResult(new ShowSectionCommandInitializer(InteractionWindow.ActiveWindow, InteractionModeHelper.GetInternalMode(mode), 
                sketchPlane == null ? null : OblaLio.UserInterface.SectionPlane.Create(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext> ().RootPart, Plane.Unwrap("plane", sketchPlane)), true, true, info).Execute(), info);
            return result;
        }

        /// <summary>
        /// Gets the view mode.
        /// </summary>
        /// <returns>The view mode.</returns>
        public static InteractionMode GetViewMode()
        {
            return Window.ActiveWindow.InteractionMode;
        }

        /// <summary>
        /// Gets the sketch plane.
        /// </summary>
        /// <returns>The sketch plane.</returns>
        public static Plane GetSketchPlane()
        {
            // Returns null when the window has no section plane, so callers must check before
            // using Frame.
            if (InteractionWindow.ActiveWindow.SectionPlane == null)
            {
                return null;
            }
            return Plane.Wrap(InteractionWindow.ActiveWindow.SectionPlane.Plane);
        }


        /// <summary>
        /// Transforms the sketch plane.
        /// </summary>
        /// <param name="matrix">The matrix used to transform the sketch plane.</param>
        /// <returns>Command results containing data about whether command executed successfully and reasons for failure.</returns>
        [ScriptGeneratorMethodId(1)]
        [LocalizedParameter("matrix", "ScriptMatrix")]
        public static CommandResult TransformSketchPlane(Matrix matrix)
        {
            TransformSectionPlaneCommand command = new TransformSectionPlaneCommand(InteractionWindow.ActiveWindow);
            // This overload reports a missing section datum as a false result, while the axis,
            // rotate and orient helpers throw in that case.
            IDatum sectionDatumForTransform = SectionPlaneHelper.GetSectionDatumForTransform(InteractionWindow.ActiveWindow);
            if(sectionDatumForTransform != null)
            {
                // Only the section datum is transformed. Both evaluation collections are empty, so
                // no model objects move with it.
                command.Update(InteractionWindow.ActiveWindow, new Collection<IEvaluation>(), Matrix.Unwrap("", matrix),
                               new Collection<IEvaluation>(), new TransformCommandOptions(), sectionDatumForTransform,
                               false);
                Session.Current.ExecuteCommand(command);
                return new CommandResult(true);
            }
            return new CommandResult(false);
        }

        /// <summary>
        /// Transforms the sketch plane, then modifies the plane in any way necessary to represent the new plane.
        /// </summary>
        /// <param name="matrix">The matrix used to transform the sketch plane.</param>
        /// <param name="plane">The plane that will be transformed by the matrix.</param>
        /// <returns>Command results containing data about whether command executed successfully and reasons for failure.</returns>
        [ScriptGeneratorMethodId(2)]
        [LocalizedParameter("matrix", "ScriptMatrix")]
        [LocalizedParameter("plane", "ScriptPlane")]
        public static CommandResult TransformSketchPlane(Matrix matrix,
                                                         Plane plane)
        {
            // The plane is set first, because the matrix overload transforms whatever section
            // datum is current at that moment.
            SetSketchPlane(plane, null);
            return TransformSketchPlane(matrix);
        }

        /// <summary>
        /// Moves the sketch plane to an intersection with a target object and orients it parallel to the selection.
        /// </summary>
        /// <param name="selection">The selection with which to align the sketch plane</param>
        /// <returns>Command results containing data about whether command executed successfully and reasons for failure.</returns>
        [ScriptGeneratorMethodId(17)]
        [SelectionValidationAttribute2("ViewHelper", "selection", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
        public static CommandResult TransformSketchPlaneUpTo(
            ISelection selection)
        {
            // The origin is captured before any move, because the translation is measured from it.
            // For example, origin (0,0,5) and move-to point (0,0,12) give a translation of
            // (0,0,7).
            Plane sketchPlane = GetSketchPlane();
            if (sketchPlane == null)
            {
                throw new ArgumentException("Could not find sketch plane to transform");
            }
            Point sketchPlaneOrigin = sketchPlane.Frame.Origin;
            IEvaluation target = selection.GetEvaluations().FirstOrDefault();
            if (target == null)
            {
                throw new ArgumentException("Selection must contain exactly one item");
            }
            // Only the first evaluation is used. Extra items produce a warning, not an error.
            if (selection.Items.Count > 1)
            {
                Session.Current.ScriptingContext.ActiveEnvironment.WarningMessage(
                    "Warning: the TransformSketchPlaneUpTo command expects a single selection, other items ignored.");
            }
            // Converts the API point into the internal type that TransformHelper expects.
            var point3d = Point.Unwrap("point", sketchPlaneOrigin);
            // A null result means no move-to point exists for this target, and it is reported as
            // an exception rather than a failed result.
            Point3D? moveToPoint = TransformHelper.GetMoveToPoint(target, point3d);
            if (!moveToPoint.HasValue)
            {
                throw new ArgumentException("Unable to move plane");
            }
            return
                TransformSketchPlane(
                    Matrix.Wrap(
                        OblaLio.Geometry.Matrix.CreateTranslation(moveToPoint.Value - point3d)));
        }
        
        /// <summary>
        /// Orients the sketch plane to a target object.
        /// </summary>
        /// <param name="selection">The selection to orients the sketch plane to</param>
        /// <returns>Command results containing data about whether command executed successfully and reasons for failure.</returns>
        [ScriptGeneratorMethodId(23)]
        [SelectionValidationAttribute2("ViewHelper", "selection", SelectionType.All, 0, default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
        public static CommandResult OrientSketchPlaneUpTo(
            ISelection selection)
        {
            IEvaluation target = selection.GetEvaluations().FirstOrDefault();
            if (target == null)
            {
                throw new ArgumentException("Selection must contain exactly one item");
            }
            if (selection.Items.Count > 1)
            {
                Session.Current.ScriptingContext.ActiveEnvironment.WarningMessage(
                    "Warning: the OrientSketchPlaneUpTo command expects a single selection, other items ignored.");
            }
            IDatum transformDatum = SectionPlaneHelper.GetSectionDatumForTransform(InteractionWindow.ActiveWindow);
            if (transformDatum == null)
            {
                throw new ArgumentException("Could not find sketch plane to transform");
            }
            OblaLio.Geometry.Matrix m;
            // The current sketch plane is passed unwrapped as the reference for the direction. The
            // matrix m is meaningful only when this returns true.
            bool result = TransformHelper.TryGetDirectionForMoveUpto(transformDatum, target, WrapperHelper.RemoveWrapper(GetSketchPlane()), null, false, out m);
            if(!result)
            {
                throw new ArgumentException("Unable to determine translation from selection");
            }
            return TransformSketchPlane(Matrix.Wrap(m));
        }

        /// <summary>
        /// Transforms the sketch plane along an axis.
        /// </summary>
        /// <param name="axis">The axis defined by the x, y, and z coordinates of the transformation</param>
        /// <param name="distance">Distance along the axis to translate the sketch plane</param>
        /// <returns>Command results containing data about whether command executed successfully and reasons for failure.</returns>
        [ScriptGeneratorMethodId(24)]
        [LocalizedParameter("axis", "ScriptAxis")]
        [LocalizedParameter("distance", "ScriptDistance")]
        public static CommandResult TransformSectionPlaneAlongAxis(
            Commands.HandleAxis axis,
            double distance)
        {
            IDatum sectionDatumForTransform = SectionPlaneHelper.GetSectionDatumForTransform(InteractionWindow.ActiveWindow);
            if(sectionDatumForTransform == null)
            {
                throw new ArgumentException("Could not find sketch plane to transform");
            }
            Vector diff;
            switch (axis)
            {
                case HandleAxis.X:
                    // The axis direction is scaled by the signed distance, so a negative distance
                    // moves the plane the opposite way. For example, distance 2 with DirX (1,0,0)
                    // gives the translation (2,0,0).
                    diff = distance*sectionDatumForTransform.Plane.DirX.UnitVector;
                    break;
                case HandleAxis.Y:
                    diff = distance*sectionDatumForTransform.Plane.DirY.UnitVector;
                    break;
                case HandleAxis.Z:
                    diff = distance*sectionDatumForTransform.Plane.DirZ.UnitVector;
                    break;
                default:
                    // Only X, Y and Z are accepted. Any other HandleAxis value throws before a
                    // transform is attempted.
                    throw new ArgumentException("Invalid axis");
            }
            return TransformSketchPlane(Matrix.CreateTranslation(OblaLio.Api.V23.Geometry.Vector.Wrap(diff)));
        }

        /// <summary>
        /// Rotates the sketch plane about an axis.
        /// </summary>
        /// <param name="axis">The axis defined by the x, y, and z coordinates of the transformation</param>
        /// <param name="angle">Angle, in radians, to rotate the sketch plane</param>
        /// <returns>Command results containing data about whether command executed successfully and reasons for failure.</returns>
        [ScriptGeneratorMethodId(25)]
        [LocalizedParameter("axis", "ScriptAxis")]
        [LocalizedParameter("angle", "ScriptAngle")]
        public static CommandResult RotateSectionPlaneAboutAxis(
            Commands.HandleAxis axis,
            double angle)
        {
            IDatum sectionDatumForTransform = SectionPlaneHelper.GetSectionDatumForTransform(InteractionWindow.ActiveWindow);
            if (sectionDatumForTransform == null)
            {
                throw new ArgumentException("Could not find sketch plane to transform");
            }
            Direction dir;
            switch (axis)
            {
                case HandleAxis.X:
                    dir = sectionDatumForTransform.Plane.DirX;
                    break;
                case HandleAxis.Y:
                    dir = sectionDatumForTransform.Plane.DirY;
                    break;
                case HandleAxis.Z:
                    dir = sectionDatumForTransform.Plane.DirZ;
                    break;
                default:
                    throw new ArgumentException("Invalid axis");
            }
            // The rotation line passes through the plane's own origin along the chosen axis, so
            // the origin stays fixed. The angle is in radians, so pi/2 is a quarter turn.
            Matrix m = Matrix.CreateRotation(OblaLio.Api.V23.Geometry.Line.Wrap(OblaLio.Geometry.Line.Create(sectionDatumForTransform.Plane.Origin, dir)), angle);
            return TransformSketchPlane(m);
        }
        
        /// <summary>
        /// Inverts the visibility of each part in the document.
        /// </summary>
        /// <returns>Command results containing data about whether command executed successfully and reasons for failure.</returns>
        [ScriptGeneratorMethodId(18)]
        public static CommandResult InvertVisibility()
        {
            return new CommandResult(new InvertVisibilityCommandInitializer().Execute());
        }

        /// <summary>
        /// Translates the sketch plane a given distance.
        /// </summary>
        /// <param name="distance">Distance to move the sketch plane.</param>
        /// <returns>Command results containing data about whether command executed successfully and reasons for failure.</returns>
        public static CommandResult TranslateSketchPlane(double distance)
        {
            TransformSectionPlaneCommand command = new TransformSectionPlaneCommand(InteractionWindow.ActiveWindow);
            IDatum sectionDatumForTransform = SectionPlaneHelper.GetSectionDatumForTransform(InteractionWindow.ActiveWindow);
            if (sectionDatumForTransform != null)
            {
                // The move follows the plane's Direction scaled by distance. For example,
                // Direction (0,0,1) and distance 3 give the translation (0,0,3), and distance 0
                // gives an identity move.
                Vector translation = sectionDatumForTransform.Plane.Direction * distance;
                command.Update(InteractionWindow.ActiveWindow, new Collection<IEvaluation>(),
                    OblaLio.Geometry.Matrix.CreateTranslation(translation),
                    new Collection<IEvaluation>(), new TransformCommandOptions(), sectionDatumForTransform,
                    false);
                Session.Current.ExecuteCommand(command);
                return new CommandResult(true);
            }
            // Returns a false result, without throwing, when there is no section datum to move.
            return new CommandResult(false);
        }

        /// <summary>
        /// Zooms in on the given selection, or on the current selection if none is given, in the active window.
        /// </summary>
        public static void ZoomToEntity(ISelection selection = null)
        {
            // The selection swap and the zoom run as one task on the main thread. The active
            // selection is then never left replaced between the steps.
            ScriptHelper.ExecuteAllOnMainThread( new Task( () =>
                {
                    // The active selection is saved first, so a temporary selection can be undone
                    // after zooming.
                    Selection.Selection previousSelection = Selection.Selection.GetActive();
                    if(selection != null)
                    {
                        selection.SetActive();
                    }
                    Window.ActiveWindow.ZoomSelection();
                    // The earlier selection is restored only when a selection was passed in. With
                    // null, the current selection is zoomed and left untouched.
                    if(selection != null)
                    {
                        previousSelection.SetActive();
                    }
                })
            );
        }

        /// <summary>
        /// Gets the current projection matrix.
        /// </summary>
        /// <returns>Projection matrix.</returns>
        public static Matrix GetCurrentProjection()
        {
            return Window.ActiveWindow.Projection;
        }

        /// <summary>
        /// Sets the projection.
        /// </summary>
        /// <param name="projection">Projection matrix.</param>
        [ScriptGeneratorMethodId(11)]
        public static void SetProjection(Matrix projection)
        {
            // This is the same as the longer overload with no zoom to extent and no animation.
            Window.ActiveWindow.SetProjection(projection, false, false);
        }

        /// <summary>
        /// Sets the projection.
        /// </summary>
        /// <param name="projection">The projection.</param>
        /// <param name="zoomToExtent">Whether to zoom such that all visible objects in the design fit in the current view.</param>
        /// <param name="animate">Whether to transition to the new projection.</param>
        /// <remarks>
        /// Note: Zooming to the extent of visible objects will include any hidden axes and design views, but will exclude 
        /// any hidden solids
        /// </remarks>
        public static void SetProjection(Matrix projection, bool zoomToExtent = false, bool animate = false)
        {
            Window.ActiveWindow.SetProjection(projection, zoomToExtent, animate);
        }

        /// <summary>
        /// Sets the projection.
        /// </summary>
        /// <param name="viewPlane">The view plane to center the view.</param>
        /// <param name="viewSize">The mininum spherical volume that will fit the current view.</param>
        public static void SetProjection(Frame viewPlane, double viewSize)
        {
            Window.ActiveWindow.SetProjection(viewPlane, viewSize);
        }

        /// <summary>
        /// Sets the projection.
        /// </summary>
        /// <param name="projection">The projection.</param>
        /// <param name="zoomToExtent">Whether to zoom such that all visible objects in the design fit in the current view.</param>
        /// <param name="animate">Whether to transition to the new projection.</param>
        /// <remarks>
        /// Note: Zooming to the extent of visible objects will include any hidden axes and design views, but will exclude 
        /// any hidden solids
        /// </remarks>
        public static void SetProjection(ViewProjection projection, bool zoomToExtent = false, bool animate = false)
        {
            // The named projection is turned into its predefined matrix and then applied through
            // the matrix overload.
            SetProjection(GetProjection(projection), zoomToExtent, animate);
        }

        /// <summary>
        /// Create a named view with default settings in the current window 
        /// </summary>
        /// <param name="name">The name of the view</param>
        public static void CreateNamedView(string name)
        {
            // The shortcut, the stored content flags and the restore behaviour all come from the
            // user's default view settings.
            CreateOrModifyNamedViewCommandArgs node = new CreateOrModifyNamedViewCommandArgs(-1, name, UserSettings.Default.DefaultViewStateShortcut,
                string.Empty, ViewStateFormMode.Create, UserSettings.Default.DefaultViewStateStoreOrientation, UserSettings.Default.DefaultViewStateStoreEntityVisibility,
                UserSettings.Default.DefaultViewStateStoreEntityGraphics, UserSettings.Default.DefaultViewStateStoreLayerGraphics, UserSettings.Default.DefaultViewStateRestoreVisibilityBehavior);
            CreateOrModifyNamedViewCommand.Execute(InteractionWindow.ActiveWindow, node); 
        }

        /// <summary>
        /// Activates an existing named view in the current window
        /// </summary>
        /// <param name="name">The name of the view</param>
        /// <param name="zoomToExtent">Whether to zoom such that all visible objects in the design fit in the current view.</param>
        /// <param name="animate">Whether to transition to the new projection.</param>
        /// <returns>Whether the view was found and actived</returns>
        public static bool ActivateNamedView(string name, bool zoomToExtent = false, bool animate = false)
        {
            // Names are compared with string equality, which is exact and case-sensitive. If
            // several views share a name, the first one found is used.
            NamedProjectionView namedView = NamedProjectionView.GetAllProjectionViews(PartGeneral.Unwrap("part", Window.ActiveWindow.ActiveContext.ActivePart))
                .FirstOrDefault(n => n.Name == name);
            // An unknown name leaves the projection unchanged and reports false.
            if (namedView == null)
                return false;

            SetProjection(Matrix.Wrap(namedView.GetProjection(InteractionWindow.ActiveWindow)), zoomToExtent, animate);
            return true;
        }

        /// <summary>
        /// Returns a list of View Names
        /// </summary>
        public static ICollection<string> ViewNames
        {
            get
            {
                // The names are copied into a new list, so later changes to the views do not alter
                // the returned collection.
                return
                    NamedProjectionView.GetAllProjectionViews(PartGeneral.Unwrap("part", Window.ActiveWindow.ActiveContext.ActivePart))
                        .Select(n => n.Name).ToList();
            }
        }

        /// <summary>
        /// Maps each ViewProjection value to its predefined matrix.
        /// </summary>
        private static Matrix GetProjection(ViewProjection projection)
        {
            switch (projection)
            {
                case ViewProjection.Top: return OblaLio.Api.V23.ViewProjection.Top;
                case ViewProjection.Bottom: return OblaLio.Api.V23.ViewProjection.Bottom;
                case ViewProjection.Front: return OblaLio.Api.V23.ViewProjection.Front;
                case ViewProjection.Back: return OblaLio.Api.V23.ViewProjection.Back;
                case ViewProjection.Left: return OblaLio.Api.V23.ViewProjection.Left;
                case ViewProjection.Right: return OblaLio.Api.V23.ViewProjection.Right;
                case ViewProjection.Trimetric: return OblaLio.Api.V23.ViewProjection.Trimetric;
                case ViewProjection.Isometric: return OblaLio.Api.V23.ViewProjection.Isometric;
                // A value outside the defined members, for example from a cast integer, throws
                // here rather than picking a default view.
                default: throw new ArgumentOutOfRangeException("projection", projection, null);
            }
        }

        /// <summary>
        /// The view projection to use
        /// </summary>
        public enum ViewProjection
        {
            /// <summary>
            /// Top view
            /// </summary>
            Top,
            /// <summary>
            /// Bottom view
            /// </summary>
            Bottom,
            /// <summary>
            /// Front view
            /// </summary>
            Front,
            /// <summary>
            /// Back view
            /// </summary>
            Back,
            /// <summary>
            /// Left view
            /// </summary>
            Left,
            /// <summary>
            /// Right view
            /// </summary>
            Right,
            /// <summary>
            /// Trimetric view
            /// </summary>
            Trimetric,
            /// <summary>
            /// Isometric view
            /// </summary>
            Isometric,
        }
}
}
