using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.Core.Design;
using OblaLio.Modeler;

using OblaLio.Geometry;

using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handler for Icepak fan operations.
    /// </summary>
    internal class CaeIcepakFanHandler: BaseToolHandler, ICustomRender
    {
        /// <summary>
        /// The event that is raised when a selection is made. Listeners are
        /// responsible for resetting the tool.
        /// </summary>
        public event EventHandler Reset;

        private readonly List<INominalFace> selectionList;

        private double firstFaceRadius;
        private Direction firstFaceNormal;
        private Direction firstFaceAlignment;
        private ILine firstFaceAxis;
        private Point3D firstFaceCenter;
        private bool firstFaceIsReversed;

        public CaeIcepakFanHandler(IInteractionWindow window)
            : base(window)
        {
            selectionList = new List<INominalFace>();
        }

        private void CleanUpSelection()
        {
            // Works on a copy, because the selection is assigned back in full rather than edited
            // in place.
            var currentSelection = new List<IEvaluation>(((IHasSelection)CurrentContext).Selection);
            // Bodies are removed from the selection, since this tool works only on faces.
            CollectionHelper.RemoveItems(currentSelection, eval => eval is INominalBody);
            ((IHasSelection)CurrentContext).Selection = currentSelection;
        }

        /// <summary>
        /// Raises the <see cref="Reset"/> event and clears the current selection.
        /// </summary>
        public void OnReset()
        {
            if (Reset != null)
            {
                Reset(this, EventArgs.Empty);
            }
            selectionList.Clear();
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether or not the tool handler is enabled.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                if (value == IsEnabled)
                {
                    return;
                }

                // Unlike the enclosure tool, there are no persisted options to transfer here, so
                // only the command handlers follow the enabled state.
                base.IsEnabled = value;

                SetCommandHandlers(value);
            }
        }

        /// <summary>
        /// Callback function invoked when the mouse left button is pressed.
        /// </summary>
        /// <param name="cursorRay">
        /// The cursor direction, provided as a line from the camera through the mouse position.
        /// </param>
        public override void StartClick(ILine cursorRay)
        {
            var pre = ((IHasSelection)CurrentContext).PreselectionPoint;

            // A click on empty space starts the selection over.
            if (pre.IsEmpty)
            {
                OnReset();
                return;
            }

            // This is null for anything that is not a nominal face, and such a pick is ignored.
            var face = GetValidEvaluation(pre.Target) as INominalFace;
            if (face == null)
            {
                return;
            }

            selectionList.Add(face);
            // Other transient geometry is dimmed so the face highlighted by Render stands out.
            Window.ActiveView.IsTransientGeometryDimmed = true;

            // The first face's cylinder data is stored here so that IsValidNominalFaceSelection
            // can compare the second face against it.
            if(selectionList.Count == 1 && face != null)
            {
                // This assumes the face is cylindrical, which IsValidNominalFaceSelection is
                // expected to have checked.
                var cylSurf = face.ModelerFace.GetGeometry<ICylinder>();
                firstFaceRadius = cylSurf.Radius;
                // The normal is sampled at the middle of the UV parameter range.
                firstFaceNormal = Modeler.FaceGeometry.Normal(face.ModelerFace, new ParamUV(0.5, 0.5));
                firstFaceAlignment = FindFixHelper.GetTolerancedCylinderDirection(cylSurf);
                firstFaceAxis = cylSurf.Axis;
                firstFaceCenter = cylSurf.Origin;
                firstFaceIsReversed = face.IsReversed;
            }

            // The fan is built as soon as a second face is picked. Clearing the list then leaves
            // the tool ready for a new first face.
            if(selectionList.Count == 2)
            {
                CreateFan();
                selectionList.Clear();
            }
        }

        private void CreateFan()
        {
            var firstFace = selectionList[0];
            var secondFace = selectionList[1];
            // Each face can belong to a different body, so both bodies are passed to the command.
            var firstBody = selectionList[0].Parent.Form.Body;
            var secondBody = selectionList[1].Parent.Form.Body;
            Session.Current.ExecuteCommand(new IcepakFanCommand(Window, firstBody, secondBody, firstFace, secondFace));
        }

        protected static IEvaluation GetValidEvaluation(IEvaluation eval)
        {
            var face = eval as INominalFace;
            if (face != null)
                return face;
            return null;
        }

        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers(
                "CaeIcepakFanToolGuideSelect",
                CaeIcepakFanSelect_Execute,
                CaeIcepakFanSelect_Update,
                add);

            UICommandHelper.SetCommandHandlers(
                "CaeIcepakFanToolGuideComplete",
                CaeIcepakFanComplete_Execute,
                CaeIcepakFanComplete_Update,
                add);
        }

        public bool IsValidNominalFaceSelection(INominalFace nominalFace)
        {
            if (nominalFace.ModelerFace.SurfaceType != SurfaceType.Cylinder) return false;
            var cylSurf = nominalFace.ModelerFace.GetGeometry<ICylinder>();
            var cylDir = FindFixHelper.GetTolerancedCylinderDirection(cylSurf);
            // The first face only needs its axis along a principal direction, in either sign.
            if(selectionList.Count == 0)
            {
                if (
                    cylDir != Direction.DirX
                    &&cylDir != Direction.DirY
                    &&cylDir != Direction.DirZ
                    &&cylDir != -Direction.DirX
                    &&cylDir != -Direction.DirY
                    &&cylDir != -Direction.DirZ
                    )
                {
                    return false;
                }
            }
            else
            {
                var currentCylDir = cylDir;
                var xDir = cylDir == Direction.DirX || cylDir == (-Direction.DirX);
                var yDir = cylDir == Direction.DirY || cylDir == (-Direction.DirY);
                var zDir = cylDir == Direction.DirZ || cylDir == (-Direction.DirZ);
                if (!xDir && !yDir && !zDir) return false;
                // The second face's axis direction must match the first face's, either the same or
                // opposite.
                if (firstFaceAlignment != currentCylDir && firstFaceAlignment != -currentCylDir) return false;
                var firstAlignResult = cylSurf.Axis.CompareGeometry(firstFaceAxis);
                // The axes must be coincident, parallel or coincident but opposite. Any other
                // relation is rejected.
                if (firstAlignResult != GeometryComparison.Equal && firstAlignResult != GeometryComparison.Parallel && firstAlignResult != GeometryComparison.EqualOpposite)
                    return false;
                if (firstAlignResult == GeometryComparison.EqualOpposite)
                {
                    // For opposite axes, the line between the two origins must run along the axis,
                    // within a tolerance of 0.1.
                    if (!(((cylSurf.Origin - firstFaceCenter)).Direction).IsParallelTo(currentCylDir, 0.1))
                        return false;
                }
                var currentFaceRadius = cylSurf.Radius;
                var currentFaceIsReversed = nominalFace.ModelerFace.IsReversed;
                // The two faces must differ in orientation, and the reversed face must have the
                // smaller radius. For example, first radius 10 not reversed and second radius 5
                // reversed gives false, while a second radius of 12 reversed gives true.
                if (!firstFaceIsReversed && currentFaceIsReversed)
                {
                    return firstFaceRadius < currentFaceRadius;
                }
                else if(firstFaceIsReversed && !currentFaceIsReversed)
                {
                    return currentFaceRadius < firstFaceRadius;
                }
                // If both faces have the same orientation, the second face is rejected.
                return false;
            }
            return true;
        }

        #region Command Handling

        private void CaeIcepakFanSelect_Execute(object sender, UICommandEventArgs e)
        {
            
        }

        private void CaeIcepakFanSelect_Update(object sender, EventArgs e)
        {
            var cmd = (UICommand)sender;
            cmd.Checked = true;
            cmd.Enabled = true;
        }

        /// <summary>
        /// Completing with a single face is allowed only while exactly one face is selected.
        /// </summary>
        private void CaeIcepakFanComplete_Update(object sender, EventArgs e)
        {
            var cmd = (UICommand)sender;
            cmd.Enabled = false;
            if (selectionList.Count == 1)
                cmd.Enabled = true;
        }

        private void CaeIcepakFanComplete_Execute(object sender, UICommandEventArgs e)
        {
            // A single-face fan passes null for the second body and the second face.
            var firstFace = selectionList[0];
            var firstBody = selectionList[0].Parent.Form.Body;
            Session.Current.ExecuteCommand(new IcepakFanCommand(Window, firstBody, null, firstFace, null));
            selectionList.Clear();
        }
        #endregion

        /// <summary>
        /// Callback function invoked to initialize the tool guide dialog.
        /// </summary>
        /// <param name="dialog">
        /// Allows the handler to add button to the tool guide dialog.
        /// </param>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("CaeIcepakFanToolGuideSelect"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("CaeIcepakFanToolGuideComplete"));
        }

        /// <summary>
        /// Returns this tool's hint string.
        /// </summary>
        public override string Hint
        {
            get
            {
                return OblaLio.Properties.Resources.IcepakFanToolSelection;
            }
        }

        #region ICustomRender implementation

        /// <summary>
        /// Function for rendering custom graphics, highlights the first selected face
        /// </summary>
        /// <param name="render">
        /// A class that contains methods for drawing 2d and 3d graphics in the View window.
        /// </param>
        /// <param name="pixelSize">
        /// The size in meters of one pixel at the location of the highlighted entity.
        /// </param>
        /// <param name="highlight">
        /// A boolean indicating whether or not to highlight the 2D graphics.
        /// </param>
        /// <returns>
        /// Always true.
        /// </returns>
        bool ICustomRender.Render(IGraphics render, double pixelSize, bool highlight)
        {
            // The first face is highlighted only while it is waiting for its partner.
            if(selectionList.Count == 1)
            {
                var style = new SelectionStyle(SelectionType.Preselection, Color.DarkOrange);
                render.DrawFace(selectionList[0], style, false, true);
            }
            return true;
        }
        #endregion
    }
}
