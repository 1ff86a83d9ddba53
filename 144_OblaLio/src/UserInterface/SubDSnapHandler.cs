/*
 * A selection handler for snapping subdivision geometry onto a mesh or a datum. Enabling it
 * subscribes to preselection changes and registers the complete command's handlers, and disabling
 * it undoes both. During preselection, mesh point hits are swapped for their parent mesh, and the
 * window's NextSelectionAlt flag is set when the hit is a mesh or a datum. The complete command
 * reads subdivision bodies, faces, edges or edge points from the primary selection and a mesh or
 * datum from the secondary selection, then runs a SnapSubDToObjectCommand. Its update handler
 * enables the command for the same two selection shapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UICommands;
using DevComponents.DotNetBar;
using Unity;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    internal class SubDSnapHandler : BaseSubDSelectHandler
	{
        public SubDSnapHandler(IInteractionWindow window) : base(window)
		{
		}

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            if (target is null) return false;
            // Meshes, mesh points and datums are the snap targets, so they are accepted before the
            // base check. Anything else follows the base handler's rules.
            if (target is IMesh || target is IMeshPoint || target is IDatum) return true;
            return base.IsValid(target, preselection, initializing);
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }

            set
            {
                // Returning on an unchanged value keeps the preselection and command handlers from
                // being added twice, or removed when they were never added.
                if (value == base.IsEnabled) return;
                base.IsEnabled = value;
                if (value)
                {
                    Window.PreselectionHitListChanged += OnPreselectionHitListChanged;
                }
                else
                {
                    Window.PreselectionHitListChanged -= OnPreselectionHitListChanged;
                }
                // Type is set to SubD on both enable and disable.
                Type = SelectType.SubD;
                SetCommandHandlers(value);
            }
        }

		public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton((UICommand)UICommandManager.Instance.GetUICommand("ToolGuideSubDSnapSelectSubD"));
            dialog.AddButton((UICommand)UICommandManager.Instance.GetUICommand("SubDSnapToolComplete"));
        }

        private void OnPreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            // eval starts from the root context's preselection hit, not from the list. An empty
            // list or a missing target leaves NextSelectionAlt as it was.
            if (e.Hitlist.Count == 0) return;
            IEvaluation eval = Window.RootContext.PreselectionHit.TargetEvaluation;
            if (eval == null) return;

            for (int i = 0; i < e.Hitlist.Count; i++)
            {
                SelectionHit hit = e.Hitlist[i];

                // use the mesh point's parent instead of the point itself
                IMeshPoint meshPoint = hit.TargetEvaluation as IMeshPoint;
                if (meshPoint != null)
                {
                    // Only the target is swapped; the approximate point and distance are kept.
                    // eval follows the last mesh point in the list, so hits [face, meshPoint]
                    // leave eval as that point's mesh.
                    e.Hitlist[i] = new SelectionHit(meshPoint.Parent, hit.ApproximatePoint, hit.DistanceAlong);
                    eval = e.Hitlist[i].TargetEvaluation;
                }
            }

            // This is true only when the final eval is a mesh or a datum. For example, a lone face
            // hit sets it to false.
            Window.NextSelectionAlt = eval is IMesh || eval is IDatum;
        }

        protected void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("SubDSnapToolComplete", SubDSnapToolComplete_Execute, SubDSnapToolComplete_Update, add);
        }

        private void SubDSnapToolComplete_Execute(object sender, UICommandEventArgs e)
        {
            // The command is ignored while this handler is not the active one.
            if (!IsActive) return;

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null) return;
            UICommand command = (UICommand)sender;

            // Do we have a sub d body and a mesh selected?
            List<INominalBody> selectBodies = new List<INominalBody>(window.RootContext.Selection.OfType<INominalBody>());
            List<IMesh> mesh = new List<IMesh>((IEnumerable<IMesh>)window.RootContext.SecondarySelection.OfType<IMesh>());
            // Whole-body path: this needs exactly one body in the primary selection, exactly one
            // mesh in the secondary selection, and the OpenSubDiv incubator option on. It returns
            // after running, so the element path is not tried.
            if (selectBodies.Count == 1 && mesh.Count == 1 && OblaLio.IncubatorOptions.UseOpenSubDiv)
            {
                SnapSubDToObjectCommand cmd = new SnapSubDToObjectCommand(window, selectBodies[0], mesh[0]);
                Session.Current.ExecuteCommand((ICommand)cmd);
                return;
            }

			List<INominalFace> selectFaces = new List<INominalFace>(window.RootContext.Selection.OfType<INominalFace>());
            List<INominalEdge> selectEdges = new List<INominalEdge>(window.RootContext.Selection.OfType<INominalEdge>());
            List<IEdgePoint> selectEdgePoints = new List<IEdgePoint>(window.RootContext.Selection.OfType<IEdgePoint>());
            List<IDatum> datums = new List<IDatum>(window.RootContext.SecondarySelection.OfType<IDatum>());
            // Element path: this needs at least one face, edge or edge point and exactly one
            // datum. Otherwise nothing runs.
            if (selectFaces.Count > 0 || selectEdges.Count > 0 || selectEdgePoints.Count > 0)
            {
                if (datums.Count == 1)
                {
                    List<IEvaluation> selection = new List<IEvaluation>();
                    // verify sub d
                    foreach (var face in selectFaces)
                    {
                        // Each element is tested through its master. Elements not backed by a
                        // subdivision face or edge are dropped without notice.
                        if (face.GetMaster<INominalFace>().ModelerFace is Modeler.ISubDivFace)
                        {
                            selection.Add(face);
                        }
                    }
                    foreach (var edge in selectEdges)
                    {
                        if (edge.GetMaster<INominalEdge>().ModelerEdge is Modeler.ISubDivEdge)
                        {
                            selection.Add(edge);
                        }
                    }
                    foreach (var point in selectEdgePoints)
                    {
                        if (point.GetMaster<IEdgePoint>().Parent.ModelerEdge is Modeler.ISubDivEdge)
                        {
                            selection.Add(point);
                        }
                    }

                    // When no selected element is subdivision geometry, no command is created.
                    if (selection.Count > 0)
                    {
                        // add datum as last
                        selection.Add(datums[0]);
                        SnapSubDToObjectCommand cmdSnap = new SnapSubDToObjectCommand(window, selection);
                        Session.Current.ExecuteCommand((ICommand)cmdSnap);
                    }
                }
            }
        }

        private void SubDSnapToolComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null) return;
            UICommand command = (UICommand)sender;
            List<INominalBody> selectBodies = new List<INominalBody>(window.RootContext.Selection.OfType<INominalBody>());
            List<INominalFace> selectFaces = new List<INominalFace>(window.RootContext.Selection.OfType<INominalFace>());
            List<INominalEdge> selectEdges = new List<INominalEdge>(window.RootContext.Selection.OfType<INominalEdge>());
            List<IEdgePoint> selectEdgePoints = new List<IEdgePoint>(window.RootContext.Selection.OfType<IEdgePoint>());
            List<IMesh> mesh = new List<IMesh>((IEnumerable<IMesh>)window.RootContext.SecondarySelection.OfType<IMesh>());
            List<IDatum> datums = new List<IDatum>(window.RootContext.SecondarySelection.OfType<IDatum>());

            // success mirrors the two paths of Execute: a body with a mesh and the incubator
            // option, or elements with exactly one datum.
            bool success = (selectBodies.Count == 1 && mesh.Count == 1 && OblaLio.IncubatorOptions.UseOpenSubDiv) || ((selectFaces.Count > 0 || selectEdges.Count > 0 || selectEdgePoints.Count > 0) && datums.Count == 1);
            if (success)
            {
                // verify the selection is sub d
                if (selectBodies.Count == 1)
                {
                    success = selectBodies[0].Form.Body is Modeler.ISubDivBody;
                }
                else if (selectFaces.Count > 0)
                {
                    success = selectFaces[0].ModelerFace is Modeler.ISubDivFace;
                }
                else if (selectEdges.Count > 0)
                {
                    success = selectEdges[0].ModelerEdge is Modeler.ISubDivEdge;
                }
                else if (selectEdgePoints.Count > 0)
                {
                    success = selectEdgePoints[0].Parent.ModelerEdge is Modeler.ISubDivEdge;
                }
            }
            // When the handler is inactive or there is no active window, the early returns leave
            // Enabled unchanged.
            command.Enabled = success;
        }
    }
}
