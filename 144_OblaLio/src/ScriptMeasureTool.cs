/*
 * Measures a signed angle between two primary selections, using a third secondary selection to
 * pick the sign, and passes a script that recomputes that angle to an advanced parameter tool.
 * Enabling the tool registers handlers for the "AdvParamComplete" command. The update handler
 * rebuilds a floating text box showing the angle each time it runs. It enables the command only
 * when exactly two primary objects and one secondary object are selected and all of them are
 * bounded. The execute handler writes the equivalent script into the first IAdvancedParameterTool
 * on the window's tool stack, then runs SetToolCommand for the window.
 */
using Acis;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Structure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    public class ScriptMeasureTool : WindowTool, IToolGuide, IHasUnits
    {
        private class ScriptMeasureToolTextBox : UITextBoxObject
        {
            private Point3D origin;

            public ScriptMeasureToolTextBox(UIObject parent, Point3D origin) : base(parent)
            {
                this.origin = origin;
            }

            public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
            {
                return SelectionHit.Empty;
            }

            public override bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                return RenderTextBox(render, pixelSize, highLight);
            }

            protected override IFrame GetTextFrame(IGraphics render, double pixelSize)
            {
                return new Frame(origin, Direction.DirX, Direction.DirY);
            }

            protected internal override JournalActionEventHandler GetValueSetEventHandler()
            {
                return null;
            }
        }
        /// <summary>
        /// The text box shown by the latest successful update; it is disposed at the start of every
        /// update and when the tool is disabled.
        /// </summary>
        private ScriptMeasureToolTextBox textBox;

        public ScriptMeasureTool(IInteractionWindow window) : base(window)
        {
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Setting the current state again returns early, so handlers are never added or
                // removed twice.
                if (value == IsEnabled)
                {
                    return;
                }

                // The text box is disposed before the command handlers are removed, so no angle
                // label stays on screen after the tool is turned off.
                if (!value)
                {
                    textBox?.Dispose();
                }

                SetCommandHandlers(value);

                base.IsEnabled = value;
            }
        }

        protected virtual void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("AdvParamComplete",
                new UICommandEventHandler(AdvParamCompleteCommand_Execute),
                AdvParamCompleteCommand_Update,
                add);
        }

        public bool Locked
        {
            get { return false; }
        }

        public event EventHandler Reset;
        public void ResetToolGuide()
        {
            Reset?.Invoke(this, new EventArgs());
        }

        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // The break makes this loop run at most once, so it acts as an if: the button group is
            // added once only when an advanced parameter tool is on the stack.
            while (Window.ToolStack.Any(p => p is IAdvancedParameterTool))
            {
                var cmd = UICommandManager.Instance.GetUICommand("AdvParamComplete");
                dialog.AddButtonGroup(new[] {cmd});
                break;
            }
        }

        public IUnits Units
        {
            get
            {
                // Each read returns a fresh local copy of the root context's units rather than the
                // shared instance.
                return ((IHasUnits)Window.RootContext).Units.CreateLocalCopy();
            }
        }

        public IUnits UnitsSecondary
        {
            get
            {
                return ((IHasUnits)Window.RootContext).UnitsSecondary.CreateLocalCopy();
            }
        }

        /// <summary>
        /// Wraps the single selection in a list and asks TransformHelper for a translation frame
        /// for it. A face selection is also passed as the start face; any other selection gives an
        /// empty face list because its cast yields a single null.
        /// </summary>
        private static Direction GetDirectionFromSelection(IEvaluation selection)
        {
            var sels = new List<IEvaluation> {selection};
            var opDir = PlacementFreedomType.Translation;
            Transformations transTfx;
            IList<INominalFace> startFaces = sels.Select(p => p as INominalFace).ToList();
            startFaces = startFaces.FirstOrDefault() != null ? startFaces : new List<INominalFace>();
            IFrame moveMeasureFrame = TransformHelper.GetFrameForObjects(sels, null, InteractionWindow.ActiveWindow.RootContext.ActiveContext, sels, sels,
                sels.Select(p => new SelectionPoint(p)).ToList(), startFaces, startFaces.FirstOrDefault(), false, null, ref opDir,
                out transTfx, true);
            // A non-circular edge gives the frame's X direction. Faces, circular edges and any
            // other selection give its Z direction.
            var cylNom = (selection as INominalEdge);
            if ((cylNom != null) && !(cylNom.TrimmedCurve.Curve is ICircle))
                return moveMeasureFrame.DirX;
            return moveMeasureFrame.DirZ;
        }

        private void AdvParamCompleteCommand_Update(object sender, EventArgs e)
        {
            var cmd = (UICommand)sender;
            // The command starts disabled and the old label is removed. Any exit below therefore
            // leaves the command off and no text box shown.
            cmd.Enabled = false;
            textBox?.Dispose();

            // If any primary or secondary item is not bounded, the method stops here, so the
            // filters below keep every selected item.
            if (Window.RootContext.Selection.Any(p => !(p is IBounded)) ||
                Window.RootContext.SecondarySelection.Any(p => !(p is IBounded)))
                return;

            var primarySel = Window.RootContext.Selection.Where(p => p is IBounded);
            var secondarySel = Window.RootContext.SecondarySelection.Where(p => p is IBounded);
            if (primarySel.Count() == 2 && secondarySel.Count() == 1)
            {
                Direction dir1 = GetDirectionFromSelection(primarySel.ToList()[0]);
                Direction dir2 = GetDirectionFromSelection(primarySel.ToList()[1]);
                Direction dir3 = GetDirectionFromSelection(secondarySel.ToList()[0]);

                var box = Box.Empty;
                foreach (IBounded p in primarySel)
                    box += p.GetBoundingBox(Matrix.Identity);
                // The sign is taken from the third direction. With dir1 = X and dir2 = Y the cross
                // product is Z. If dir3 = −Z the dot product is −1, so the angle is negated.
                double angle = Geometry.AngleHelper.GetAngle(dir1, dir2);
                if (Vector.Dot(Direction.Cross(dir1, dir2), dir3) < 0)
                    angle = -angle;

                // The label is anchored at the center of the two primary objects' combined
                // bounding box. It carries a fixed angle value that uses the context of the first
                // selected item.
                textBox = new ScriptMeasureToolTextBox(Window.RootUIObject, box.Center);
                textBox.AddField(new MeasureTextField(textBox, new DummyDerivedValue<double>("angle", angle, AngleValueInfo.Instance),
                    Window.RootContext.Selection.ToList()[0].Context));
                Window.RootUIObject.Add(textBox);
                cmd.Enabled = true;
            }
        }

        private void AdvParamCompleteCommand_Execute(object sender, UICommandEventArgs e)
        {
            var primarySel = Window.RootContext.Selection.Where(p => p is IBounded).ToList();
            var secondarySel = Window.RootContext.SecondarySelection.Where(p => p is IBounded).ToList();
            // The selection is read again here and checked, so the command does nothing if the
            // counts no longer match.
            if (primarySel.Count != 2 || secondarySel.Count != 1)
                return;

            var scriptRecordManager = Session.Current.ScriptingContext.ScriptRecordManager;
            // The script names each selection, turns each into a direction with Move.GetDirection,
            // and uses "\r\n" line ends.
            string dirScript = "selection1 = ";
            dirScript += scriptRecordManager.GeneratorManger.GenerateSelection(new List<IEvaluation> { primarySel[0] }).GenerateSelection(false);
            dirScript += "\r\n";
            dirScript += "selection2 = ";
            dirScript += scriptRecordManager.GeneratorManger.GenerateSelection(new List<IEvaluation> { primarySel[1] }).GenerateSelection(false);
            dirScript += "\r\n";
            dirScript += "selection3 = ";
            dirScript += scriptRecordManager.GeneratorManger.GenerateSelection(new List<IEvaluation> { secondarySel[0] }).GenerateSelection(false);
            dirScript += "\r\n";
            dirScript += "direction1 = Move.GetDirection(selection1)\r\n";
            dirScript += "direction2 = Move.GetDirection(selection2)\r\n";
            dirScript += "direction3 = Move.GetDirection(selection3)\r\n";
            // atan2(|d1×d2|, d1·d2) gives an unsigned angle from 0 to π. For example,
            // perpendicular unit directions give atan2(1, 0) = π/2. The next two lines give it the
            // same sign rule used in the update handler.
            dirScript += "angle = math.atan2(Vector.Cross(direction1.UnitVector,direction2.UnitVector).Magnitude, Vector.Dot(direction1.UnitVector,direction2.UnitVector))\r\n";
            dirScript += "if Vector.Dot(Vector.Cross(direction1.UnitVector,direction2.UnitVector), direction3.UnitVector) < 0:\r\n";
            dirScript += "   angle = -angle\r\n";
            var cmd = (UICommand)sender;
            // Only the first advanced parameter tool on the stack gets the script. If there is
            // none, the script is dropped, but SetToolCommand still runs.
            var advParamTool = InteractionWindow.ActiveWindow.ToolStack.FirstOrDefault(p => p is IAdvancedParameterTool) as IAdvancedParameterTool;
            if (advParamTool != null)
            {
                advParamTool.MeasureScript = dirScript;
            }
            SetToolCommand.Execute(Window, null, null);
        }
    }
}
