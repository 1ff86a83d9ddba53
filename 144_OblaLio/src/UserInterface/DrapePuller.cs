/*
 * Drives a drape pull: when a face is selected and the secondary selection resolves to one target
 * body, SetupHandles places a single drape handle at the centre of the selection box. StartPull
 * resets the shared command, each Pull updates that same command as a preview from the drag
 * distance and the handle's negated draft angle, and EndPull switches preview off and applies it
 * to the session. Render reads the command's shadow curves, and while dragging its projected
 * curves, so the drawn preview follows the latest update.
 */
using System;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    internal class DrapePuller : BasePuller
    {
        /// <summary>
        /// Created once per puller and reused for every drag; Pull hands back this same instance,
        /// so its state runs from StartPull's Reset through to EndPull.
        /// </summary>
        private readonly DrapeSurfaceCommand command;

        public DrapePuller(PullTool tool)
            : base(tool)
        {
            command = new DrapeSurfaceCommand(Window.RootContext);
        }

        public override bool IgnorePreselection
        {
            // Once anything is selected, hover preselection is ignored so handles and text follow
            // the committed selection.
            get { return Tool.SelectionCache.Selection.Count > 0; }
        }

        public override IInteractionHandler SelectedHandle
        {
            get { return Handles.Count == 0 ? null : Handles[0]; }
        }

        public override string Text
        {
            get
            {
                // The count includes preselected faces; exactly 1 picks the singular resource, any
                // other count the plural, with the count formatted in.
                int count = SelectionCache.SelectedOrPreselectedFaces.Count;
                return String.Format(count == 1
                    ? Properties.Resources.PullActionDraftFace
                    : Properties.Resources.PullActionDraftFacess, count);
            }
        }

        public override void SetupHandles()
        {
            base.SetupHandles();

            var face = SelectionCache.FirstSelectedFace;
            var body = TargetNomBody;
            // Both are required; TargetNomBody is null unless the secondary selection is exactly
            // one body or one face.
            if (face != null && body != null)
            {
                // Find size of designated object
                var selectBox = OrientationHelper.GetSelectionBox(SelectionCache.SelectionOrPreselection);

                // Find extract direction
                var normal = FaceGeometry.Normal(face.ModelerFace);

                // Find parameter dragger position's coordinate in orient coords
                var box = selectBox.Box;
                // The box centre is mapped through the selection frame's transform to give the
                // handle origin.
                var origin = Matrix.CreateTransformToFrame(selectBox.Frame)*box.Center;

                // Create direction and depth for handle. Since drag start point will be box center on offset
                // face, ignore any starting depth.
                IFrame frame = selectBox.Frame;
                var handle = new PullDrapeHandle(Window, origin, face, body, frame, null, null);
                Handles.Add(handle);
            }
        }

        public override void StartPull(IInteractionHandler handle)
        {
            base.StartPull(handle);
            // Clears the previous drag's result before the first Pull of this drag updates the
            // command.
            command.Reset();
        }

        public override ICommand Pull(IInteractionHandler handle, double distance, PullResults pullResults)
        {
            var h = handle as PullDrapeHandle;
            // Passes preview true; only EndPull turns preview off. Handles of other types produce
            // no command.
            if (h != null)
                return Drape(h, distance, true);
            return null;
        }

        public override void EndPull(IInteractionHandler handle)
        {
            // Turning preview off before applying makes the session receive the final result
            // rather than a preview.
            command.Preview = false;
            Session.Current.ApplyCommand(command);
        }

        public override PullAction Action
        {
            get { return PullAction.Draft; }
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            base.Render(render, pixelSize, highLight);

            // Drawing needs the single drape handle and a target body that still exists.
            if (Handles.Count == 1 && !TargetNomBody.IsDeleted)
            {
                foreach (ITrimmedCurve trimmedCurve in command.ShadowCurves)
                {
                    render.DrawLine(trimmedCurve.GetPolyline(TessellationInfo.DefaultTessellationQuality),
                        LineAppearance.ProjectedCurvePreview);
                }

                if (Tool.IsDragging)
                {
                    foreach (ITrimmedCurve trimmedCurve in command.ProjectedCurves)
                    {
                        render.DrawLine(trimmedCurve.GetPolyline(TessellationInfo.DefaultTessellationQuality),
                            LineAppearance.ProjectedCurvePreview);
                    }
                }
            }

            // Reports true whatever the base render returned.
            return true;
        }

        /// <summary>
        /// Resolves the drape target from a single secondary selection: a body directly, or the
        /// parent body of a selected face; zero or several members give null.
        /// </summary>
        private INominalBody TargetNomBody
        {
            get
            {
                if (SelectionCache.SecondarySelection.Count != 1)
                    return null;

                INominalBody result = CollectionHelper.GetFirstMember(SelectionCache.SecondarySelection) as INominalBody;
                if (result == null)
                {
                    var face = CollectionHelper.GetFirstMember(SelectionCache.SecondarySelection) as INominalFace;
                    if (face != null)
                        result = face.Parent;
                }

                return result;
            }
        }

        private ICommand Drape(PullDrapeHandle handle, double distance, bool preview)
        {
            if (handle == null) return null;
            var face = SelectionCache.FirstSelectedFace;
            var pullPosition = handle.Location;
            // The handle's draft angle is passed negated to the command.
            command.Update((Window.RootContext), face, TargetNomBody, handle.Direction, distance, -handle.DraftAngle,
                pullPosition, preview);
            return command;
        }
    }
}
