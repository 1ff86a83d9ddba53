using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Plane = OblaLio.Api.V16.Geometry.Plane;

namespace OblaLio.Api.V16.Scripting.Helpers
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Provides tools for manipulating the active view.
    /// </summary>
    public static class ViewHelper
    {
        /// <summary>
        /// Indicates the view projection type.
        /// </summary>
        public enum ViewProjection
        {
            /// <summary>
            ///  View from the top
            /// </summary>
            Top,
            /// <summary>
            /// View from the bottom
            /// </summary>
            Bottom, 
            /// <summary>
            /// View from the front
            /// </summary>
            Front,  
            /// <summary>
            /// View from the back
            /// </summary>
            Back,   
            /// <summary>
            /// View from the left
            /// </summary>
            Left,   
            /// <summary>
            /// View from the right
            /// </summary>
            Right,  
            /// <summary>
            /// View from trimetric direction
            /// </summary>
            Trimetric,  
            /// <summary>
            /// View from isometric direction
            /// </summary>
            Isometric, 
        }

        /// <summary>
        /// Sets the selected items to AlwaysVisible or Hidden
        /// </summary>
        /// <param name="selection"></param>
        /// <param name="vType"></param>
        /// <param name="inSelectedView"> </param>
        public static void SetObjectVisibility(ISelection selection, VisibilityType vType, bool inSelectedView = false)
        {
            // Null means the command leaves the always-visible flag unchanged; only AlwaysVisible
            // maps to true and only Hide maps to false, so any other VisibilityType falls through
            // as null.
            bool? alwaysVisible = null;
            if (vType == VisibilityType.AlwaysVisible)
                alwaysVisible = true;
            else if (vType == VisibilityType.Hide)
                alwaysVisible = false;

            // The evaluations are copied into an array before the command is built, so later
            // changes to the selection do not alter what the command acts on.
            var command = new ChangeObjectVisibilityCommandInitializer(
                SelectionMethods.GetEvaluations(selection).ToArray(),
                alwaysVisible, inSelectedView, false
                );
            command.Execute();
        }

        /// <summary>
        /// Hides all items except the selected item
        /// </summary>
        /// <param name="selection"></param>
        public static void HideOthers(ISelection selection)
        {
            // Everything outside the given evaluations is hidden; an empty selection passes an
            // empty array, and what that hides depends on the command.
            var command = new HideOthersCommandInitializer(SelectionMethods.GetEvaluations(selection).ToArray());
            command.Execute();
        }

        /// <summary>
        /// Shows all hidden items
        /// </summary>
        public static void ShowAll()
        {
            // Takes no selection and acts on every hidden item in the active window.
            var command = new ShowAllCommandInitializer();
            command.Execute();
        }

        /// <summary>
        /// Sets the ScSuppressForPhysics attribute for all components in a selection explicitly.
        /// </summary>
        /// <param name="selection"></param>
        /// <param name="suppress">True to set ScSuppressAttribute to 1, False to remove the attribute entirely</param>
        /// <remarks>Setting the attribute outside of the Simulate session causes a prompt and explicit bodies to get swapped to parameterized bodies. It is better to do this only while in the Simulate context.</remarks>
        public static void SetSuppressForPhysics(ISelection selection, bool suppress)
        {
            // The window is read once and passed to the command, so it acts on the window that was
            // active when the call began.
            var activeNonGhostWindow = InteractionWindow.ActiveWindow;
            var data =
                SelectionMethods.GetEvaluations(selection)
                                .Select(e => new SelectionPoint(e))
                                .ToList();

            // When suppress is false the attribute is removed rather than set to zero, as the
            // parameter documentation states.
            var command = new SetSuppressAttributeCommandInitializer(
                activeNonGhostWindow, data,
                suppress
                );
            command.Execute();
        }

        /// <summary>
        /// Locks the specified body
        /// </summary>
        /// <param name="selection"></param>
        /// <param name="lockType">True to lock the body, false to unlock the body</param>
        public static void LockBodies(ISelection selection, bool lockType)
        {
            // The window is captured before the selection is converted, and both are handed to the
            // command together.
            var activeNonGhostWindow = InteractionWindow.ActiveWindow;
            var data =
                SelectionMethods.GetEvaluations(selection)
                                .Select(e => new SelectionPoint(e))
                                .ToList();

            // The boolean maps straight onto the two lock states: true gives Locked, false gives
            // Unlocked.
            var command = new LockBodiesCommandInitializer(
                              activeNonGhostWindow,
                              lockType ? ModificationLockType.Locked : ModificationLockType.Unlocked, data);
            command.Execute();
        }

        internal static ISectionPlane TrySetPlaneFromSelection(ICollection<SelectionPoint> selection)
        {
            // An empty secondary selection is passed, so the plane comes from the primary
            // selection alone; a null here means the selection does not define a plane.
            IPlane tgt = ToolPlaneFactory.TryGetSectionPlaneWithSecondarySelection(selection, new List<SelectionPoint>()) as IPlane;
            if (tgt == null) return null;
            // First() throws on an empty collection, but that cannot happen here because the
            // factory returned a plane before this line runs.
            IEvaluation evaluation = selection.First().Target;
            // The plane is bound to the eval space of the first selected item inside the active
            // window's root context; if no such space is found, there is no section plane.
            IEvalSpace nativeEvalSpace = NativeContextHelper.GetNativeEvalSpace(InteractionWindow.ActiveWindow.RootContext, evaluation);
            // Returning null lets the caller build the section command with no plane.
            if (nativeEvalSpace == null) return null;
            return SectionPlane.Create(nativeEvalSpace, tgt);
        }

        /// <summary>
        /// Sets the view into a sketch mode, also sets the plane to be the currently selected face or plane.
        /// </summary>
        /// <param name="thing">The selection containing the face or plane to set.</param>
        /// <returns>A command result indicating success or failure and the affected objects</returns>
        /// <remarks>Methods creating SketchCurves must be called from a main thread.</remarks>
        public static SetViewModeCommandResult SetSketchPlane(ISelection thing)
        {
            // The plane lookup may return null, and in that case the command is built with no
            // plane instead of failing here.
            var sketchSetCommand = new ShowSectionCommand(InteractionWindow.ActiveWindow, SectionMode.Sketch,
                                                          TrySetPlaneFromSelection(
                                                              thing.GetEvaluations()
                                                                       .Select(e => new SelectionPoint(e))
                                                                       .ToList()));

            // The three trackers take a snapshot of the document before the command runs. They
            // must be initialized before ExecuteCommand, or GetChanges would have no baseline to
            // compare against.
            var bodies = new ObjectTracker<INominalBody>(((IHostWindow)InteractionWindow.ActiveWindow).Document);
            var faces = new ObjectTracker<INominalFace>(((IHostWindow)InteractionWindow.ActiveWindow).Document);
            var sketches = new ObjectTracker<ISketchCurve>(((IHostWindow)InteractionWindow.ActiveWindow).Document);
            bodies.Initialize();
            faces.Initialize();
            sketches.Initialize();
            Session.Current.ExecuteCommand(sketchSetCommand);

            // The removed lists are filled but never used; only added and changed items go into
            // the result.
            List<INominalBody> addedBodies = new List<INominalBody>();
            List<INominalBody> removedBodies = new List<INominalBody>();
            List<INominalBody> changedBodies = new List<INominalBody>();
            List<INominalFace> addedFaces = new List<INominalFace>();
            List<INominalFace> removedFaces = new List<INominalFace>();
            List<INominalFace> changedFaces = new List<INominalFace>();
            List<ISketchCurve> addedSketches = new List<ISketchCurve>();
            List<ISketchCurve> removedSketches = new List<ISketchCurve>();
            List<ISketchCurve> changedSketches = new List<ISketchCurve>();
            bodies.GetChanges(addedBodies, removedBodies, changedBodies);
            faces.GetChanges(addedFaces, removedFaces, changedFaces);
            sketches.GetChanges(addedSketches, removedSketches, changedSketches);
            // Union removes duplicates, so an item reported as both added and changed appears only
            // once. Success is always reported as true, and faces are gathered but not returned.
            var scriptResult = new SetViewModeCommandResult(true, addedSketches.Union(changedSketches).ToList(), addedBodies.Union(changedBodies).ToList());
            return scriptResult;
        }

        /// <summary>
        /// Sets the view into a sketch mode with the specified plane.
        /// </summary>
        /// <param name="plane">The plane to set</param>
        /// <param name="commandInfo">Command info tag for listening in to the command</param>
        /// <returns>A command result indicating success or failure and the affected objects</returns>
        /// <remarks>Methods creating SketchCurves must be called from a main thread.</remarks>
        public static SetViewModeCommandResult SetSketchPlane(Plane plane, ICommandInfo commandInfo = null) 
        {
            return SetViewMode(InteractionMode.Sketch, plane, commandInfo);
        }

        /// <summary>
        /// Changes the interaction mode of the active window
        /// </summary>
        /// <param name="mode">The mode to set the active window to</param>
        /// <param name="commandInfo">Command info for listening to the results of a command</param>
        /// <returns>A command result indicating success or failure and the affected objects</returns>
        /// <remarks>Methods creating SketchCurves must be called from a main thread.</remarks>
        public static SetViewModeCommandResult SetViewMode(InteractionMode mode, ICommandInfo commandInfo = null)
        {
            // Changes the mode without supplying a plane; only the mode and the commandInfo
            // listener are passed on.
            var command = new ShowSectionCommandInitializer(
                InteractionWindow.ActiveWindow,
            InteractionModeHelper.GetInternalMode(mode), info: commandInfo);

            // Execute runs before the two AddedItems reads, because the arguments are evaluated in
            // order, so the lists show what this command added.
            return
                new SetViewModeCommandResult(command.Execute(), 
                                             command.AddedItems.OfType<ISketchCurve>().ToList(),
                                             command.AddedItems.OfType<INominalBody>().ToList());
        }
        /// <summary>
        /// Changes the interaction mode of the active window
        /// </summary>
        /// <param name="mode">The mode to set the active window to</param>
        /// <param name="sketchPlane">The sketching plane when in sketch mode or the plane at which to put the section in split planes mode</param>
        /// <param name="commandInfo">Command info for listening to the results of a command</param>
        /// <returns>A command result indicating success or failure and the affected objects</returns>
        /// <remarks>Methods creating SketchCurves must be called from a main thread.</remarks>
        public static SetViewModeCommandResult SetViewMode(InteractionMode mode, Plane sketchPlane, ICommandInfo commandInfo = null)
        {
            // A null plane is passed through as a null section plane. Any other plane is bound to
            // the root part of the active design context.
            var command = new ShowSectionCommandInitializer(
            InteractionWindow.ActiveWindow,
            InteractionModeHelper.GetInternalMode(mode),
            sketchPlane == null ? null : SectionPlane.Create(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().RootPart, Plane.Unwrap("plane", sketchPlane)), true, 
            info: commandInfo);

            return
                new SetViewModeCommandResult(command.Execute(),
                                             command.AddedItems.OfType<ISketchCurve>().ToList(),
                                             command.AddedItems.OfType<INominalBody>().ToList());
        }

        /// <summary>
        /// Returns the current interaction mode of the active window.
        /// </summary>
        /// <returns>The interaction mode for the window.</returns>
        public static InteractionMode GetViewMode() { return Window.ActiveWindow.InteractionMode; }

        /// <summary>
        /// Gets the current sketch plane.
        /// </summary>
        /// <returns>If we're in sketch mode then the current sketch plane, otherwise null.</returns>
        public static Plane GetSketchPlane()
        {
            // Any active section plane is returned, not just one in sketch mode; null means there
            // is no section plane.
            if (InteractionWindow.ActiveWindow.SectionPlane == null) return null;
            return Plane.Wrap(InteractionWindow.ActiveWindow.SectionPlane.Plane);
        }

        /// <summary>
        /// When in sketch mode transforms the sketch plane by the specified transform matrix.
        /// </summary>
        /// <param name="matrix">The transform to apply to the sketch plane.</param>
        /// <returns>A command result indicating success or failure</returns>
        public static CommandResult TransformSketchPlane(Geometry.Matrix matrix)
        {
            // The command is built first, but it only runs if there is a datum to move.
            var tsk = new TransformSectionPlaneCommand(InteractionWindow.ActiveWindow);
            var datum = SectionPlaneHelper.GetSectionDatumForTransform(InteractionWindow.ActiveWindow);
            // When there is no section datum, nothing runs and the result is a failure rather than
            // an exception.
            if (datum != null)
            {
                // The empty evaluation lists mean only the datum itself is moved.
                tsk.Update(InteractionWindow.ActiveWindow, new List<IEvaluation>(), Geometry.Matrix.Unwrap("", matrix), new List<IEvaluation>(), new TransformCommandOptions(false, false, false, default(ModificationOptions)), datum, false);
                Session.Current.ExecuteCommand(tsk);
                return new CommandResult(true);
            }
            return new CommandResult(false);
        }

        /// <summary>
        /// When in sketch mode translates the sketch plane by the specified distance.
        /// </summary>
        /// <param name="distance">The distance to translate by.</param>
        /// <returns>A command result indicating success or failure</returns>
        public static CommandResult TranslateSketchPlane(double distance)
        {

            var tsk = new TransformSectionPlaneCommand(InteractionWindow.ActiveWindow);
            var datum = SectionPlaneHelper.GetSectionDatumForTransform(InteractionWindow.ActiveWindow);
            if (datum != null)
            {
                // The move is along the plane's direction. For example, a distance of 2 gives an
                // offset of 2 times the direction vector, and a negative distance moves the other
                // way.
                var translate = datum.Plane.Direction * distance;
                tsk.Update(InteractionWindow.ActiveWindow, new List<IEvaluation>(), OblaLio.Geometry.Matrix.CreateTranslation(translate), new List<IEvaluation>(), new TransformCommandOptions(false, false, false, default(ModificationOptions)), datum, false);
                Session.Current.ExecuteCommand(tsk);
                return new CommandResult(true);
            }
            return new CommandResult(false);
        }

        /// <summary>
        /// Zooms to the entity in the active selection in the active window.
        /// </summary>
        /// <param name="selection">Optional selection to use as the active selection when the zoom is performed.</param>
        public static void ZoomToEntity(ISelection selection = null)
        {
            // The current active selection is saved first, so it can be put back after zooming to
            // a temporary selection.
            var normied = Selection.Selection.GetActive();
            if (selection != null)
            {
                // The zoom acts on the active selection, so the given selection must be made
                // active before ZoomSelection is called.
                selection.SetActive();
            }

            Window.ActiveWindow.ZoomSelection();

            // The earlier selection is restored only when it was replaced. An exception in
            // ZoomSelection skips the restore, because there is no try/finally.
            if (selection != null)
            {
                normied.SetActive();
            }
        }

        /// <summary>
        /// Gets the current projection matrix for the active window.
        /// </summary>
        /// <returns>A projection matrix</returns>
        public static Geometry.Matrix GetCurrentProjection()
        {
            return Window.ActiveWindow.Projection;
        }

        /// <summary>
        /// Sets the active view with the input projection.
        /// </summary>
        /// <param name="projection"></param>
        /// <param name="zoomToExtent"></param>
        /// <param name="animate"></param>
        public static void SetProjection(Geometry.Matrix projection, bool zoomToExtent = false, bool animate = false)
        {
            Window.ActiveWindow.SetProjection(projection, zoomToExtent, animate);
        }

        /// <summary>
        /// Sets the active view with the specified coordinate frame and extent.
        /// </summary>
        /// <param name="viewPlane">Coordinate frame to set the view to</param>
        /// <param name="viewSize">Height of the view</param>
        public static void SetProjection(Geometry.Frame viewPlane, double viewSize)
        {
            Window.ActiveWindow.SetProjection(viewPlane, viewSize);
        }
        /// <summary>
        /// Sets the active view with the specified view projection type.
        /// </summary>
        /// <param name="projection"></param>
        /// <param name="zoomToExtent"></param>
        /// <param name="animate"></param>
        public static void SetProjection(ViewProjection projection, bool zoomToExtent = false, bool animate = false)
        {
            // The enum value is mapped to a fixed matrix and then goes through the matrix
            // overload.
            SetProjection(GetProjection(projection), zoomToExtent, animate);
        }

        private static Geometry.Matrix GetProjection(ViewProjection projection)
        {
            switch (projection)
            {
                case ViewProjection.Top: return OblaLio.Api.V16.ViewProjection.Top;
                case ViewProjection.Bottom: return OblaLio.Api.V16.ViewProjection.Bottom;
                case ViewProjection.Front: return OblaLio.Api.V16.ViewProjection.Front;
                case ViewProjection.Back: return OblaLio.Api.V16.ViewProjection.Back;
                case ViewProjection.Left: return OblaLio.Api.V16.ViewProjection.Left;
                case ViewProjection.Right: return OblaLio.Api.V16.ViewProjection.Right;
                case ViewProjection.Trimetric: return OblaLio.Api.V16.ViewProjection.Trimetric;
                case ViewProjection.Isometric: return OblaLio.Api.V16.ViewProjection.Isometric;
            }

            // Reached only for values outside the defined enum members, such as a cast integer.
            throw new System.ArgumentOutOfRangeException("projection", projection, null);
        }

        /// <summary>
        /// Creates a named view with the given name.
        /// </summary>
        /// <param name="name"></param>
        public static void CreateNamedView(string name)
        {
            // The -1 id together with the user's default settings makes this a new view; the
            // shortcut and the stored parts all come from the defaults.
            var newArgs = new CreateOrModifyNamedViewCommandArgs(-1, name, UserSettings.Default.DefaultViewStateShortcut, string.Empty, OblaLio.Commands.ViewStateFormMode.All,
                                                                UserSettings.Default.DefaultViewStateStoreOrientation,
                                                                UserSettings.Default.DefaultViewStateStoreEntityVisibility,
                                                                UserSettings.Default.DefaultViewStateStoreEntityGraphics,
                                                                UserSettings.Default.DefaultViewStateStoreLayerGraphics,
                                                                UserSettings.Default.DefaultViewStateRestoreVisibilityBehavior);

            CreateOrModifyNamedViewCommand.Execute(InteractionWindow.ActiveWindow, newArgs);
        }

        /// <summary>
        /// Sets the current view to the named view indicated by the name.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="zoomToExtent"></param>
        /// <param name="animate"></param>
        /// <returns>True if the view was found, false if not.</returns>
        public static bool ActivateNamedView(string name, bool zoomToExtent = false, bool animate = false)
        {
            // Matching is case-sensitive and exact, and the first match is used when names repeat.
            var namedView = NamedProjectionView.GetAllProjectionViews(PartGeneral.Unwrap("part", Window.ActiveWindow.ActiveContext.ActivePart)).FirstOrDefault(n => n.Name == name);
            if (namedView == null) return false;
            // The stored view is turned into a projection for the active window before it is
            // applied.
            SetProjection(Geometry.Matrix.Wrap(namedView.GetProjection(InteractionWindow.ActiveWindow)), zoomToExtent, animate);
            return true;
        }

        /// <summary>
        /// Gets the names of all existing named views.
        /// </summary>
        public static ICollection<string> ViewNames { get { return NamedProjectionView.GetAllProjectionViews(PartGeneral.Unwrap("part", Window.ActiveWindow.ActiveContext.ActivePart)).Select(n => n.Name).ToList(); }}
    }
}
