/*
 * Finds places where visible, unlocked bodies and sketch curves in the active design need to be
 * imprinted onto each other within a tolerance, lists them as problem areas, and fixes them. The
 * constructor sets the largest allowed tolerance from the model, and InitializeToolOptions builds
 * the options panel that holds the tolerance input and three check boxes. Changing an option or
 * running a toggle command calls UpdateProblemAreas. Both FindProblemAreas overrides check the
 * tolerance and then pass to FindProblemAreasIUO, which separates bodies held in shared part
 * instances before it calls ShareTopologyHelper. Areas are fixed in bulk by FixProblems or one at
 * a time by a plain click in StartClickProblems, and both then clear the fixed areas. The
 * tolerance and the instance mode are static, so every handler instance shares them.
 */
#region Using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Api.V20;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.UICommands;
using OblaLio.Collections;
using OblaLio.Api.V20.Extensibility;
using OblaLio.Sketch;
using OblaLio.Properties;
using Line = OblaLio.Geometry.Line;
using AppearanceHelper = OblaLio.UserInterface.AppearanceHelper;
using CheckBox = System.Windows.Forms.CheckBox;

#endregion

namespace OblaLio.UserInterface
{
    internal sealed partial class CaeImprintHandler : BaseFixHandler, IImprintProblemAreaFactory
    {
        /// <summary>
        /// Builds a curve imprint area under RootProblemArea. The bodies, curve, target evaluations
        /// and tolerance are passed through unchanged.
        /// </summary>
        public OblaLio.Commands.IImprintProblemArea CreateImprintCurveProblemArea(ICollection<IEvaluation> bodies, OblaLio.Geometry.ITrimmedCurve curve, ICollection<IEvaluation > targetEvals, double imprintTolerance)
        {
            return new ImprintCurveProblemArea(RootProblemArea, bodies, curve, targetEvals, imprintTolerance);
        }

        /// <summary>
        /// Builds the point imprint area in the same way as the curve factory above, with a single
        /// point in place of a trimmed curve.
        /// </summary>
        public OblaLio.Commands.IImprintProblemArea CreateImprintPointProblemArea(ICollection<IEvaluation> bodies, OblaLio.Geometry.Point3D point, ICollection<IEvaluation> targetEvals, double imprintTolerance)
        {
            return new ImprintPointProblemArea(RootProblemArea, bodies, point, targetEvals, imprintTolerance);
        }
        
        /// <summary>
        /// Set only while the tool options are enabled. Finding, fixing and the fix wrapper all
        /// read the tolerance and check box states from this group, so they depend on it existing.
        /// </summary>
        public CaeImprintToolOptionsGroup optionsGroup;
        /// <summary>
        /// Must be assigned before a HudImprintPrimaryOptionsGroup raises ValueChanged, because the
        /// handler then reads its primaryToleranceInput.
        /// </summary>
        public HudImprintPrimaryOptionsGroup primaryOptionsGroup;

        /// <summary>
        /// Static, so the last valid tolerance outlives a handler and is loaded into each new
        /// options group. It starts at Accuracy.FitTolerance.
        /// </summary>
        private static double persistentTolerance = Accuracy.FitTolerance;
        private readonly PersistentToolOption<bool> faceImprint;
        private readonly PersistentToolOption<bool> edgeImprint;
        private readonly PersistentToolOption<bool> beamOrCurveImprint;
        /// <summary>
        /// Computed once, at construction. It serves as the maximum of the tolerance input and as
        /// the limit above which finding is refused.
        /// </summary>
        private double maxTolerance;
        /// <summary>
        /// Set when the scaled tolerance exceeds MaxTolerance. PreHint then shows the
        /// invalid-tolerance text, and UpdateProblemAreaStatusMessage reports nothing.
        /// </summary>
        private bool isInavlidTolerance = false;
        private readonly IList<IList<INominalBody>> nomBodyGroups;

        public CaeImprintHandler(IInteractionWindow window)
            : base(window)
        {
            // Faces, edges and beams or curves are all imprinted at first.
            faceImprint = new PersistentToolOption<bool>("CaeImprintFaces", true);
            edgeImprint = new PersistentToolOption<bool>("CaeImprintEdges", true);
            beamOrCurveImprint = new PersistentToolOption<bool>("CaeImprintBeamsOrCurves", true);
            // The bound reflects the bodies visible in the active window when the handler is
            // created. Later model changes do not update it.
            maxTolerance = FindMaxTolerance();
            nomBodyGroups = new List<IList<INominalBody>>();
        }

        /// <summary>
        /// Shared by every handler instance and switched by the three instance commands. Both fix
        /// paths pass it to their commands, and FindProblemAreasIUO uses it to decide how instanced
        /// parts are handled.
        /// </summary>
        private static ImprintInstanceType imprintInstanceType = ImprintInstanceType.IgnoreInstances;

        /// <summary>
        /// Enabling builds the group, loads the persisted tolerance, limits the input to the range
        /// 0 to maxTolerance and subscribes to its changes. Disabling unsubscribes and disposes the
        /// group, so a disable call needs an earlier enable.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new CaeImprintToolOptionsGroup(optionsPanel, this);

                // The value is set before the range. With a persisted tolerance of 0.5 and
                // maxTolerance 2, the input then shows 0.5 inside the range 0 to 2.
                optionsGroup.ToleranceInput.SetValue(persistentTolerance);
                optionsGroup.ToleranceInput.MinimumValue = 0;

                optionsGroup.ToleranceInput.MaximumValue = maxTolerance;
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
                // After disposal the field still refers to the disposed group until the next
                // enable replaces it.
                optionsGroup.Dispose();
            }
        }

        /// <summary>
        /// These wrappers read and write the persistent options, so the toggle commands change a
        /// value that is kept between sessions of the tool.
        /// </summary>
        private bool FaceImprint
        {
            get { return faceImprint.CurrentValue; }
            set { faceImprint.CurrentValue = value; }
        }
        
        private bool EdgeImprint
        {
            get { return edgeImprint.CurrentValue; }
            set { edgeImprint.CurrentValue = value; }
        }

        private bool BeamOrCurveImprint
        {
            get { return beamOrCurveImprint.CurrentValue; }
            set { beamOrCurveImprint.CurrentValue = value; }
        }


        /// <summary>
        /// Tells the two possible senders apart by type. A valid value from either input becomes
        /// the shared tolerance, and an invalid one leaves the previous value in place.
        /// </summary>
        public void optionsGroup_ValueChanged(object sender, EventArgs e)
        {

            if(sender is CaeImprintToolOptionsGroup)
            {
                if (optionsGroup.ToleranceInput.Validate())
                {
                    persistentTolerance = optionsGroup.ToleranceInput.Value;
                }
            }
            if(sender is HudImprintPrimaryOptionsGroup)
            {
                if (primaryOptionsGroup.primaryToleranceInput.Validate())
                {
                    persistentTolerance = primaryOptionsGroup.primaryToleranceInput.Value;
                }
                // Copies the HUD value into the main input, because finding and fixing read only
                // optionsGroup.ToleranceInput. Without this copy the HUD would change nothing.
                optionsGroup.ToleranceInput.SetValue(persistentTolerance);
            }
            // Problem areas are searched again after every change event, including one whose value
            // failed validation.
            UpdateProblemAreas();
        }
        /// <summary>
        /// Passing true binds, and passing false unbinds, the execute and update handlers of the
        /// three imprint toggles and the three instance modes. The IsEnabled setter drives both
        /// cases.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("CaeImprintFace", FaceImprint_Execute, FaceImprint_Update, add);
            UICommandHelper.SetCommandHandlers("CaeImprintEdge", EdgeImprint_Execute, EdgeImprint_Update, add);
            UICommandHelper.SetCommandHandlers("CaeImprintBeamOrCurve", BeamOrCurveImprint_Execute, BeamOrCurveImprint_Update, add);
            UICommandHelper.SetCommandHandlers("CaeIgnoreInstances", CaeIgnoreInstances_Execute, CaeIgnoreInstances_Update, add);
            UICommandHelper.SetCommandHandlers("CaeImprintAcrossInstances", CaeImprintAcrossInstances_Execute, CaeImprintAcrossInstances_Update, add);
            UICommandHelper.SetCommandHandlers("CaeImprintAndBreakInstances", CaeImprintAndBreakInstances_Execute, CaeImprintAndBreakInstances_Update, add);
        }

        /// <summary>
        /// The three instance commands act as a radio group. Each Execute sets one mode and
        /// searches again, and each Update checks only the command that matches the current mode.
        /// All of them do nothing while the tool is inactive.
        /// </summary>
        private void CaeIgnoreInstances_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            imprintInstanceType = ImprintInstanceType.IgnoreInstances;
            UpdateProblemAreas();
        }

        private void CaeIgnoreInstances_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = (imprintInstanceType == ImprintInstanceType.IgnoreInstances);
        }

        private void CaeImprintAcrossInstances_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            imprintInstanceType = ImprintInstanceType.ImprintInstances;
            UpdateProblemAreas();
        }

        private void CaeImprintAcrossInstances_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = (imprintInstanceType == ImprintInstanceType.ImprintInstances);
        }

        private void CaeImprintAndBreakInstances_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            imprintInstanceType = ImprintInstanceType.ImprintInstancesAndSplit;
            UpdateProblemAreas();
        }

        private void CaeImprintAndBreakInstances_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = (imprintInstanceType == ImprintInstanceType.ImprintInstancesAndSplit);
        }

        /// <summary>
        /// Flips the persistent face option and searches again, so the list shows the new set of
        /// imprint kinds straight away.
        /// </summary>
        private void FaceImprint_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            FaceImprint = !FaceImprint;
            
            UpdateProblemAreas();
        }

        /// <summary>
        /// The toggle's checked state mirrors the persistent value, and the command is enabled
        /// whenever the tool is active.
        /// </summary>
        private void FaceImprint_Update(object sender, EventArgs e)
        {
             if (!IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = FaceImprint;
            ((UICommand)sender).Enabled = true;
        }

        private void EdgeImprint_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            EdgeImprint = !EdgeImprint;

            UpdateProblemAreas();
        }

        private void EdgeImprint_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = EdgeImprint;
            ((UICommand)sender).Enabled = true;
        }

        private void BeamOrCurveImprint_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            BeamOrCurveImprint = !BeamOrCurveImprint;

            UpdateProblemAreas();
        }

        private void BeamOrCurveImprint_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = BeamOrCurveImprint;
            ((UICommand)sender).Enabled = true;
        }

        public double MaxTolerance
        {
            get
            {
                return maxTolerance;
            }
        }

        /// <summary>
        /// This limit is -1. FixProblems compares the count of point and curve areas against it
        /// before reporting.
        /// </summary>
        protected override int FindFixResultsLimit
        {
            get { return -1; }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // The base state is set first, then command handlers are bound or unbound. Then
                // each persistent option carries its value in or out for this handler.
                base.IsEnabled = value;
                SetCommandHandlers(value);

                faceImprint.TransferValue(this, value);
                edgeImprint.TransferValue(this, value);
                beamOrCurveImprint.TransferValue(this, value);
            }
        }

        public ImprintInstanceType ImprintInstanceType
        {
            get { return imprintInstanceType; }
        }

        /// <summary>
        /// A full rebuild is forced while the tool is active, and not otherwise.
        /// </summary>
        protected override bool AlwaysForceRebuild
        {
            get
            {
                if (IsActive)
                return true;
                return false; ;
            }
        }


        protected override bool HandleNominalBodiesAndSketchesTogether()
        {
            return true;
        }

        /// <summary>
        /// Returns the largest tolerance allowed for finding. It starts from a third of the
        /// smallest bounding-box diameter among the qualifying bodies, lowers that to the modeler's
        /// 0.1 quantile of their edge lengths, and never returns less than ten times FitTolerance.
        /// </summary>
        public static double FindMaxTolerance()
        {
            double maxTolerance = double.MaxValue;
            // Qualifying bodies are unconcealed, visible, not suppressed, not locked, not threads,
            // and not directly under an assembly part. The HashSet removes duplicates.
            var nomBodies = new HashSet<INominalBody>(
             CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow).WalkUnConcealedBodies.Filter(
             nomBody => AppearanceHelper.IsVisible(nomBody, InteractionWindow.ActiveWindow.VisualOverrides) &&
                    !SuppressAttributeHelper.IsSuppressed(nomBody) && !NominalHelper.IsLocked(nomBody) &&
                    !NominalThreadHelper.IsThread(nomBody) && nomBody.Parent.Type != PartType.Assembly));
            var modelerBodies = new List<OblaLio.Modeler.IBody>();
            foreach (var nomBody in nomBodies)
            {
                modelerBodies.Add(nomBody.Form.Body);
                // For example, diameters of 30 and 6 give candidates 10 and 2, so the bound
                // becomes 2. If the edge quantile below is 1.5, the result is 1.5.
                double maxTol = nomBody.GetBoundingBox(Matrix.Identity).Diameter / 3;
                if (maxTol < maxTolerance)
                    maxTolerance = maxTol;
            }
            // With no qualifying bodies the bound stays double.MaxValue, and the final Math.Max
            // leaves it there.
            if (modelerBodies.Count > 0)
            {
                double edgeQuantile;
                DefaultModeler.Modeler.GetEdgeLengthsQuantile(modelerBodies, 0.1, out edgeQuantile);
                maxTolerance = Math.Min(maxTolerance, edgeQuantile);
            }
            return Math.Max(maxTolerance, Accuracy.FitTolerance * 10);
        }

        /// <summary>
        /// Returns a suggested starting tolerance taken from the short-edge end of the edge-length
        /// distribution, capped at 500 times FitTolerance, divided by ten and never below
        /// FitTolerance.
        /// </summary>
        public static double FindDefaultTolerance()
        {
            double defaultTol = Accuracy.FitTolerance;
            var nomBodies = new HashSet<INominalBody>(
             CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow).WalkUnConcealedBodies.Filter(
             nomBody => AppearanceHelper.IsVisible(nomBody, InteractionWindow.ActiveWindow.VisualOverrides) &&
                    !SuppressAttributeHelper.IsSuppressed(nomBody) && !NominalHelper.IsLocked(nomBody) &&
                    !NominalThreadHelper.IsThread(nomBody) && nomBody.Parent.Type != PartType.Assembly));
            var modelerBodies = new List<OblaLio.Modeler.IBody>();
            int bodyCount = 0;
            foreach (var nomBody in nomBodies)
            {
                modelerBodies.Add(nomBody.Form.Body);
                // Despite its name, bodyCount adds up the edges of all qualifying bodies.
                bodyCount += nomBody.Edges.Count;
            }
            // With ten edges or fewer the quantile is skipped, so the result is FitTolerance
            // divided by ten, which is raised back to FitTolerance.
            if (bodyCount > 10)
            {
                // With 40 edges, 5/40 = 0.125 is used. With 400 edges, 5/400 = 0.0125 is raised to
                // the floor of 0.025.
                double percentage = Math.Max((5.0 / (bodyCount)), 0.025);
                DefaultModeler.Modeler.GetEdgeLengthsQuantile(modelerBodies, percentage, out defaultTol);
                if(defaultTol > 500 * Accuracy.FitTolerance)
                {
                    defaultTol = 500 * Accuracy.FitTolerance;
                }
            }
            return Math.Max(defaultTol / 10, Accuracy.FitTolerance);
        }
        /// <summary>
        /// Searches only when more than one body is given. Otherwise it returns an empty list,
        /// marked as interrupted if the interruptor reports so.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
            var interruptor = new FindInterruptor(this);

            List<IProblemArea> problemAreas = new List<IProblemArea>();
            if (nomBodies.Count > 1)
            {
                // The input is enlarged by 1% and raised to at least LengthAccuracy. For example,
                // an input of 0.2 gives 0.202, which must not exceed MaxTolerance.
                double toleranceOffset = 1.01 * optionsGroup.ToleranceInput.Value;
                if (toleranceOffset < Accuracy.LengthAccuracy)
                {
                    toleranceOffset = Accuracy.LengthAccuracy;
                }
                isInavlidTolerance = false;
                double imprintTol = toleranceOffset;
                // A tolerance that is too large gives an empty list and a warning. PreHint then
                // shows the invalid-tolerance text in place of counts.
                if (imprintTol > MaxTolerance)
                {
                    isInavlidTolerance = true;
                    Session.Current.StatusQueue.ReportStatus(Resources.InvalidTolerance, StatusMessageType.Warning);
                    return problemAreas;
                }

                // This overload passes no sketches. Only bodies take part.
                var nomSketches = new List<ISketchCurveContainer>();

                return FindProblemAreasIUO(nomSketches, nomBodies, imprintTol, out interrupted);
            }
            else if (interruptor.Interrupted)
            {
                interrupted = true;
                return problemAreas;
            }
            return problemAreas;

        }
        /// <summary>
        /// Splits the work between bodies and sketches inside part instances that share one source
        /// part, and everything else. While an undo or redo is rolling it returns nothing and marks
        /// nothing as interrupted.
        /// </summary>
        private ICollection<IProblemArea> FindProblemAreasIUO(ICollection<ISketchCurveContainer> sketches, ICollection<INominalBody> nomBodies, double imprintTol, out bool interrupted)
        {
            List<IProblemArea> problemAreas = new List<IProblemArea>();
            if (UndoManagerBase.Instance.IsRolling)
            {
                interrupted = false;
                return problemAreas;
            }
            IPart rootPart = Window.RootContext.GetActiveContext<IDesignContext>().RootPart;
            var nomBodiesSet = new HashSet<INominalBody>();
            var nomSketchesSet = new HashSet<ISketchCurveContainer>();
            // Copies are made so that instance members can be removed without changing the
            // caller's collections.
            nomBodiesSet.AddRange(nomBodies);
            nomSketchesSet.AddRange(sketches);

            //Finding all the nominal bodies/sketches not shared.
            var allComponents = new HashSet<IPartComponent>();
            // Gathers the immediate instances of all Normal and MirrorCopy occurrences under the
            // root part, keeping those that are part components.
            allComponents.AddRange(rootPart.WalkParts
           .OfType<IPartOcc>()
           .Where(p => p.Type == PartType.Normal ||
                p.Type == PartType.MirrorCopy)
           .Select(occ => occ.ImmediateInstance).OfType<IPartComponent>());

            HashSet<IPartComponent> toTranslateComponents;
            // Groups the components by the source part of their master. Components that share a
            // source are instances of the same part.
            Dictionary<IPart, HashSet<IPartComponent>> sourceToComponentsMap = new Dictionary<IPart, HashSet<IPartComponent>>();
            foreach (var ins in allComponents)
            {
                IPart source = ins.GetMaster().Source;
                HashSet<IPartComponent> hash;
                if (!sourceToComponentsMap.TryGetValue(source, out hash))
                {
                    hash = new HashSet<IPartComponent>();
                    sourceToComponentsMap.Add(source, hash);
                }
                hash.Add(ins);
            }

            var instanceBodies = new HashSet<INominalBody>();
            var instanceSketches = new HashSet<ISketchCurveContainer>();
            var allPartComponentsToBeTranslated = new HashSet<IPartComponent>();
            foreach (var pair in sourceToComponentsMap)
            {
                // Only a source with two or more components counts as instanced. A source with a
                // single component is left to the general search.
                if (pair.Value.Count >= 2)
                {
                    bool found = false;
                    foreach (var ins in pair.Value)
                    {
                        // A component with no source occurrence is skipped.
                        IPartOcc instance = ins.SourceOccurrence;
                        if (instance != null)
                        {
                            // An instance qualifies for instance imprinting when it holds an
                            // unlocked visible body, or failing that a visible sketch curve (only
                            // the section-plane curves when a section is shown). Each instance is
                            // checked on its own; found records whether any instance qualified.
                            bool instanceFound = false;
                            if (instance.WalkAllBodies.Any(body => !NominalHelper.IsLocked(body) && AppearanceHelper.IsVisible(body, Window.VisualOverrides)))
                            {
                                instanceFound = true;
                                found = true;
                                allPartComponentsToBeTranslated.Add(ins);
                            }
                            if (!instanceFound)
                            {
                                foreach (var sketch in instance.GetChildren<ISketchCurveContainer>())
                                {
                                    ICollection<ISketchCurve> sketchChildren;
                                    if (Window.ShowSection)
                                    {
                                        sketchChildren = SectionPlaneInfo.GetCurvesOnPlane(sketch, Window.SectionPlane);
                                    }
                                    else
                                    {
                                        sketchChildren = sketch.GetChildren<ISketchCurve>();
                                    }

                                    foreach (var curve in sketchChildren)
                                    {
                                        if (AppearanceHelper.IsVisible(curve, Window.VisualOverrides))
                                        {
                                            instanceFound = true;
                                            found = true;
                                            allPartComponentsToBeTranslated.Add(ins);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // If any instance of the source qualified, the unlocked bodies and all sketch
                    // containers of every instance of it are gathered. Only the instances that
                    // qualified are queued for instance imprinting.
                    if (found)
                    {
                        toTranslateComponents = pair.Value;
                        foreach (var ins in toTranslateComponents)
                        {
                            IPartOcc instance = ins.SourceOccurrence;
                            if (instance != null)
                            {
                                instanceBodies.AddRange(instance.WalkAllBodies.Where(body => !NominalHelper.IsLocked(body)));
                                instanceSketches.AddRange(instance.GetChildren<ISketchCurveContainer>());
                            }
                        }
                    }
                }
            }

            interrupted = false;

            // In IgnoreInstances mode, the qualifying instance components are imprinted through
            // PerformImprintOnInstances. Their bodies and sketches are then removed from the
            // general sets so they are not searched twice. In the other two modes they stay in the
            // general sets.
            if (imprintInstanceType == ImprintInstanceType.IgnoreInstances)
            {
                problemAreas.AddUnique(ShareTopologyHelper.
                    PerformImprintOnInstances(Window,
                    allPartComponentsToBeTranslated, edgeImprint.CurrentValue, faceImprint.CurrentValue, beamOrCurveImprint.CurrentValue, this, imprintTol, out interrupted)
                    .Cast<IProblemArea>().ToList());

                nomBodiesSet.ExceptWith(instanceBodies);
                nomSketchesSet.ExceptWith(instanceSketches);
            }

            // The general search runs only if the instance step was not interrupted. AddUnique
            // keeps one copy of an area that both steps return.
            if (!interrupted)
            {
                problemAreas.AddUnique(ShareTopologyHelper.
                    PopulateCurvesAndPointsToBeImprinted(Window, nomSketchesSet, nomBodiesSet, edgeImprint.CurrentValue, faceImprint.CurrentValue, beamOrCurveImprint.CurrentValue, this, imprintTol, out interrupted).Cast<IProblemArea>().ToList());
            }
            return problemAreas;
        }

        /// <summary>
        /// Same tolerance checks as the body-only overload, but the sketches are passed through and
        /// there is no minimum body count.
        /// </summary>
        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<ISketchCurveContainer> sketches, ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
            var interruptor = new FindInterruptor(this);
            List<IProblemArea> problemAreas = new List<IProblemArea>();
            isInavlidTolerance = false;
            double toleranceOffset = 1.01 * optionsGroup.ToleranceInput.Value;
            if (toleranceOffset < Accuracy.LengthAccuracy)
            {
                toleranceOffset = Accuracy.LengthAccuracy;
            }

            double imprintTol = toleranceOffset;
            if (imprintTol > MaxTolerance)
            {
                isInavlidTolerance = true;
                Session.Current.StatusQueue.ReportStatus(Resources.InvalidTolerance, StatusMessageType.Warning);
                return problemAreas;
            }

            return FindProblemAreasIUO(sketches, nomBodies, imprintTol, out interrupted);
        }

        /// <summary>
        /// Chooses the command from the concrete area type: faces, edges or sketch curves. An area
        /// that is no longer alive, or of any other type, gives null.
        /// </summary>
        protected override OblaLio.Commands.IFixCommand Fix(IProblemArea problemArea)
        {
            ImprintFaceProblemArea faceProblemArea = problemArea as ImprintFaceProblemArea;
            if (faceProblemArea != null && faceProblemArea.IsAlive)
            {
                return FixImprintFacesCommand.Create(Window, faceProblemArea.TargetFaces, faceProblemArea.TrimmedCurves, faceProblemArea.ImprintTolerance, faceProblemArea.AllFaces.Cast<IEvaluation>().ToList());
            }

            ImprintEdgeProblemArea edgeProblemArea = problemArea as ImprintEdgeProblemArea;
            if (edgeProblemArea != null && edgeProblemArea.IsAlive)
            {
                return FixImprintEdgesCommand.Create(Window, edgeProblemArea.TargetEdges, edgeProblemArea.NominalFace, edgeProblemArea.Point.List<Point3D>(), edgeProblemArea.TrimmedCurves, edgeProblemArea.ImprintTolerance, edgeProblemArea.AllEvalutions);
            }

            ImprintSketchCurveProblemArea sketchProblemArea = problemArea as ImprintSketchCurveProblemArea;
            if (sketchProblemArea != null && sketchProblemArea.IsAlive)
            {
                return FixImprintSketchCurvesCommand.Create(Window, sketchProblemArea.TargetSketchCurves, sketchProblemArea.SuperEval, sketchProblemArea.Point.List<Point3D>(), sketchProblemArea.TrimmedCurves, sketchProblemArea.ImprintTolerance, sketchProblemArea.AllEvals);
            }
            return null;
        }

        protected override FixArrayCommand FixWrapper(List<IFixCommand> commands, ICollection<ICollection<SelectionPoint>> excludedAreas)
        {
            // The wrapper receives the raw tolerance input, not the value scaled by 1.01 that the
            // finding code uses, together with the three check box states.
            return new FixImprintCommandWrapper(commands, ShowPopupProgressForm, excludedAreas, optionsGroup.ToleranceInput.Value, optionsGroup.FaceImprintCheckBox.Checked, optionsGroup.EdgeImprintCheckBox.Checked, optionsGroup.BeamOrCurveImprintCheckBox.Checked);
        }

        /// <summary>
        /// Fixes built from selection points alone are not produced by this tool.
        /// </summary>
        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            return null;
        }

        protected override void SessionUpdated(object sender, EventArgs eventArgs)
        {
        }

        /// <summary>
        /// Fixed imprint areas are collected and cleared, and every other area is deselected. Then
        /// each remaining curve and point area in ProblemAreas is refreshed against the changed
        /// model.
        /// </summary>
        private void ClearFixedAndUpdateRemainingProbleamAreas(ICollection<IProblemArea> problemAreas)
        {
            List<IProblemArea> fixedAreas = new List<IProblemArea>();
            foreach (IProblemArea area in problemAreas)
            {
                IImprintProblemArea imprintArea = area as IImprintProblemArea;
                if (imprintArea != null && imprintArea.IsFixed)
                {
                    fixedAreas.Add(area);
                }
                else
                {
                    area.Selected = false;
                }
            }
            ClearSelectedProbleamAreas(fixedAreas);
            foreach (IProblemArea problemarea in ProblemAreas)
            {
                if (problemarea is ImprintCurveProblemArea)
                {
                    ((ImprintCurveProblemArea)problemarea).Update();
                }

                if (problemarea is ImprintPointProblemArea)
                {
                    ((ImprintPointProblemArea)problemarea).Update();
                }
            }
        }


        /// <summary>
        /// Builds one ImprintCurvesAndPointsCommand for every area that is neither informational
        /// nor excluded, passing along the excluded areas. It runs the command in stages and then
        /// reports how many point and curve areas disappeared.
        /// </summary>
        protected override void FixProblems(ICollection<IProblemArea> problemAreas, bool fromSelection)
        {
            using (new SetFlag(ignoreUndo, true))
            {
                List<ICollection<SelectionPoint>> excludedAreas = new List<ICollection<SelectionPoint>>();

                foreach (IProblemArea problemArea in problemAreas)
                {
                    // An excluded area is described by its own selection points when it has any.
                    // Otherwise it uses its target evaluations, or failing that its bodies, so the
                    // command can leave that geometry alone.
                    if (problemArea.IsExcluded)
                    {
                        if (problemArea.SelectionPoints == null || problemArea.SelectionPoints.Count == 0)
                        {
                            if (problemArea.Evals != null)
                            {
                                List<SelectionPoint> sps = new List<SelectionPoint>();
                                // The cast assumes that any area with evaluations but no selection
                                // points is an IImprintProblemArea.
                                foreach (var eval in ((IImprintProblemArea)problemArea).TargetEvals)
                                {
                                    sps.Add(new SelectionPoint(eval));
                                }
                                excludedAreas.Add(sps);
                            }
                            else if (problemArea.AllBodies != null)
                            {
                                excludedAreas.Add(problemArea.AllBodies.Select(b => new SelectionPoint(b)).ToList());
                            }
                        }
                        else
                        {
                            excludedAreas.Add(problemArea.SelectionPoints);
                        }
                    }
                }

                // These counts are taken before the fix so the report can compare them with the
                // counts afterwards.
                int pointProblems = 0;
                int curveProblems = 0;

                foreach (IProblemArea problemArea in problemAreas)
                {
                    if (problemArea is ImprintCurveProblemArea)
                    {
                        curveProblems++;
                    }
                    else if (problemArea is ImprintPointProblemArea)
                    {
                        pointProblems++;
                    }
                }

                List<IImprintProblemArea> faceAreaList = new List<IImprintProblemArea>();

                foreach (IProblemArea problemArea in problemAreas)
                {
                    if (!problemArea.IsInformational && !problemArea.IsExcluded)
                    {
                        // The as-cast gives null for an area that is not an imprint area. That
                        // null is still added to the list.
                        faceAreaList.Add(problemArea as IImprintProblemArea);
                    }
                }

                ImprintCurvesAndPointsCommand fixCommand = ImprintCurvesAndPointsCommand.Create(Window, faceAreaList, excludedAreas, optionsGroup.FaceImprintCheckBox.Checked, optionsGroup.EdgeImprintCheckBox.Checked, optionsGroup.BeamOrCurveImprintCheckBox.Checked, optionsGroup.ToleranceInput.Value, imprintInstanceType);
                HandlerUndoState oldState = GetState();

                // After the command, the callback clears the fixed areas and records a UI-state
                // undo step from the state captured before, so undo also restores the list.
                Session.Current.ExecuteCommandInStages(fixCommand, () =>
                {
                    ClearFixedAndUpdateRemainingProbleamAreas(problemAreas);
                    UIStateChangeHelper.AddUIStateUndoAction(this, oldState, GetState());
                    return true;
                });
                // Because FindFixResultsLimit is -1 and both counts are at least zero, this report
                // runs on every call.
                if ((pointProblems + curveProblems) != FindFixResultsLimit)
                {
                    int pointCount = 0;
                    int curveCount = 0;
                    foreach (var area in problemAreas)
                    {
                        if (area is ImprintCurveProblemArea)
                        {
                            curveCount++;
                        }
                        else if (area is ImprintPointProblemArea)
                        {
                            pointCount++;
                        }
                    }
                    // For example, 3 point and 2 curve areas before, and 1 point and 0 curve areas
                    // now, means 2 points and 2 curves fixed. Zero fixed gives the
                    // ImprintFixedNone warning.
                    int fixedPointCount = pointProblems - pointCount;
                    int fixedCurveCount = curveProblems - curveCount;

                    StatusMessageType type;
                    string message;
                    if (fixedPointCount + fixedCurveCount == 0)
                    {
                        type = StatusMessageType.Warning;
                        message = Resources.ImprintFixedNone;
                    }
                    else
                    {
                        type = StatusMessageType.Information;
                        message = ImprintDisplayHelper.PopulateDisplayMessage(ImprintMessageType.FixMessage, fixedPointCount, fixedCurveCount);
                    }
                    Session.Current.StatusQueue.ReportStatus(message, type);
                }
            }
        }

        /// <summary>
        /// Handles a click on a problem area. A click on nothing clears the selection, Ctrl removes
        /// the area from the selection, Shift adds it, and a plain click fixes that single area at
        /// once.
        /// </summary>
        protected override void StartClickProblems()
        {
            IProblemArea hitProblemArea = Window.ActiveTool.SelectedHandle as IProblemArea;

            if (hitProblemArea == null)
            {
                ClearSelection();
                return;
            }
            ICursorRay cursorRay = this.Window.ActiveView.CursorRay;
            if (cursorRay != null)
            {
                // Areas with more than one evaluation record a ray click, so the hit can later be
                // resolved along the cursor ray.
                hitProblemArea.SelectionInfo = new SelectionInfo(hitProblemArea.Evals.Count > 1 ? ClickType.Ray : ClickType.Unspecified, cursorRay.Ray, cursorRay.PixelSize, cursorRay.HitRadius);
            }
            // An excluded area reacts to neither selection nor fixing.
            if (hitProblemArea.IsExcluded)
            {
                return;
            }

            using (new SetFlag(ignoreUndo, true))
            {
                if (!hitProblemArea.IsInformational)
                {
                    bool ctrlKey = ModifierKeyHelper.IsPressed(Keys.Control);
                    bool shiftKey = ModifierKeyHelper.IsPressed(Keys.Shift);
                    if (ctrlKey)
                    {
                        Select(hitProblemArea, PickboxSelectionMergeType.Remove);
                        return;
                    }
                    else if (shiftKey)
                    {
                        Select(hitProblemArea, PickboxSelectionMergeType.Add);
                        return;
                    }
                    // The single-area fix uses the raw tolerance input without the 1.01 scaling
                    // that the finding code applies.
                    double imprintTol = optionsGroup.ToleranceInput.Value;
                    ImprintCurveOrPointCommand fixCommand = ImprintCurveOrPointCommand.Create(Window, hitProblemArea as IImprintProblemArea, imprintTol, imprintInstanceType);
                    HandlerUndoState oldState = GetState();
                    
                    // As in FixProblems, the callback clears the clicked area if it was fixed and
                    // records the UI-state undo step.
                    Session.Current.ExecuteCommandInStages(fixCommand, () =>
                    {
                        ClearFixedAndUpdateRemainingProbleamAreas(new IProblemArea[] { hitProblemArea }.Create());
                        UIStateChangeHelper.AddUIStateUndoAction(this, oldState, GetState());
                        return true;
                    });
                }
            }
        }

        /// <summary>
        /// Reports the point and curve counts of the current areas. Nothing is reported while the
        /// tolerance is invalid or an undo is rolling, so the invalid-tolerance warning is not
        /// overwritten.
        /// </summary>
        protected override void UpdateProblemAreaStatusMessage(bool interrupted, bool truncated)
        {
            if (isInavlidTolerance || UndoManagerBase.Instance.IsRolling)
            {
                return;
            }

            StatusMessageType type = StatusMessageType.Information;
            string message;
            int pointCount = 0;
            int curveCount = 0;

            foreach (var area in ProblemAreas)
            {
                if (area is ImprintCurveProblemArea)
                {
                    curveCount++;
                }
                else if (area is ImprintPointProblemArea)
                {
                    pointCount++;
                }
            }
            // With no areas the message is ImprintFindStatusNone, and a truncated search selects
            // the truncated wording.
            if (pointCount + curveCount == 0)
            {
                message = Resources.ImprintFindStatusNone;
            }
            else if (truncated)
            {
                message = ImprintDisplayHelper.PopulateDisplayMessage(ImprintMessageType.FindTruncatedMessage, pointCount, curveCount);
            }
            else
            {
                message = ImprintDisplayHelper.PopulateDisplayMessage(ImprintMessageType.FindMessage, pointCount, curveCount);
            }

            // An interruption turns the message into a warning and puts FindStatusInterrupted in
            // front of it, for example "<interrupted> <counts>".
            if (interrupted)
            {
                type = StatusMessageType.Warning;
                message = string.Format("{0} {1}", Resources.FindStatusInterrupted, message);
            }

            Session.Current.StatusQueue.ReportStatus(message, type);
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            return false;
        }

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Custom; }
        }

        /// <summary>
        /// Checks in priority order: a preselection, then any selected areas, then any areas at
        /// all, and otherwise none.
        /// </summary>
        protected override string PostHint()
        {
            if(CurrentContext.Preselection != null)
            {
                return HintResources.CaeImprintPreSelect;
            }
            else if (SelectedProblemAreas.Count > 0)
            {
                return HintResources.CaeImprintAllProblemAreas;
            }
            else if (ProblemAreas.Count > 0)
            {
                return HintResources.CaeImprintSelectProblemAreas;
            }
            else
            {
                return HintResources.CaeImprintNoProblemAreas;
            }
        }

        /// <summary>
        /// Builds the hint text from singular and plural resources. For example, 2 curves and 1
        /// point give the curve plural with 2, then ", ", then the point singular and ".". One
        /// curve and no points gives the singular and ".". Zero of both gives an empty string.
        /// </summary>
        private string PopulateImprintDisplayMessage(int pointCount, int curveCount)
        {
            string message = string.Empty;
            if (pointCount > 0 || curveCount > 0)
            {
                if (curveCount==1)
                {
                    message += HintResources.CAEImprintCurveSingular + (pointCount > 0 ? ", " : ".");
                }
                else if (curveCount > 1)
                {
                    message += string.Format(HintResources.CAEImprintCurvePlural, curveCount) + (pointCount > 0 ? ", " : ".");
                }

                if (pointCount == 1)
                {
                    message += HintResources.CAEImprintPointSingular + ".";
                }
                else if (pointCount > 1)
                {
                    message += string.Format(HintResources.CAEImprintPointPlural, pointCount) + ".";
                }
            }
            return message;
        }

        /// <summary>
        /// While the tolerance is invalid the hint is the invalid-tolerance text. Otherwise it
        /// counts curve and point areas for PopulateImprintDisplayMessage.
        /// </summary>
        protected override string PreHint()
        {
            if (isInavlidTolerance)
            {
                return Resources.InvalidTolerance;
            }
            int pointCount = 0;
            int curveCount = 0;

            foreach (var area in ProblemAreas)
            {
                if (area is ImprintCurveProblemArea)
                {
                    curveCount++;
                }
                else if (area is ImprintPointProblemArea)
                {
                    pointCount++;
                }
            }
            return PopulateImprintDisplayMessage(pointCount, curveCount);
        }

        /// <summary>
        /// The tool guide offers three buttons: select a problem, exclude a problem, and complete
        /// the fix.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFixSelectProblem"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFixExcludeProblem"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideFixComplete"));
        }

        protected override void ToolGuideFixSelectGeometry_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
        }

        protected override void ToolGuideFixSelectGeometry_Update(object sender, EventArgs e)
        {
        }

        public partial class CaeImprintToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            /// <summary>
            /// The tolerance input, made with the Length value type, and the three check boxes. The
            /// handler reads these states when it builds fix commands.
            /// </summary>
            private readonly INumericInputOption toleranceInput;
            private readonly ICheckBoxOption faceImprintCheckBox;
            private readonly ICheckBoxOption edgeImprintCheckBox;
            private readonly ICheckBoxOption beamOrCurveImprintCheckBox;

            public CaeImprintToolOptionsGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
                : base(panel)
            {
                // The tolerance input is created with an initial value of 0. InitializeToolOptions
                // then sets the persisted tolerance and the allowed range.
                toleranceInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.FindFixToleranceLabel, handler, 0);
                // The check boxes of the commands the handler binds for face, edge and beam or
                // curve imprints.
                faceImprintCheckBox = CreateCheckBox("CaeImprintFace");
                edgeImprintCheckBox = CreateCheckBox("CaeImprintEdge");
                beamOrCurveImprintCheckBox = CreateCheckBox("CaeImprintBeamOrCurve");
                SubItems.Add(faceImprintCheckBox);
                SubItems.Add(edgeImprintCheckBox);
                SubItems.Add(beamOrCurveImprintCheckBox);
            }

            public INumericInputOption ToleranceInput
            {
                get { return toleranceInput; }
            }

            public ICheckBoxOption FaceImprintCheckBox
            {
                get { return faceImprintCheckBox; }
            }

            public ICheckBoxOption EdgeImprintCheckBox
            {
                get { return edgeImprintCheckBox; }
            }

            public ICheckBoxOption BeamOrCurveImprintCheckBox
            {
                get { return beamOrCurveImprintCheckBox; }
            }

            protected override string HeaderText
            {
                get { return Resources.CaeImprintToolOptionsTitle; }
            }
        }
    }
}
