/*
 * Finds planar-like faces whose direction lies within a small angle of an axis of the alignment
 * frame but not already on it. It groups connected faces that share one misalignment into problem
 * areas, and fixes an area by rotating its faces back about an axis through their box center. The
 * frame is the world frame unless a coordinate system has been picked in origin-pick mode, which
 * the NextSelectionAlt window flag drives. In that mode a click selects the coordinate system and
 * reruns the search. Two option groups supply the find angle and an optional linear snap for the
 * fixed position. The angle is kept in a static field, so it survives between tool sessions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Core.Design;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal sealed partial class FixAlignFacesOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region UI

        protected override string HeaderText => Resources.FindFixToolFindOptionsGroup;

        protected override Image HeaderImage => ImageResources.FindOptionsHeader16;

        #endregion

        private readonly INumericInputOption angleInput;
        public INumericInputOption AngleInput => angleInput;

        public FixAlignFacesOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            // Angle-typed input for the find tolerance; the handler seeds it from the saved
            // maximum angle and reads it at the start of each search.
            angleInput = CreateTextInput(SubItems, OptionValueType.Angle, () => Resources.FindFixMaximumAngleLabel, handler, 0);
        }
    }

    internal sealed partial class FixAlignFacesFixOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region UI

        protected override string HeaderText => Resources.FindFixToolFixOptionsGroup;

        protected override Image HeaderImage => ImageResources.FixOptionsHeader16;

        #endregion

        private readonly IInputOptionWithCheck linearSnapInput;
        public IInputOptionWithCheck LinearSnapInput => linearSnapInput;

        public FixAlignFacesFixOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            // The same check box command and value type as the HUD copy in FixAlignFacesTool.
            linearSnapInput = CreateSelfContainedCheckBoxTextInput(SubItems, OptionValueType.Length2, handler, 0, "CaeFixAlignFacesSnapLinear");
            linearSnapInput.Hint = Resources.StraightenToolSnapIncrementOptionHint;
        }
    }

    internal partial class FixAlignFacesHandler : BaseFixHandler
    {
        private partial class AlignFacesProblemArea : FaceProblemArea
        {
            /// <summary>
            /// The axis passes through the faces' box center. The angle is unsigned, and the fix
            /// rotates by its negative.
            /// </summary>
            readonly Line axis;
            readonly double angle;
            /// <summary>
            /// The face direction as found, and the frame axis it is close to; both are used to
            /// place the angle dimension.
            /// </summary>
            readonly Direction badDirection;
            readonly Direction nominalDirection;

            readonly UIDimension dimension;

            /// <summary>
            /// The misaligned faces, turned by angle about the axis; the informational angle dimension runs
            /// at the axis from the bad direction to the nominal one, as long as half the faces' box, and shows
            /// only while the area is highlighted.
            /// </summary>
            public AlignFacesProblemArea(UIObject parent, ICollection<INominalFace> faces, IControlProblemAreaSelection selectionController,
                Line axis, double angle, Direction badDirection, Direction nominalDirection)
                : base(parent, faces, selectionController)
            {
                this.axis = axis;
                this.angle = angle;
                this.badDirection = badDirection;
                this.nominalDirection = nominalDirection;

                var box = new Box();
                foreach (INominalFace face in faces)
                    box += face.GetBoundingBox(Matrix.Identity);
                // Half the box diagonal, e.g. a 4 × 4 × 2 box has diagonal 6, so the dimension arm
                // is 3 long.
                double length = box.Size.Magnitude / 2;

                dimension = new UIDimension(this, new AngleUIDimensionGeometry(axis.Origin, badDirection))
                {
                    TargetPoint = axis.Origin + nominalDirection * length,
                    IsInformational = true,
                    IsEnabled = false
                };
            }

            public Line Axis
            {
                get { return axis; }
            }

            public double Angle
            {
                get { return angle; }
            }

            public Direction NominalDirection
            {
                get { return nominalDirection; }
            }

            public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
            {
                base.Render(graphics, pixelSize, highlight);

                // Every render pass sets visibility, so the dimension appears while highlighted
                // and hides on the next unhighlighted pass.
                dimension.IsEnabled = highlight;

                return true;
            }

            public override IProblemArea Clone()
            {
                // The clone has no parent UI object and builds its own dimension from the same
                // faces and misalignment values.
                return new AlignFacesProblemArea(null, TypedEvals, SelectionController, axis, angle, badDirection, nominalDirection);
            }
        }

        /// <summary>
        /// The default value has a zero rotation axis and stands for "aligned or not directional";
        /// the search drops such faces by testing RotationAxis.IsZero.
        /// </summary>
        struct Misalignment
        {
            public Direction RotationAxis;
            public double Angle;
            public Direction BadDirection;
            public Direction NominalDirection;

            /// <summary>
            /// Only the axis and the angle (within angular accuracy) are compared, so faces with
            /// different bad and nominal directions can still count as the same misalignment.
            /// </summary>
            public bool Equals(Misalignment other)
            {
                return this.RotationAxis == other.RotationAxis && // Note == is easier because inlined cos it's actually a struct
                    Accuracy.EqualAngles(this.Angle, other.Angle);
            }

            public override bool Equals(object obj)
            {
                if (ReferenceEquals(null, obj)) return false;
                return obj is Misalignment && Equals((Misalignment)obj);
            }

            public override int GetHashCode()
            {
                // Hashing is refused, so a Misalignment cannot key a hash-based collection; the
                // search matches groups by a linear scan with == instead.
                throw new InvalidOperationException();
            }

            public static bool operator ==(Misalignment left, Misalignment right) { return left.Equals(right); }
            public static bool operator !=(Misalignment left, Misalignment right) { return !left.Equals(right); }
        }

        /// <summary>
        /// One degree in radians.
        /// </summary>
        public static readonly double DefaultMaxAngle = AngleHelper.ToRadians(1.0);
        /// <summary>
        /// Static so that the last tolerance the user left in the options is restored for later
        /// handler instances.
        /// </summary>
        private static double maxAngle = FixAlignFacesHandler.DefaultMaxAngle;

        public double MaxAngle
        {
            get { return FixAlignFacesHandler.maxAngle; }
        }

        /// <summary>
        /// Both groups are created by InitializeToolOptions(true) and are null before that call.
        /// </summary>
        public FixAlignFacesOptionsPanelGroup optionsGroup;
        public FixAlignFacesFixOptionsPanelGroup fixOptionsGroup;

        public FixAlignFacesHandler(IInteractionWindow window)
            : base(window)
        { }

        public override bool IsEnabled
        {
            set
            {
                // Returning early on an unchanged value keeps the origin command handlers from
                // being set twice.
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;

                // The origin-pick command's handlers follow the enabled state passed in value.
                UICommandHelper.SetCommandHandlers("ToolGuideStraightenToolSelectOrigin", SelectOrigin_Execute, SelectOrigin_Update, value);
            }
        }

        protected override void ToolGuideFixSelectProblem_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            base.ToolGuideFixSelectProblem_Execute(sender, e);

            // Choosing problem selection leaves origin-pick mode.
            Window.NextSelectionAlt = false;
        }

        protected override void ClearCurrentContextSelection()
        {
            ((IHasSelection)CurrentContext).Selection = new List<IEvaluation>();
        }

        protected override void ToolGuideFixSelectProblem_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            // While origin-pick mode is on, this command shows unchecked, so only the origin
            // command appears active.
            if (Window.NextSelectionAlt)
            {
                ((UICommand)sender).Checked = false;

                return;
            }

            base.ToolGuideFixSelectProblem_Update(sender, e);
        }

        protected override void ToolGuideFixSelectGeometry_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            base.ToolGuideFixSelectGeometry_Execute(sender, e);

            // Choosing geometry selection also leaves origin-pick mode.
            Window.NextSelectionAlt = false;
        }

        protected override void ToolGuideFixSelectGeometry_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            // Same origin-mode rule as the problem-selection update.
            if (Window.NextSelectionAlt)
            {
                ((UICommand)sender).Checked = false;

                return;
            }

            base.ToolGuideFixSelectGeometry_Update(sender, e);
        }

        protected override void ToolGuideFixExcludeProblem_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            base.ToolGuideFixExcludeProblem_Execute(sender, e);

            // Excluding problems also leaves origin-pick mode.
            Window.NextSelectionAlt = false;
        }

        protected override void ToolGuideFixExcludeProblem_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            // Same origin-mode rule as the other selection commands.
            if (Window.NextSelectionAlt)
            {
                ((UICommand)sender).Checked = false;

                return;
            }

            base.ToolGuideFixExcludeProblem_Update(sender, e);
        }

        private void SelectOrigin_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            var cmd = (UICommand)sender;

            // While active, the origin command is always enabled; its check mark mirrors
            // origin-pick mode.
            cmd.Enabled = true;
            cmd.Checked = Window.NextSelectionAlt;
        }

        private void SelectOrigin_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // Existing areas are cleared on entering origin mode; StartClick finds them again
            // after the pick.
            ClearProblemAreas();

            Window.NextSelectionAlt = true;
        }

        public override void StartClick(Geometry.ILine cursorRay)
        {
            if (Window.NextSelectionAlt)
            {
                // In origin mode IsValid accepts only coordinate systems, so this click can only
                // pick the frame that AlignFrame reads.
                Window.HandleSelection(CurrentContext);

                Window.NextSelectionAlt = false;

                // Searching again right away applies the newly picked frame.
                UpdateProblemAreas(true);
            }
            else
            {
                base.StartClick(cursorRay);
            }
        }

        /// <summary>
        /// A call with enable false must follow an earlier call with enable true, because it reads
        /// and disposes the groups that call created.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new FixAlignFacesOptionsPanelGroup(optionsPanel, this);
                fixOptionsGroup = new FixAlignFacesFixOptionsPanelGroup(optionsPanel, this);

                // Restores the static tolerance, or the one-degree default on first use.
                optionsGroup.AngleInput.SetValue(maxAngle);
                optionsGroup.AngleInput.MinimumValue = 0;

                // The snap step starts from the context's effective linear solid snap increment in
                // the context's units.
                fixOptionsGroup.LinearSnapInput.SetValue(CurrentContext.SnapManager.SnapSettings.GetEffectiveSnapSolidsLinearIncrement(CurrentContext.Units));
                fixOptionsGroup.LinearSnapInput.MinimumValue = 0;
            }
            else
            {
                // Saves the tolerance back to the static field before the groups are disposed.
                maxAngle = optionsGroup.AngleInput.Value;
            }

            if (enable)
            {
                optionsGroup.ValueChanged += optionsGroup_ValueChanged;
            }
            else
            {
                optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
            }

            if (!enable)
            {
                // Both the options group and the fix options group are disposed here.
                optionsGroup.Dispose();
                fixOptionsGroup.Dispose();
            }
        }

        /// <summary>
        /// Only find-option changes trigger a new search; the snap option is read when a fix is
        /// built.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            UpdateProblemAreas(true);
        }

        private IFrame AlignFrame
        {
            get
            {
                // Assume that if there's a picked coordinate system, that's the one to align to.
                var coordSys = CurrentContext.SecondarySelection.FirstOrDefault() as ICoordinateSystem;
                // Falls back to the world frame when the first secondary selection is absent or is
                // not a coordinate system.
                return coordSys?.Frame ?? Frame.World;
            }
        }

        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            // If the angle in the options is changed while the problem areas are being found, they'll be found again
            // Cache the value at the start of the search so the user doesn't change it then get inconsistent results
            var angleTolerance = optionsGroup.AngleInput.Value;

            // Starts both flags in their initial state; interrupted is set below when the
            // interruptor fires.
            InitializeCheckInterrupt(out interrupted, out truncated);

            var interruptor = new FindInterruptor(this);

            // A list is used because Misalignment cannot be hashed; groups are matched by scanning
            // it.
            var misalignments = new List<Tuple<Misalignment, HashSet<INominalFace>>>();

            var frame = AlignFrame;

            foreach (var nomBody in nomBodies)
            {
                // Faces link to adjacent faces with an equal misalignment, so each component
                // shares one misalignment. Aligned faces also form components, which are dropped
                // below.
                foreach (var group in nomBody.Faces.GroupItemsIntoConnectedComponents(face =>
                {
                    Misalignment fMisalignment = GetFaceAngle(face, angleTolerance, frame);
                    return face.AdjacentFaces.Where(a => GetFaceAngle(a, angleTolerance, frame) == fMisalignment);
                }))
                {
                    // Every face in the component has the same misalignment, so the first face
                    // stands for all of them.
                    Misalignment misalignment = GetFaceAngle(group.First(), angleTolerance, frame);

                    if (!misalignment.RotationAxis.IsZero)
                    {
                        // Components with equal misalignments merge even across bodies or when
                        // they are not connected, e.g. two separate faces both tilted 0.5° about
                        // +Z become one area.
                        var currentGroup = misalignments.FirstOrDefault(g => g.Item1 == misalignment);
                        if (currentGroup == null)
                        {
                            misalignments.Add(new Tuple<Misalignment, HashSet<INominalFace>>(misalignment, group));
                        }
                        else
                        {
                            currentGroup.Item2.AddRange(group);
                        }
                    }
                }

                // Interruption is checked after each body; areas already collected are still
                // turned into problem areas below.
                if (interruptor.Check())
                {
                    interrupted = true;
                    break;
                }
            }

            var problemAreas = new List<IProblemArea>();

            foreach (var misalignment in misalignments)
            {
                var box = new Box();

                foreach (INominalFace face in misalignment.Item2)
                    box += face.GetBoundingBox(Matrix.Identity);

                // The rotation axis passes through the center of the merged group's box.
                problemAreas.Add(new AlignFacesProblemArea(Window.RootUIObject, misalignment.Item2, this, new Line(box.Center, misalignment.Item1.RotationAxis), misalignment.Item1.Angle, misalignment.Item1.BadDirection, misalignment.Item1.NominalDirection));

                if (interruptor.Check())
                {
                    interrupted = true;
                    break;
                }
            }

            // Results are never reported as truncated.
            truncated = false;

            return problemAreas;
        }

        /// <summary>
        /// Tests the face direction against the frame's X, Y and Z axes in that order and returns
        /// the first match. Faces without directional geometry, or with no axis within tolerance,
        /// get the default value.
        /// </summary>
        private Misalignment GetFaceAngle(INominalFace face, double angleTolerance, IFrame frame)
        {
            var planarFaceGeometry = face.GetGeometry<IHasDirectionGeometry>();

            if (planarFaceGeometry == null)
                return new Misalignment();

            foreach (var dir in Walk.Over(frame.DirX, frame.DirY, frame.DirZ))
            {
                var angle = GetAngle(planarFaceGeometry.Direction, dir);

                // Skips perpendicular axes, axes outside the tolerance, and axes the face already
                // matches within angular accuracy.
                if (!Accuracy.EqualAngles(Math.Abs(angle), Math.PI / 2)
                    && Math.Abs(angle) < angleTolerance
                    && Math.Abs(angle) > Accuracy.AngleAccuracy)
                {
                    // The cross product of the nominal axis and the face direction gives the axis
                    // about which the face is tilted.
                    Direction axis = Vector.Cross(dir, planarFaceGeometry.Direction).Direction;
                    // Negating both values describes the same rotation with a positive angle. For
                    // a box tilted 0.5°, the top normal gives +0.5° and the bottom normal gives
                    // −0.5° with the opposite axis, so both become equal Misalignments.
                    if (angle < 0.0)
                    {
                        angle = -angle;
                        axis = -axis;
                    }

                    return new Misalignment { Angle = angle, RotationAxis = axis, BadDirection = planarFaceGeometry.Direction, NominalDirection = dir };
                }
            }

            return new Misalignment();
        }

        private double GetAngle(Direction a, Direction b)
        {
            double angle = Math.Acos(Vector.Dot(a, b));
            // Acos gives 0 to π, and angles above π/2 fold toward the nearest parallel, e.g. an
            // anti-parallel face at 179.5° becomes −0.5°.
            if (Math.Abs(angle) > (Math.PI / 2.0))
                angle = (angle > 0.0) ? (angle - Math.PI) : Math.PI + angle;
            return angle;
        }

        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            // Point-based fixes produce no command here; fixes come from problem areas.
            return null;
        }

        private class FixAlignCommand : FixCommand
        {
            private readonly ICollection<INominalFace> faces;

            private readonly Matrix transform;

            public FixAlignCommand(IInteractionWindow window, ICollection<INominalFace> faces, Matrix transform)
                : base(window)
            {
                this.faces = faces;
                this.transform = transform;
            }

            public override string NameSingular { get { return Resources.FixAlignFacesCommandName; } }

            public override string NamePlural { get { return Resources.FixAlignFacesCommandName; } }

            public override string ProgressMessage { get { return Resources.FixAlignFacesProgressMessage; } }

            /// <summary>
            /// Applies the stored transform to the faces by executing a TransformCommand in the
            /// current session.
            /// </summary>
            public override void Apply()
            {
                var cmd = new TransformCommand(Window, Window.RootContext, new List<IEvaluation>(faces), transform, new List<IEvaluation>(), new TransformCommandOptions(false, false, true, new ModificationOptions(true, true, true, true)));
                Session.Current.ExecuteCommand(cmd);
            }
        }

        protected override IFixCommand Fix(IProblemArea problemArea)
        {
            var problem = (AlignFacesProblemArea)problemArea;

            var faces = problem.TypedEvals;

            var box = new Box();
            foreach (INominalFace face in faces)
                box += face.GetBoundingBox(Matrix.Identity);

            // Rotating by the negative angle undoes the tilt and brings the face direction back
            // onto the nominal axis.
            Matrix axisTransform = Matrix.CreateRotationAboutAxis(problem.Axis, -problem.Angle);

            // If snapping is disabled or its step is zero, just rotate and return
            Matrix snapTransform;
            if (!fixOptionsGroup.LinearSnapInput.Checked || fixOptionsGroup.LinearSnapInput.Value == 0)
            {
                snapTransform = Matrix.Identity;
            }
            else
            { 
                double snap = fixOptionsGroup.LinearSnapInput.Value;

                // The frame transform maps frame-local coordinates to world coordinates; its
                // inverse brings the axis origin into the alignment frame, so rounding follows the
                // frame's grid.
                Matrix m = Matrix.CreateTransformToFrame(AlignFrame);

                Point3D localPoint = m.Inverse * problem.Axis.Origin;
                // Each coordinate is rounded to the nearest multiple of the step, e.g. 12.3 with a
                // step of 5 becomes 10; a zero step skips snapping above.
                Point3D newLocalPoint = new Point3D(Math.Round(localPoint.X / snap) * snap, 
                                                    Math.Round(localPoint.Y / snap) * snap, 
                                                    Math.Round(localPoint.Z / snap) * snap);

                // The local offset is mapped back through m. For example, a local origin of (12.3,
                // 0, 7) with a step of 5 gives an offset of (−2.3, 0, −2).
                snapTransform = Matrix.CreateTranslation(m * (newLocalPoint - localPoint));
            }

            // The rightmost matrix applies first, so the faces are rotated and then translated by
            // the snap offset.
            return new FixAlignCommand(Window, faces, snapTransform * axisTransform);
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            // Every selection passes this check; IsValid applies the origin-mode restriction.
            return true;
        }

        /// <summary>
        /// Picking is limited to surfaces.
        /// </summary>
        public override PickBoxFilter PickBoxFilter { get { return PickBoxFilter.Surfaces; } }

        protected override string PreHint()
        {
            if (ProblemAreas.Count == 1)
                return HintResources.CaeAlignPreHintSingular;

            // Any count of two or more is formatted into the plural hint.
            if (ProblemAreas.Count > 0)
                return string.Format(HintResources.CaeAlignPreHintPlural, ProblemAreas.Count);

            return string.Empty;
        }

        protected override string PostHint()
        {
            // Fix and exclude modes take priority over the origin-pick hint, which applies only
            // when no problem areas are shown or neither mode is active.
            if (ProblemAreas.Count > 0 && Mode == SelectMode.FixProblems)
                return HintResources.CaeAlignFixProblems;

            if (ProblemAreas.Count > 0 && Mode == SelectMode.ExcludeProblems)
                return HintResources.CaeAlignExcludeProblems;

            if (Window.NextSelectionAlt)
                return HintResources.CaeAlignSelectOrigin;

            return HintResources.CaeAlignDefaultHint;
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // The select-problem command sits in its own horizontal group; the other commands are
            // added as single buttons below it.
            List<UICommand> commands = new List<UICommand> { UICommandManager.Instance.GetUICommand("ToolGuideFixSelectProblem") };
            dialog.AddButtonGroup(commands, ButtonGroupAlignment.Horizontal);
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFixExcludeProblem"));
            dialog.AddButton(UICommandHelper.GetValidatedUICommand("ToolGuideStraightenToolSelectOrigin"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFixComplete"));
        }

        public override bool IsValid(IEvaluation selection)
        {
            // Origin-pick mode accepts only coordinate systems; otherwise the base rules apply.
            if (Window.NextSelectionAlt)
                return selection is ICoordinateSystem;

            return base.IsValid(selection);
        }
    }
}
