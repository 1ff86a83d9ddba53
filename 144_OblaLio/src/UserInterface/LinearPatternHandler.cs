using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Linear pattern: copies of the seed stepped along the direction given by the secondary
    /// selection (X) and, for a two-dimensional pattern, along the direction normal to it in the
    /// seed's plane (Y). Built as the circular pattern handler is, with two pairs of direction
    /// handles instead of the angle and radial pairs.
    /// </summary>
    class LinearPatternHandler : BasePatternHandler
    {
        //PRIVATE MEMBERS
        private PatternDirectionHandle dirHandleX1 = null;
        private PatternDirectionHandle dirHandleX2 = null;
        private PatternDirectionHandle dirHandleY1 = null;
        private PatternDirectionHandle dirHandleY2 = null;
        private SelectionCache selectionCache;
        /// <summary>
        /// The pattern type is static, so it carries over between tool uses just like the
        /// persistent values below.
        /// </summary>
        static private PatternType patternType = PatternType.OneDimensional;
        private PatternOptionsGroup mainOptionsGroup;
        private HudPrimaryOptionsGroup primaryOptionsGroup;
        //public consts
        public const int DefaultCountX = 3;
        public const int DefaultCountY = 2;
        public const double DefaultPitchX = 0.01;
        public const double DefaultPitchY = 0.01;
        //persistent state members
        static private double persistentCountX = DefaultCountX;
        static private double persistentCountY = DefaultCountY;
        static private double persistentPitchX = DefaultPitchX;
        static private double persistentPitchY = DefaultPitchY;

        /// <summary>
        /// What the direction handles were made from: the direction object (the secondary
        /// selection), the seed point the handles sit at and the two pattern directions. It is
        /// kept whole in the undo state, so it never changes once made.
        /// </summary>
        public sealed class SelectionCache
        {
            public SelectionCache(IEvaluation directionObject, Point3D seedPoint, Direction directionX, Direction directionY)
            {
                DirectionObject = directionObject;
                SeedPoint = seedPoint;
                DirectionX = directionX;
                DirectionY = directionY;
            }

            public IEvaluation DirectionObject { get; }

            public Point3D SeedPoint { get; }

            public Direction DirectionX { get; }

            public Direction DirectionY { get; }
        }

        #region save/restore state
        /// <summary>
        /// Stores copies of the four direction handles and the selection cache; RestoreState
        /// clones the handles back.
        /// </summary>
        public override IPatternUndoState GetState()
        {
            LinearPatternUndoState state = new LinearPatternUndoState();
            GetBaseState(state);
            state.SelectionCache = this.selectionCache;
            state.HandleX1 = this.DirHandleX1 != null ? this.DirHandleX1.Clone() : null;
            state.HandleX2 = this.DirHandleX2 != null ? this.DirHandleX2.Clone() : null;
            state.HandleY1 = this.DirHandleY1 != null ? this.DirHandleY1.Clone() : null;
            state.HandleY2 = this.DirHandleY2 != null ? this.DirHandleY2.Clone() : null;

            return state;
        }
        public override void RestoreState(IPatternUndoState state)
        {
            base.RestoreState(state);

            LinearPatternUndoState myState = state as LinearPatternUndoState;
            if (myState == null)
                return;

            this.selectionCache = myState.SelectionCache;
            // Handles are cloned from the undo state and added to the scene again. The stored
            // handles must stay untouched because the setters remove whatever they replace.
            this.DirHandleX1 = myState.HandleX1 != null ? myState.HandleX1.Clone() : null;
            if (this.DirHandleX1 != null)
                Window.RootUIObject.Add(this.DirHandleX1);
            this.DirHandleX2 = myState.HandleX2 != null ? myState.HandleX2.Clone() : null;
            if (this.DirHandleX2 != null)
                Window.RootUIObject.Add(this.DirHandleX2);
            this.DirHandleY1 = myState.HandleY1 != null ? myState.HandleY1.Clone() : null;
            if (this.DirHandleY1 != null)
                Window.RootUIObject.Add(this.DirHandleY1);
            this.DirHandleY2 = myState.HandleY2 != null ? myState.HandleY2.Clone() : null;
            if (this.DirHandleY2 != null)
                Window.RootUIObject.Add(this.DirHandleY2);
        }
        #endregion

        #region properties
        /// <summary>
        /// Each handle setter takes the previous handle off the scene before replacing it, so
        /// handles are never left orphaned. Setting null removes the handle.
        /// </summary>
        private PatternDirectionHandle DirHandleX1
        {
            get { return dirHandleX1; }
            set
            {
                if (value != dirHandleX1 && dirHandleX1 != null)
                {
                    Window.RootUIObject.Remove(dirHandleX1);
                    dirHandleX1 = null;
                }
                dirHandleX1 = value;
            }
        }
        private PatternDirectionHandle DirHandleX2
        {
            get { return dirHandleX2; }
            set
            {
                if (value != dirHandleX2 && dirHandleX2 != null)
                {
                    Window.RootUIObject.Remove(dirHandleX2);
                    dirHandleX2 = null;
                }
                dirHandleX2 = value;
            }
        }
        private PatternDirectionHandle DirHandleY1
        {
            get { return dirHandleY1; }
            set
            {
                if (value != dirHandleY1 && dirHandleY1 != null)
                {
                    Window.RootUIObject.Remove(dirHandleY1);
                    dirHandleY1 = null;
                }
                dirHandleY1 = value;
            }
        }
        private PatternDirectionHandle DirHandleY2
        {
            get { return dirHandleY2; }
            set
            {
                if (value != dirHandleY2 && dirHandleY2 != null)
                {
                    Window.RootUIObject.Remove(dirHandleY2);
                    dirHandleY2 = null;
                }
                dirHandleY2 = value;
            }
        }
        #endregion

        #region Flip handles
        private void FlipDirXHandles()
        {
            DirHandleX1.Selected = !DirHandleX1.Selected;
            DirHandleX2.Selected = !DirHandleX2.Selected;
        }
        private void FlipDirYHandles()
        {
            DirHandleY1.Selected = !DirHandleY1.Selected;
            DirHandleY2.Selected = !DirHandleY2.Selected;
        }
        #endregion

        #region Create handles
        /// <summary>
        /// Rebuilds the handles from the current selection and direction. It returns early,
        /// leaving no handles, when there is not exactly one secondary selection, no direction can
        /// be had from it or no seed point can be found.
        /// </summary>
        protected override void CreateDirectionHandles()
        {
            RemoveDirectionHandles();
            selectionCache = null;

            ICollection<IEvaluation> expandedSelection = this.GetExpandedSelection(CurrentContext.Selection, SelectionExpansionMode.HolesAndForms, true);

            IEvaluation secondarySelection;
            if (!CollectionHelper.TryGetSingleMember(CurrentContext.SecondarySelection, out secondarySelection))
                return;

            Direction dirX;
            if (!TryGetDirection(secondarySelection, out dirX))
                return;

            Point3D seedPoint;
            Direction normal;
            ICollection<INominalFace> seedNomFaces = new List<INominalFace>(Walk.Filter<INominalFace>(expandedSelection));
            if (seedNomFaces.Count > 0)
            {
                // Face seeds must sit on a planar substrate that holds the direction; without
                // one the direction choice is invalid, so it is cleared and the user picks again.
                INominalFace substrateNomFace;
                ICollection<INominalEdge> seedNomEdges;
                if (!TryGetImprintCurvesAndBestSubstrate(seedNomFaces, dirX, out substrateNomFace, out seedNomEdges) ||
                    seedNomEdges.Count == 0)
                {
                    if (this.CurrentContext.SecondarySelection.Count > 0)
                        this.CurrentContext.ClearSecondarySelection();
                    return;
                }

                // The handles sit at the centre of the box around the imprint edges, the middle
                // of the seed footprint.
                Box box = Box.Create(CollectionHelper.ConvertAll(seedNomEdges, nomEdge =>
                    TrimmedCurve.Create(nomEdge.ModelerEdge, Matrix.Identity)), Matrix.Identity);
                seedPoint = box.Center;
                normal = substrateNomFace.ModelerFace.GetSurface<IPlane>().DirZ;
            }
            else
            {
                if (!TryGetSeedPoint(expandedSelection, out seedPoint))
                    return;
                normal = GetSeedNormal(expandedSelection, dirX);
            }

            // Y runs in the seed's plane, square to X.
            Direction dirY = Vector.Cross(normal, dirX).Direction;

            selectionCache = new SelectionCache(secondarySelection, seedPoint, dirX, dirY);

            // The two handles of a pair point in opposite directions, and only the first starts
            // selected. Clicking either one swaps both, so exactly one stays selected.
            DirHandleX1 = new PatternDirectionHandle(Window.RootUIObject, new Line(seedPoint, dirX), AxisId.Axis, false, true, false);
            DirHandleX2 = new PatternDirectionHandle(Window.RootUIObject, new Line(seedPoint, -dirX), AxisId.Axis, false, false, false);

            if (patternType == PatternType.TwoDimensional && !dirY.IsZero)
            {
                DirHandleY1 = new PatternDirectionHandle(Window.RootUIObject, new Line(seedPoint, dirY), AxisId.Axis, false, true, false);
                DirHandleY2 = new PatternDirectionHandle(Window.RootUIObject, new Line(seedPoint, -dirY), AxisId.Axis, false, false, false);
            }

            Window.UpdateScenes(UpdateSceneType.Basket | UpdateSceneType.Parts, false, true);
        }

        /// <summary>
        /// The normal of the plane the seed lies in: the plane of the first seed object that has
        /// one and does not hold X across it, else the sketching plane, else the world Z axis (the
        /// world Y axis when X runs along Z).
        /// </summary>
        private Direction GetSeedNormal(IEnumerable<IEvaluation> selection, Direction dirX)
        {
            foreach (IEvaluation eval in selection)
            {
                IPlane plane = eval == null ? null : PlaneFactory.GetPlaneFromObject(eval);
                if (plane != null && plane.DirZ.IsPerpendicularTo(dirX))
                    return plane.DirZ;
            }

            IPlane sketchingPlane = CurrentContext.SketchingPlane;
            if (sketchingPlane != null && sketchingPlane.DirZ.IsPerpendicularTo(dirX))
                return sketchingPlane.DirZ;

            return dirX.IsParallelTo(Direction.DirZ) ? Direction.DirY : Direction.DirZ;
        }

        /// <summary>
        /// Finds a planar face next to the seed faces that holds the direction, then the edges the
        /// seeds share with that substrate group. Those edges are the imprint curves.
        /// </summary>
        private static bool TryGetImprintCurvesAndBestSubstrate(ICollection<INominalFace> seedNomFaces, Direction dir,
            out INominalFace substrateNomFace, out ICollection<INominalEdge> seedNomEdges)
        {
            if (seedNomFaces.Count == 0)
                return TryGetHelper.Failed(out substrateNomFace, out seedNomEdges);

            ICollection<INominalFace> allSubstrateNomFaces = ConnectivityHelper.GetAdjacentFaces(seedNomFaces);
            if (allSubstrateNomFaces.Count == 0)
                return TryGetHelper.Failed(out substrateNomFace, out seedNomEdges);

            // The first adjacent face that passes the check wins, so the result depends on the
            // order of the collection.
            substrateNomFace = allSubstrateNomFaces.FirstOrDefault(nomFace => CheckDirectionAndSubstrateFace(nomFace, dir));
            if (substrateNomFace == null)
                return TryGetHelper.Failed(out substrateNomFace, out seedNomEdges);

            ICollection<INominalFace> substrateNomFaces = GetBestSubstrateFaces(allSubstrateNomFaces, substrateNomFace);

            seedNomEdges = ConnectivityHelper.GetCommonEdges(substrateNomFaces, seedNomFaces);

            return true;
        }
        /// <summary>
        /// Picks one connected group of substrate faces, as the circular pattern does: the group
        /// holding the best face when all groups have the same size, otherwise the group with the
        /// largest bounding box diameter.
        /// </summary>
        private static ICollection<INominalFace> GetBestSubstrateFaces(ICollection<INominalFace> allSubstrateNomFaces,
            INominalFace bestSubstrateNomFace)
        {
            ICollection<ICollection<INominalFace>> substrateNomFaceGroups = ConnectivityHelper.GetConnectedFaceGroups(allSubstrateNomFaces);
            if (substrateNomFaceGroups.Count == 1)
                return CollectionHelper.GetFirstMember(substrateNomFaceGroups);
            int minCount;
            if (CollectionHelper.TryGetCommonValue(substrateNomFaceGroups, delegate(ICollection<INominalFace> nomFaceGroup) { return nomFaceGroup.Count; }, out minCount))
            {
                foreach (ICollection<INominalFace> nomFaceGroup in substrateNomFaceGroups)
                {
                    if (nomFaceGroup.Contains(bestSubstrateNomFace))
                        return nomFaceGroup;
                }
            }
            return CollectionHelper.GetBestItem(substrateNomFaceGroups,
                delegate(ICollection<INominalFace> nomFaceGroup) {
                    Box substrateBox = Box.Create(nomFaceGroup, Matrix.Identity);
                    return substrateBox.Diameter;
                });
        }
        /// <summary>
        /// A linear pattern of faces steps along a planar substrate, so the plane must hold the
        /// direction (its normal square to it).
        /// </summary>
        private static bool CheckDirectionAndSubstrateFace(INominalFace substrateNomFace, Direction dir)
        {
            IFace face = substrateNomFace.ModelerFace;

            if (face.SurfaceType == SurfaceType.Plane)
                return face.GetSurface<IPlane>().DirZ.IsPerpendicularTo(dir);

            return false;
        }

        /// <summary>
        /// The seed point is the centre of the box of the bodies and meshes in the selection, else
        /// the origin of the transform frame of the first custom object.
        /// </summary>
        private static bool TryGetSeedPoint(IEnumerable<IEvaluation> selection, out Point3D seedPoint)
        {
            seedPoint = Point3D.Origin;

            ICollection<IBounded> boundedCollection = new List<IBounded>(Walk.Filter<IBounded>(selection));
            ICollection<IMesh> meshCollection = new List<IMesh>(Walk.Filter<IMesh>(selection));

            if (boundedCollection.Any() || meshCollection.Any())
            {
                Box captureBox = new Box();
                if (boundedCollection.Any())
                    captureBox = Box.Create(boundedCollection, Matrix.Identity);

                foreach (IMesh mesh in meshCollection)
                {
                    // Each mesh box goes through its occurrence transform and its master
                    // transform, so meshes and bodies share world space in one box.
                    Matrix m = Matrix.Identity;
                    if (mesh as IMeshOcc != null)
                    {
                        m = ((IMeshOcc)mesh).MasterTransform;
                    }

                    MeshDisplay display = GraphicsSceneContext.GetMeshDisplay(mesh);
                    if (display != null)
                    {
                        IMesh master = mesh.GetMaster<IMesh>();
                        m = m * (master.MasterTransform);
                        captureBox += display.GetBoundingBox(m);
                    }
                }

                if (captureBox.IsEmpty)
                    return false;

                seedPoint = captureBox.Center;
                return true;
            }

            ICollection<ICustomObject> cOColl = new List<ICustomObject>(Walk.Filter<ICustomObject>(selection));

            IFrame transformFrame;
            Transformations transformations;
            if (cOColl.Any() && CollectionHelper.GetFirstMember(cOColl).TryGetTransformFrame(out transformFrame, out transformations))
            {
                seedPoint = transformFrame.Origin;
                return true;
            }

            return false;
        }

        protected override void RemoveDirectionHandles()
        {
            DirHandleX1 = null;
            DirHandleX2 = null;
            DirHandleY1 = null;
            DirHandleY2 = null;
        }
        #endregion

        #region Constructor and mouse functions
        public LinearPatternHandler(BasePatternTool tool)
            : base(tool)
        { }
        /// <summary>
        /// A click on a handle flips its pair and rebuilds the pattern. Any other click goes to the
        /// base tool.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            PatternDirectionHandle ph = Tool.SelectedHandle as PatternDirectionHandle;
            if (ph != null)
            {
                if (ph == this.DirHandleX1 || ph == this.DirHandleX2)
                {
                    this.FlipDirXHandles();
                }
                if (ph == this.DirHandleY1 || ph == this.DirHandleY2)
                {
                    this.FlipDirYHandles();
                }
                this.UpdatePattern(true, false);
            }
            else
                base.StartClick(cursorRay);
        }
        #endregion

        #region
        /// <summary>
        /// Sketch curves and notes must lie in planes that hold the direction. Other seeds accept
        /// any object that gives a direction.
        /// </summary>
        protected override bool IsValidDirection(IEvaluation target)
        {
            Direction dir;
            if (!TryGetDirection(target, out dir))
                return false;

            ICollection<ISketchCurve> sketchCollection = this.CurrentContext.FilterSelection<ISketchCurve>();
            if (sketchCollection.Any())
                return IsValidSketchCurvesDirection(sketchCollection, dir);

            ICollection<Annotations.INote> noteCollection = this.CurrentContext.FilterSelection<Annotations.INote>();
            if (noteCollection.Any())
                return IsValidNotesDirection(noteCollection, dir);

            return true;
        }
        /// <summary>
        /// Objects bound to a plane can only be stepped along a direction in that plane.
        /// </summary>
        protected override bool IsDirectionValidForObjectsBoundToPlane(Direction dir, IFrame noteFrame)
        {
            return dir.IsPerpendicularTo(noteFrame.DirZ);
        }

        protected override bool CreateStandardGenerator(out IPatternGenerator generator)
        {
            generator = null;

            Vector stepX, stepY;
            if (!TryGetSteps(out stepX, out stepY))
                return false;

            generator = GetGenerator(stepX, (int)CountInputX.Value, stepY, (int)CountInputY.Value);
            return generator != null;
        }

        protected override bool CreateFaceGenerator(ICollection<INominalFace> seedNomFaces, bool updateCount,
            out ICollection<INominalEdge> imprintNomEdges, out IPatternGenerator generator)
        {
            imprintNomEdges = null;
            generator = null;

            IEvaluation secondarySelection;
            if (!CollectionHelper.TryGetSingleMember(CurrentContext.SecondarySelection, out secondarySelection))
                return false;

            Direction dir;
            if (!TryGetDirection(secondarySelection, out dir))
                return false;

            INominalFace substrateNomFace;
            if (!TryGetImprintCurvesAndBestSubstrate(seedNomFaces, dir, out substrateNomFace, out imprintNomEdges))
                return false;

            Vector stepX, stepY;
            if (!TryGetSteps(out stepX, out stepY))
                return false;

            // Face generators work in the master space of the face, so the steps are mapped
            // through the inverse of the occurrence transform.
            Matrix transform = TransformOcc.GetTransformFromMaster(substrateNomFace).Inverse;
            generator = GetGenerator(transform * stepX, (int)CountInputX.Value, transform * stepY, (int)CountInputY.Value);
            return generator != null;
        }

        /// <summary>
        /// The X step runs along the selected X handle by the X pitch. In a two-dimensional
        /// pattern the Y step runs along the selected Y handle by the Y pitch; otherwise it is
        /// zero. It fails while the handles are not there.
        /// </summary>
        private bool TryGetSteps(out Vector stepX, out Vector stepY)
        {
            stepX = Vector.Zero;
            stepY = Vector.Zero;
            if (selectionCache == null || DirHandleX1 == null || DirHandleX2 == null)
                return false;

            Direction dirX = DirHandleX1.Selected ? DirHandleX1.Direction : DirHandleX2.Direction;
            stepX = dirX.UnitVector * PitchInputX.Value;

            if (patternType == PatternType.TwoDimensional)
            {
                if (DirHandleY1 == null || DirHandleY2 == null)
                    return false;

                Direction dirY = DirHandleY1.Selected ? DirHandleY1.Direction : DirHandleY2.Direction;
                stepY = dirY.UnitVector * PitchInputY.Value;
            }

            return true;
        }

        /// <summary>
        /// A one-dimensional pattern needs at least 2 copies along X. A two-dimensional one is
        /// still made when only one of the counts is below 2, because one row of several copies
        /// still makes copies.
        /// </summary>
        private static IPatternGenerator GetGenerator(Vector stepX, int countX, Vector stepY, int countY)
        {
            switch (patternType)
            {
                case PatternType.OneDimensional:
                    if (countX < 2)
                        return null;
                    return new LinearPatternGenerator(stepX, countX);
                case PatternType.TwoDimensional:
                    if (countX < 2 && countY < 2)
                        return null;
                    return new LinearPatternGenerator(stepX, countX, stepY, countY);
            }
            return null;
        }
        #endregion

        #region
        public override string Hint
        {
            get
            {
                switch (Mode)
                {
                    case ToolMode.SelectSeed:
                        return HintResources.PatternLinearSelectSeed;
                    case ToolMode.SelectDirection:
                        return HintResources.PatternLinearSelectDirection;
                    default:
                        return String.Empty;
                }
            }
        }
        #endregion

        #region tool options
        #region outer class
        public class PatternOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public INumericInputOption CountInputX;
            public INumericInputOption PitchInputX;
            public INumericInputOption CountInputY;
            public INumericInputOption PitchInputY;

            public PatternOptionsGroup(IDynamicToolOptionsPanel panel)
                : base(panel)
            {
            }

            public void AddRadioControls()
            {
                SubItems.Add(CreateLabel(() => Properties.Resources.PatternTypeLabel));
                SubItems.AddRange(CreateRadioButtons(new string[] { "LinearPatternOneDimensional", "LinearPatternTwoDimensional" }));
                SubItems.Add(CreateVerticalSpacer(10));
            }
            public void AddInputControls(BasePatternHandler handler)
            {
                this.CountInputX = CreateTextInput(SubItems, OptionValueType.Integer, () => Properties.Resources.PatternCountXLabel, handler, 0, 0);
                UICommand pitchCmdX = UICommandHelper.AddCommand("LinearPatternPitchInputX", string.Empty);
                this.PitchInputX = CreateTextInput(SubItems, OptionValueType.Distance, () => Properties.Resources.PatternPitchXLabel, handler, 2, 0, false, false, null, pitchCmdX);
            }
            public void AddNonPrimaryInputControls(BasePatternHandler handler)
            {
                this.CountInputY = CreateTextInput(SubItems, OptionValueType.Integer, () => Properties.Resources.PatternCountYLabel, handler, 1, 0);
                UICommand pitchCmdY = UICommandHelper.AddCommand("LinearPatternPitchInputY", string.Empty);
                this.PitchInputY = CreateTextInput(SubItems, OptionValueType.Distance, () => Properties.Resources.PatternPitchYLabel, handler, 3, 0, false, false, null, pitchCmdY);
            }
            public void UpdateInputs(PatternType patternType)
            {
                switch (patternType)
                {
                    case PatternType.OneDimensional:
                        CountInputY.Visible = false;
                        PitchInputY.Visible = false;
                        break;
                    case PatternType.TwoDimensional:
                        CountInputY.Visible = true;
                        PitchInputY.Visible = true;
                        break;
                }
                this.Panel.Refresh();
            }

            protected override string HeaderText
            {
                get { return Properties.Resources.GeneralOptionsGroup; }
            }
        }
        #endregion

        public enum PatternType
        {
            OneDimensional = 0,
            TwoDimensional
        }

        /// <summary>
        /// Enabling builds the panel from the persistent values. Disabling stores the current
        /// values back so the next use starts from them.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.mainOptionsGroup = new LinearPatternHandler.PatternOptionsGroup(optionsPanel);
                //radio controls
                this.mainOptionsGroup.AddRadioControls();
                //editboxes
                this.mainOptionsGroup.AddInputControls(this);
                this.mainOptionsGroup.AddNonPrimaryInputControls(this);
                this.mainOptionsGroup.CountInputX.SetValue(persistentCountX);
                this.mainOptionsGroup.CountInputX.MinimumValue = 0;
                this.mainOptionsGroup.CountInputY.SetValue(persistentCountY);
                this.mainOptionsGroup.CountInputY.MinimumValue = 0;
                this.mainOptionsGroup.PitchInputX.SetValue(persistentPitchX);
                this.mainOptionsGroup.PitchInputY.SetValue(persistentPitchY);
                // The pitches must stay above the fit tolerance, so copies never coincide.
                this.mainOptionsGroup.PitchInputX.MinimumValue = Accuracy.FitTolerance;
                this.mainOptionsGroup.PitchInputY.MinimumValue = Accuracy.FitTolerance;
            }
            else
            {
                persistentCountX = this.mainOptionsGroup.CountInputX.Value;
                persistentCountY = this.mainOptionsGroup.CountInputY.Value;
                persistentPitchX = this.mainOptionsGroup.PitchInputX.Value;
                persistentPitchY = this.mainOptionsGroup.PitchInputY.Value;
            }

            // The handler is subscribed only while enabled, so a disabled panel does not rebuild
            // the pattern.
            if (enable)
                this.mainOptionsGroup.ValueChanged += this.optionsGroup_ValueChanged;
            else
                this.mainOptionsGroup.ValueChanged -= this.optionsGroup_ValueChanged;

            if (enable)
                this.mainOptionsGroup.UpdateInputs(patternType);

            UICommandHelper.SetCommandHandlers("LinearPatternOneDimensional",
                this.patternOneDimensionalCommand_Execute, this.patternOneDimensionalCommand_Update, enable);
            UICommandHelper.SetCommandHandlers("LinearPatternTwoDimensional",
                this.patternTwoDimensionalCommand_Execute, this.patternTwoDimensionalCommand_Update, enable);
        }

        private void patternOneDimensionalCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            // Switching type changes which inputs show and whether Y handles exist, so the
            // handles and the pattern are rebuilt.
            patternType = PatternType.OneDimensional;
            mainOptionsGroup.UpdateInputs(patternType);
            this.Tool.UpdateHudPanel();
            CreateDirectionHandles();
            UpdatePattern(true, false);
        }
        private void patternOneDimensionalCommand_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = (patternType == PatternType.OneDimensional);
        }
        private void patternTwoDimensionalCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            patternType = PatternType.TwoDimensional;
            mainOptionsGroup.UpdateInputs(patternType);
            this.Tool.UpdateHudPanel();
            CreateDirectionHandles();
            UpdatePattern(true, false);
        }
        private void patternTwoDimensionalCommand_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            ((UICommand)sender).Checked = (patternType == PatternType.TwoDimensional);
        }
        /// <summary>
        /// Changes in the main panel are copied to the HUD before the pattern is rebuilt, which
        /// keeps the two X inputs in step.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, System.EventArgs e)
        {
            UpdateHudInputs();
            Tool.UpdateHudInputs();
            OptionsGroup_ValueChanged(sender, e);
        }
        public void OptionsGroup_ValueChanged(object sender, System.EventArgs e)
        {
            UpdatePattern(false, false);
        }

        #region expose ui controls/values
        public PatternOptionsGroup MainOptionsGroup
        {
            get { return mainOptionsGroup; }
        }

        public INumericInputOption CountInputX
        {
            get { return this.mainOptionsGroup.CountInputX; }
        }

        public INumericInputOption PitchInputX
        {
            get { return this.mainOptionsGroup.PitchInputX; }
        }

        public INumericInputOption CountInputY
        {
            get { return this.mainOptionsGroup.CountInputY; }
        }

        public INumericInputOption PitchInputY
        {
            get { return this.mainOptionsGroup.PitchInputY; }
        }

        public PatternType LinearPatternType
        {
            get { return patternType; }
        }
        #endregion
        #endregion

        #region hud options
        /// <summary>
        /// HUD changes are copied back to the main panel, the reverse of optionsGroup_ValueChanged.
        /// </summary>
        private void primaryOptionsGroup_ValueChanged(object sender, System.EventArgs e)
        {
            UpdateMainInputs();
            OptionsGroup_ValueChanged(sender, e);
        }

        private sealed class HudPrimaryOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public INumericInputOption CountInputX;
            public INumericInputOption PitchInputX;

            int countIndex;
            int pitchIndex;

            public HudPrimaryOptionsGroup(IDynamicToolOptionsPanel primaryOptionsPanel)
                : base(primaryOptionsPanel)
            { }

            public void AddPrimaryInputControls(BasePatternHandler handler)
            {
                // These indexes start from 100 and 102, apart from the main panel inputs (0 to 3)
                // and the tool's Y inputs (101 and 103).
                countIndex = 100;
                pitchIndex = 102;
                this.CountInputX = CreateTextInput(SubItems, OptionValueType.Integer, () => Properties.Resources.PatternCountXLabelNumber, handler, countIndex++, 0);
                this.PitchInputX = CreateTextInput(SubItems, OptionValueType.Distance, () => Properties.Resources.PatternPitchXLabel, handler, pitchIndex++, 0);
            }

            protected override string HeaderText
            {
                get { return String.Empty; }
            }
        }

        /// <summary>
        /// The HUD writes its X count and pitch into the persistent values when disabled. Whichever
        /// panel is disabled last decides the stored values.
        /// </summary>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            if (enable)
            {
                this.primaryOptionsGroup = new LinearPatternHandler.HudPrimaryOptionsGroup(primaryOptionsPanel);
                //editboxes
                this.primaryOptionsGroup.AddPrimaryInputControls(this);
                this.primaryOptionsGroup.CountInputX.SetValue(persistentCountX);
                this.primaryOptionsGroup.CountInputX.MinimumValue = 0;
                this.primaryOptionsGroup.PitchInputX.SetValue(persistentPitchX);
                this.primaryOptionsGroup.PitchInputX.MinimumValue = Accuracy.FitTolerance;
            }
            else
            {
                persistentCountX = this.primaryOptionsGroup.CountInputX.Value;
                persistentPitchX = this.primaryOptionsGroup.PitchInputX.Value;
            }

            if (enable)
                this.primaryOptionsGroup.ValueChanged += this.primaryOptionsGroup_ValueChanged;
            else
                this.primaryOptionsGroup.ValueChanged -= this.primaryOptionsGroup_ValueChanged;
            if (!enable)
                this.primaryOptionsGroup = null;
        }
        /// <summary>
        /// Either group can be null while its panel is not shown; syncing is skipped then.
        /// </summary>
        private void UpdateHudInputs()
        {
            if (primaryOptionsGroup == null || mainOptionsGroup == null)
                return;

            primaryOptionsGroup.CountInputX.SetValue(mainOptionsGroup.CountInputX.Value);
            primaryOptionsGroup.PitchInputX.SetValue(mainOptionsGroup.PitchInputX.Value);
        }
        private void UpdateMainInputs()
        {
            if (primaryOptionsGroup == null || mainOptionsGroup == null)
                return;

            mainOptionsGroup.CountInputX.SetValue(primaryOptionsGroup.CountInputX.Value);
            mainOptionsGroup.PitchInputX.SetValue(primaryOptionsGroup.PitchInputX.Value);
        }
        #endregion
    }
}
