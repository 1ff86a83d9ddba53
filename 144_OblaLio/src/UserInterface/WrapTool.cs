/*
 * Drives a WrapCommand through a WrapHandler. The command is created once with empty lists and
 * false, kept for the tool's whole life and exposed through Command, while the handler takes the
 * clicks and supplies the preview. While enabled, the tool is a selection post-filter. A tree item
 * the handler accepts becomes the preselection, and then a click is processed. Rendering draws the
 * preview curves, the start points of point curves, and the alignment axis when both of its ends
 * are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class WrapTool : BaseTool<WrapHandler>, IHasHudViewModelInfo, ITreeHandler, IOverrideNoteToolActivation
    {
        public WrapTool(IInteractionWindow window) : base(window)
        {
            // The command starts empty: the handler's preview fills it from the selections.
            _command = new OblaLio.Commands.WrapCommand(window, new List<IEvaluation>(), new List<IEvaluation>(), new List<ITrimmedCurve>(), false);
            Handler = new WrapHandler(window, this);
        }

        private readonly OblaLio.Commands.WrapCommand _command;

        #region IHasHudViewModelInfo Implementation

        public string CommandName
        {
            get {return "Wrap";}
        }

        public string ToolState
        {
            get { return String.Empty; }
        }

        public IList<UICommand> GestureHints
        {
            get { return OblaLio.Collections.EmptyCollection<UICommand>.Default.ToList(); }
        }
        #endregion

        private bool CanFinish(bool isSticky)
        {
            // A sticky request always finishes. Otherwise, finishing is blocked by a selected
            // handle or by the handler still picking a start point.
            if (isSticky)
                return true;
            if (SelectedHandle != null)
                return false;
            if (Handler.SelectingStartPoint)
                return false;
            return true;
        }

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                // The extended options get one group holding the WrapImprint and WrapRemoveSource
                // checkboxes stacked vertically, and when enable is false nothing is added.
                IDynamicToolOptionsPanelGroup loadBox = extended.CreateGroup(true);

                IOptionGroup group = loadBox.CreateItemContainer(OptionGroupOrientation.Vertical, false);
                group.SubItems.Add(loadBox.CreateButton("WrapImprint", OptionButtonStyle.Checkbox));
                group.SubItems.Add(loadBox.CreateButton("WrapRemoveSource", OptionButtonStyle.Checkbox));
                loadBox.SubItems.Add(group);
            }
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Every assignment pushes or pops the filter, even when the value has not changed.
                base.IsEnabled = value;
                if (value)
                    Window.PushSelectionPostFilter(this);
                else
                    Window.PopSelectionPostFilter(this);
            }
        }

        public Commands.WrapCommand Command
        {
            get
            {
                return _command;
            }
        }

        public bool TreeClicked(IEvaluation obj)
        {
            // Items the handler rejects are left alone and false is returned. Accepted ones become
            // the preselection before ProcessClick, so the click acts on that tree item.
            if (Handler.IsValid(obj, false, false))
            {
                CurrentContext.Preselection = obj;
                Handler.ProcessClick();
                return true;
            }
            return false;
        }

        public bool SelectingTarget { get { return Handler.SelectingTarget; } }

        bool IOverrideNoteToolActivation.AllowNoteToolActivation
        {
            get { return false; }
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            var preview = Handler.Preview;
            var activeFaces = Handler.ActiveFaces;

            // Nothing specific to the tool is drawn unless the handler allows handles, but base
            // rendering happens in every case.
            if (Handler.CanDrawHandles())
            {
                if (preview != null && preview.Count > 0)
                {

                    // Each preview curve is tessellated at the scene's tessellation quality, cast
                    // to a polyline accuracy.
                    var polylines = preview.Select(t => t.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality)).ToList();

                    Window.ActiveView.DrawLines(polylines, LineAppearance.ProjectedCurvePreview);

                    var startPoints = new List<Point3D>();
                    foreach (var p in preview)
                    {
                        // Only curves whose geometry is a point curve add a marker at their start
                        // point.
                        if (p.GetGeometry<IPointCurve>() != null)
                        {
                            startPoints.Add(p.StartPoint);
                        }
                    }

                    Window.ActiveView.DrawPoints(startPoints, -5, System.Drawing.Color.BlueViolet);
                }
                // The axis is drawn only when AlignmentInTargetSpace returns a pair with both
                // points set, and a null result or an unset end skips it.
                var axis = Handler.Tool.Command.AlignmentInTargetSpace();
                if (axis != null)
                {
                    if (axis.Item1.IsSet)
                    {
                        if (axis.Item2.IsSet)
                        {
                            var tmp = new List<Point3D>();
                            tmp.Add(axis.Item1);
                            tmp.Add(axis.Item2);
                            Window.ActiveView.DrawLine(tmp, LineAppearance.CylinderAxis);
                        }
                    }
                }
            }
            return base.Render(render, pixelSize, highLight);
        }
    }
}
