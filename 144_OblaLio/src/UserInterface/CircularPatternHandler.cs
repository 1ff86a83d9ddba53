/*
 * Runs the circular mode of a pattern tool. It takes a rotation axis from the single secondary
 * selection, places pairs of opposite direction handles at a seed point, and turns the option
 * values into CircularPatternGenerator instances. CreateDirectionHandles builds the handles.
 * StartClick toggles which handle of a pair is selected, and CreateStandardGenerator or
 * CreateFaceGenerator read that choice together with the count, angle and pitch inputs. The
 * pattern type and the last input values are static, so they carry over between instances; they
 * are written back when an options panel is disabled and reloaded when it is enabled. The main
 * options panel and a HUD panel copy count and angle to each other.
 */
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
    /// Pattern handler for rotating seeds about an axis. The angle handle pair points along the
    /// tangent at the seed, the linear pair points radially or along the axis in two-dimensional
    /// mode, and the rotation handle is used when the seed sits on the axis.
    /// </summary>
    class CircularPatternHandler : BasePatternHandler
    {
        //PRIVATE MEMBERS
        private PatternDirectionHandle dirHandleAngle1 = null;
        private PatternDirectionHandle dirHandleAngle2 = null;
        /// <summary>
        /// Radial or axial handle pair. It is only created when patternType is TwoDimensional, and
        /// the selected one gives the radial direction of the generator.
        /// </summary>
        private PatternDirectionHandle dirHandleLinear1 = null;
        private PatternDirectionHandle dirHandleLinear2 = null;
        /// <summary>
        /// Created only when the seed point lies on the axis. Its RotFlip factor multiplies the
        /// axis direction in CreateStandardGenerator.
        /// </summary>
        private PatternDirectionHandle rotHandle = null;
        /// <summary>
        /// Static, so every handler instance and the static CheckDirectionAndSubstrateFace see the
        /// same mode, and the choice persists across tool sessions.
        /// </summary>
        static private PatternType patternType = PatternType.OneDimensional;
        private PatternOptionsGroup mainOptionsGroup;
        private HudPrimaryOptionsGroup primaryOptionsGroup;
        //public consts
        public const int DefaultCountCircumference = 8;
        public const int DefaultCountRadial = 2;
        /// <summary>
        /// One full turn in radians. It is also the largest value allowed in both angle inputs, and
        /// GetPitchAngle treats it as the closed-circle case.
        /// </summary>
        public const double DefaultAngle = 2 * Math.PI;
        /// <summary>
        /// Default radial spacing, fed into PitchInputLinear, which is a distance input.
        /// </summary>
        public const double DefaultPitchRadial = 0.01;
        //persistent state members
        static private double persistentCountCircumference = DefaultCountCircumference;
        static private double persistentCountRadial = DefaultCountRadial;
        static private double persistentAngle = DefaultAngle;
        static private double persistentPitchRadial = DefaultPitchRadial;
        //static members
        static private bool standAloneMode = (ApplicationHelper.Instance.EmbeddingType != EmbeddingType.Melmedex);
        #region save/restore state
        /// <summary>
        /// Stores copies of the four direction handles, without the rotation handle;
        /// RestoreState clones them back.
        /// </summary>
        public override IPatternUndoState GetState()
        {
            CircularPatternUndoState state = new CircularPatternUndoState();
            // The base part of the state is filled in first. Only the handle copies below belong
            // to the circular handler.
            GetBaseState(state);
            // Clones are stored so that later changes to the live handles do not change the saved
            // undo state.
            state.HandleAngle1 = this.DirHandleAngle1 != null ? this.DirHandleAngle1.Clone() : null;
            state.HandleAngle2 = this.DirHandleAngle2 != null ? this.DirHandleAngle2.Clone() : null;
            state.HandleLinear1 = this.DirHandleLinear1 != null ? this.DirHandleLinear1.Clone() : null;
            state.HandleLinear2 = this.DirHandleLinear2 != null ? this.DirHandleLinear2.Clone() : null;

            return state;
        }
        public override void RestoreState(IPatternUndoState state)
        {
            // The base state is restored before the handles, whatever type the state object has.
            base.RestoreState(state);

            // A state of another handler type restores only the base part and leaves the current
            // handles as they are.
            CircularPatternUndoState myState = state as CircularPatternUndoState;
            if (myState == null)
                return;

            // Assigning through the property removes the handle currently shown. The fresh clone
            // is then added to Window.RootUIObject so it becomes visible; the saved copy stays
            // untouched for a later restore.
            this.DirHandleAngle1 = myState.HandleAngle1 != null ? myState.HandleAngle1.Clone() : null;
            if (this.DirHandleAngle1 != null)
                Window.RootUIObject.Add(this.DirHandleAngle1);
            this.DirHandleAngle2 = myState.HandleAngle2 != null ? myState.HandleAngle2.Clone() : null;
            if (this.DirHandleAngle2 != null)
                Window.RootUIObject.Add(this.DirHandleAngle2);
            this.DirHandleLinear1 = myState.HandleLinear1 != null ? myState.HandleLinear1.Clone() : null;
            if (this.DirHandleLinear1 != null)
                Window.RootUIObject.Add(this.DirHandleLinear1);
            this.DirHandleLinear2 = myState.HandleLinear2 != null ? myState.HandleLinear2.Clone() : null;
            if (this.DirHandleLinear2 != null)
                Window.RootUIObject.Add(this.DirHandleLinear2);
        }
        #endregion

        #region properties
        /// <summary>
        /// Each handle property removes the handle it replaces from Window.RootUIObject when the
        /// new value is a different instance, including null. Assigning the same instance leaves it
        /// in place. The four properties below work the same way, so assignment is how this class
        /// takes handles off the scene.
        /// </summary>
        private PatternDirectionHandle DirHandleAngle1
        {
            get { return dirHandleAngle1; }
            set
            {
                if (value != dirHandleAngle1 && dirHandleAngle1 != null)
                {
                    Window.RootUIObject.Remove(dirHandleAngle1);
                    dirHandleAngle1 = null;
                }
                dirHandleAngle1 = value;
            }
        }
        private PatternDirectionHandle DirHandleAngle2
        {
            get { return dirHandleAngle2; }
            set
            {
                if (value != dirHandleAngle2 && dirHandleAngle2 != null)
                {
                    Window.RootUIObject.Remove(dirHandleAngle2);
                    dirHandleAngle2 = null;
                }
                dirHandleAngle2 = value;
            }
        }
        private PatternDirectionHandle DirHandleLinear1
        {
            get { return dirHandleLinear1; }
            set
            {
                if (value != dirHandleLinear1 && dirHandleLinear1 != null)
                {
                    Window.RootUIObject.Remove(dirHandleLinear1);
                    dirHandleLinear1 = null;
                }
                dirHandleLinear1 = value;
            }
        }
        private PatternDirectionHandle DirHandleLinear2
        {
            get { return dirHandleLinear2; }
            set
            {
                if (value != dirHandleLinear2 && dirHandleLinear2 != null)
                {
                    Window.RootUIObject.Remove(dirHandleLinear2);
                    dirHandleLinear2 = null;
                }
                dirHandleLinear2 = value;
            }
        }
        private PatternDirectionHandle RotHandle
        {
            get { return rotHandle; }
            set
            {
                if (value != rotHandle && rotHandle != null)
                {
                    Window.RootUIObject.Remove(rotHandle);
                    rotHandle = null;
                }
                rotHandle = value;
            }
        }
        #endregion

        #region Flip handles
        /// <summary>
        /// Toggles both handles of the angle pair. When exactly one starts selected, this swaps the
        /// active direction. The generators then negate the angle when DirHandleAngle2 is the
        /// selected one.
        /// </summary>
        private void FlipDirAngleHandles()
        {
            DirHandleAngle1.Selected = !DirHandleAngle1.Selected;
            DirHandleAngle2.Selected = !DirHandleAngle2.Selected;
        }
        /// <summary>
        /// Same toggle for the radial pair. The generators take the radial direction from whichever
        /// linear handle is selected.
        /// </summary>
        private void FlipDirLinearHandles()
        {
            DirHandleLinear1.Selected = !DirHandleLinear1.Selected;
            DirHandleLinear2.Selected = !DirHandleLinear2.Selected;
        }
        /// <summary>
        /// Reverses the rotation sense. CreateStandardGenerator multiplies the axis direction by
        /// RotHandle.RotFlip.
        /// </summary>
        private void FlipRotationHandle()
        {
            RotHandle.FlipRotation();
        }
        protected void RotAction()
        { }
        #endregion

        #region Create handles
        /// <summary>
        /// Rebuilds all handles for the current selection. Face seeds place tangent handles at the
        /// centre of their imprint edges. Other seeds use their bounding box or a custom object's
        /// frame origin, and a datum plane seed falls back to handles along the plane normal. If
        /// nothing can be built, the secondary selection is cleared.
        /// </summary>
        protected override void CreateDirectionHandles()
        {
            // Clears every handle first, so any early return below leaves no stale handles on
            // screen.
            RemoveDirectionHandles();

            ICollection<IEvaluation> expandedSelection = this.GetExpandedSelection(CurrentContext.Selection, SelectionExpansionMode.HolesAndForms, true);

            IEvaluation secondarySelection;
            // Needs exactly one secondary selection, which supplies the axis. With zero or several
            // items the method returns with no handles.
            if (!CollectionHelper.TryGetSingleMember(CurrentContext.SecondarySelection, out secondarySelection))
                return;

            ILine axis;
            if (!TryGetAxis(secondarySelection, out axis))
                return;

            // If the expanded selection holds any faces, the face path is taken and all non-face
            // members are ignored for placing handles.
            ICollection<INominalFace> seedNomFaces = new List<INominalFace>(Walk.Filter<INominalFace>(expandedSelection));
            if (seedNomFaces.Count > 0)
            {
                ICollection<INominalEdge> seedNomEdges;
                INominalFace substrateNomFace;
                // Faces with no adjacent substrate face that fits the axis give no handles. The
                // secondary selection is not cleared in this case.
                if (!TryGetImprintCurvesAndBestSubstrate(seedNomFaces, axis, out substrateNomFace, out seedNomEdges))
                    return;

                Point3D seedPoint;
                if (TryCreateAngleDirectionHandlesForFaces(seedNomFaces, axis, out seedPoint))
                {

                    // In two-dimensional mode a radial pair is added. Its direction depends on the
                    // substrate surface type, and other surface types get no linear handles.
                    if (patternType == PatternType.TwoDimensional)
                    {
                        if (substrateNomFace.ModelerFace.SurfaceType == SurfaceType.Cylinder)
                        {
                            // On a cylinder the second pattern direction runs along the axis
                            // itself.
                            CreateLinearDirectionHandles(seedPoint, axis.Direction);
                        }
                        else if (substrateNomFace.ModelerFace.SurfaceType == SurfaceType.Plane)
                        {
                            // On a plane the direction points from the seed toward the axis.
                            // Example: axis along Z through the origin, seed (10,0,0); the
                            // projection is (0,0,0), so dirVec is (-10,0,0) and dir is -X.
                            Vector dirVec = axis.ProjectPoint(seedPoint).Point - seedPoint;
                            Direction dir = dirVec.Direction;

                            CreateLinearDirectionHandles(seedPoint, dir);
                        }
                    }
                }
                else
                {
                    // Clearing the secondary selection asks the user to pick the axis again when
                    // no handles could be placed.
                    if (this.CurrentContext.SecondarySelection.Count > 0)
                        this.CurrentContext.ClearSecondarySelection();
                    return;
                }
            }
            else
            {
                Point3D seedPoint;
                // Non-face seeds. The seed point comes from bounding boxes of bounded objects and
                // meshes, or from a custom object's frame origin.
                if (TryCreateAngleDirectionHandles(expandedSelection, axis, out seedPoint))
                {

                    if (patternType == PatternType.TwoDimensional)
                    {
                        Vector dirVec = axis.ProjectPoint(seedPoint).Point - seedPoint;
                        Direction dir = dirVec.Direction;
                        CreateLinearDirectionHandles(seedPoint, dir);
                    }
                }
                else
                {

                    // Fallback for a single datum plane seed in one-dimensional mode. Here the
                    // handles follow the plane normal rather than a tangent.
                    bool handleFixed = false;

                    if (patternType == PatternType.OneDimensional && expandedSelection.Count == 1)
                    {
                        IDatum datum = CollectionHelper.GetFirstMember(expandedSelection) as IDatum;
                        Sketch.ISketchCurve secondarySelectionSketchCurve = secondarySelection as Sketch.ISketchCurve;
                        // When the secondary sketch curve lies in the datum plane, the seed is the
                        // curve's midpoint and the handles point both ways along the plane normal.
                        if (datum != null && (secondarySelectionSketchCurve != null) &&
                            datum.Plane.ContainsCurve(secondarySelectionSketchCurve.TrimmedCurve))
                        {
                            seedPoint = secondarySelectionSketchCurve.TrimmedCurve.MidPoint;
                            Direction planeDirection = datum.Plane.Direction;

                            DirHandleAngle1 = new PatternDirectionHandle(Window.RootUIObject,
                                new Line(seedPoint, planeDirection), AxisId.Diameter, false, true, false);
                            DirHandleAngle2 = new PatternDirectionHandle(Window.RootUIObject,
                               new Line(seedPoint, -planeDirection), AxisId.Diameter, false, false, false);
                            handleFixed = true;
                        }
                        else if (datum != null && axis != null)
                        {
                            // Otherwise the axis is clipped to the datum's bounding box. If that
                            // clipped segment lies in the plane, its midpoint becomes the seed.
                            Box bodyBox = datum.GetBoundingBox(Matrix.Identity);
                            double start, end;
                            if (bodyBox.Intersect(axis, out start, out end))
                            {
                                ITrimmedCurve axisPortion = TrimmedCurve.Create(axis, new Interval(start, end));
                                if (datum.Plane.ContainsCurve(axisPortion))
                                {
                                    seedPoint = axisPortion.MidPoint;
                                    Direction planeDirection = datum.Plane.Direction;

                                    DirHandleAngle1 = new PatternDirectionHandle(Window.RootUIObject,
                                        new Line(seedPoint, planeDirection), AxisId.Diameter, false, true, false);
                                    DirHandleAngle2 = new PatternDirectionHandle(Window.RootUIObject,
                                       new Line(seedPoint, -planeDirection), AxisId.Diameter, false, false, false);
                                    handleFixed = true;
                                }
                            }


                        }

                        // If neither datum branch set seedPoint, it is still Point3D.Origin from
                        // TryCreateAngleDirectionHandles, and that point is tested here.
                        Point3D projToAxis = axis.ProjectPoint(seedPoint).Point;
                        Vector projVector = seedPoint - projToAxis;
                        // A seed exactly on the axis has no tangent direction, so a rotation
                        // handle along the axis is offered instead.
                        if (projVector.Magnitude == 0)
                        {
                            RotHandle = new PatternDirectionHandle(Window.RootUIObject,
                                   new Line(seedPoint, axis.Direction), AxisId.Diameter, false, true, true);
                            handleFixed = true;
                        }

                    }
                    // Nothing could be placed, so the axis pick is discarded.
                    if (!handleFixed)
                    {
                        if (this.CurrentContext.SecondarySelection.Count > 0)
                            this.CurrentContext.ClearSecondarySelection();
                    }
                    // This branch returns without the scene update below, even when datum or
                    // rotation handles were created.
                    return;
                }


            }

            // Reached only after angle handles were created on the face or the bounded path.
            Window.UpdateScenes(UpdateSceneType.Basket | UpdateSceneType.Parts, false, true);
        }

        /// <summary>
        /// Finds the faces adjacent to the seed faces, takes the first one that fits the axis as
        /// the substrate, and widens it to its connected group. The edges the seeds share with that
        /// group are returned as the imprint edges. Any failed step returns false with both outputs
        /// cleared.
        /// </summary>
        private static bool TryGetImprintCurvesAndBestSubstrate(ICollection<INominalFace> seedNomFaces, ILine axis,
            out INominalFace substrateNomFace, out ICollection<INominalEdge> seedNomEdges)
        {
            if (seedNomFaces.Count == 0)
                return TryGetHelper.Failed(out substrateNomFace, out seedNomEdges);

            ICollection<INominalFace> allSubstrateNomFaces = ConnectivityHelper.GetAdjacentFaces(seedNomFaces);
            if (allSubstrateNomFaces.Count == 0)
                return TryGetHelper.Failed(out substrateNomFace, out seedNomEdges);

            if (!CheckDirectionAndGetBestSubstrateFace(allSubstrateNomFaces, axis, out substrateNomFace))
                return TryGetHelper.Failed(out substrateNomFace, out seedNomEdges);


            // Widening to a group lets the imprint edges include seed edges that touch other faces
            // of the same connected substrate.
            ICollection<INominalFace> substrateNomFaces = GetBestSubstrateFaces(allSubstrateNomFaces, substrateNomFace);

            seedNomEdges = ConnectivityHelper.GetCommonEdges(substrateNomFaces, seedNomFaces);

            return true;
        }
        /// <summary>
        /// Chooses one connected group of substrate faces. A single group is returned directly. If
        /// every group has the same face count, the group holding the chosen substrate face wins;
        /// for example, two groups of 3 faces each pick the one with the matching face. Otherwise
        /// the groups are compared by bounding box diameter through CollectionHelper.GetBestItem.
        /// </summary>
        private static ICollection<INominalFace> GetBestSubstrateFaces(ICollection<INominalFace> allSubstrateNomFaces,
            INominalFace bestSubstrateNomFace)
        {
            ICollection<ICollection<INominalFace>> substrateNomFaceGroups = ConnectivityHelper.GetConnectedFaceGroups(allSubstrateNomFaces);
            if (substrateNomFaceGroups.Count == 1)
                return CollectionHelper.GetFirstMember(substrateNomFaceGroups);
            int minCount;
            ICollection<INominalFace> bestSubstrateNomFaceGroups;
            // TryGetCommonValue succeeds only when all groups share one count, and minCount then
            // holds that shared count. If no equal-sized group contains the face, the code falls
            // through to the diameter rule.
            if (CollectionHelper.TryGetCommonValue(substrateNomFaceGroups, delegate(ICollection<INominalFace> nomFaceGroup) { return nomFaceGroup.Count; }, out minCount))
            {
                foreach (ICollection<INominalFace> nomFaceGroup in substrateNomFaceGroups)
                {
                    if (nomFaceGroup.Contains(bestSubstrateNomFace))
                    {
                        bestSubstrateNomFaceGroups = nomFaceGroup;
                        return bestSubstrateNomFaceGroups;
                    }
                }
                

            }
            bestSubstrateNomFaceGroups = CollectionHelper.GetBestItem(substrateNomFaceGroups, 
                delegate(ICollection<INominalFace> nomFaceGroup) {
                    Box substrateBox = Box.Create(nomFaceGroup, Matrix.Identity);
                    return substrateBox.Diameter;
                });
            return bestSubstrateNomFaceGroups;
        }
        /// <summary>
        /// The first face in enumeration order that passes CheckDirectionAndSubstrateFace wins.
        /// Later matches are never considered.
        /// </summary>
        private static bool CheckDirectionAndGetBestSubstrateFace(ICollection<INominalFace> substrateNomFaces, ILine axis,
            out INominalFace substrateNomFace)
        {
            foreach (INominalFace nomFace in substrateNomFaces)
            {
                if (CheckDirectionAndSubstrateFace(nomFace, axis))
                {
                    substrateNomFace = nomFace;
                    return true;
                }
            }
            return TryGetHelper.Failed(out substrateNomFace);
        }
        /// <summary>
        /// A face fits the axis when it is a plane whose normal is parallel to the axis, or a
        /// cylinder with the same axis. A torus or cone with the same axis, or a sphere centred on
        /// the axis, also fits, but only in one-dimensional mode. Every other surface, and those
        /// three in two-dimensional mode, returns false.
        /// </summary>
        private static bool CheckDirectionAndSubstrateFace(INominalFace substrateNomFace, ILine axis)
        {
            IFace face = substrateNomFace.ModelerFace;

            if (face.SurfaceType == SurfaceType.Plane)
            {
                if (face.GetSurface<IPlane>().DirZ.IsParallelTo(axis.Direction))
                    return true;
            }
            else if (face.SurfaceType == SurfaceType.Cylinder)
            {
                if (GeometryComparisonHelper.CoincidentForms(face.GetSurface<ICylinder>().Axis, axis))
                    return true;
            }
            else if (patternType == PatternType.OneDimensional && face.SurfaceType == SurfaceType.Torus)
            {
                if (GeometryComparisonHelper.CoincidentForms(face.GetSurface<ITorus>().Axis, axis))
                    return true;
            }
            else if (patternType == PatternType.OneDimensional && face.SurfaceType == SurfaceType.Sphere)
            {
                ISphere sphere = face.GetSurface<ISphere>();
                if (axis.ContainsPoint(sphere.Origin))
                {
                    return true;
                }
            }
            else if (patternType == PatternType.OneDimensional && face.SurfaceType == SurfaceType.Cone)
            {
                if (GeometryComparisonHelper.CoincidentForms(face.GetSurface<ICone>().Axis, axis))
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Places angle handles at the centre of the bounding box of the imprint edges. seedPoint
        /// is left at Point3D.Origin when the method fails. The substrate search runs again here
        /// rather than reusing the result from CreateDirectionHandles.
        /// </summary>
        private bool TryCreateAngleDirectionHandlesForFaces(ICollection<INominalFace> nomFaces, ILine axis, out Point3D seedPoint)
        {
            seedPoint = Point3D.Origin;
            if (nomFaces.Count == 0)
                return false;

            INominalFace substrateFace;
            ICollection<INominalEdge> bestSubstrateNomEdges;
            if (!TryGetImprintCurvesAndBestSubstrate(nomFaces, axis,
                out substrateFace, out bestSubstrateNomEdges))
                return false;

            Box box = Box.Create(CollectionHelper.ConvertAll(bestSubstrateNomEdges, nomEdge =>
                TrimmedCurve.Create(nomEdge.ModelerEdge, Matrix.Identity)), Matrix.Identity);
            seedPoint = box.Center;
            return CreateTangentDirectionHandles(seedPoint, axis);
        }

        /// <summary>
        /// Bounded objects and meshes together set the capture box. Custom objects are used only
        /// when the selection has neither.
        /// </summary>
        private bool TryCreateAngleDirectionHandles(IEnumerable<IEvaluation> selection, ILine axis, out Point3D seedPoint)
        {
            seedPoint = Point3D.Origin;

            ICollection<IBounded> boundedCollection = new List<IBounded>(Walk.Filter<IBounded>(selection));
            ICollection<IMesh> meshCollection = new List<IMesh>(Walk.Filter<IMesh>(selection));

            if (boundedCollection.Any() || meshCollection.Any())
            {
                // Starts as an empty box, so a selection with only meshes builds the box from mesh
                // bounds alone.
                Box captureBox = new Box();
                if (boundedCollection.Any())
                    captureBox = Box.Create(boundedCollection, Matrix.Identity);

                if (meshCollection.Any())
                {
                    foreach (IMesh mesh in meshCollection)
                    {
                        // A mesh occurrence starts from its own master transform, and the master
                        // mesh's transform is multiplied after it. Meshes without a display are
                        // skipped.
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

                }

                // Empty when no mesh had a display and there were no bounded objects. No handles
                // are created then.
                if (captureBox.IsEmpty)
                    return false;


                seedPoint = captureBox.Center;
                return CreateTangentDirectionHandles(captureBox.Center, axis);
            }

            ICollection<ICustomObject> cOColl = new List<ICustomObject>(Walk.Filter<ICustomObject>(selection));

            IFrame transformFrame;
            Transformations transformations;
            // Only the first custom object is used. Its transform frame origin becomes the seed.
            if (cOColl.Any() && CollectionHelper.GetFirstMember(cOColl).TryGetTransformFrame(out transformFrame, out transformations))
            {
                seedPoint = transformFrame.Origin;
                return CreateTangentDirectionHandles(transformFrame.Origin, axis);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The tangent at the point is the axis direction crossed with the radial vector. Example:
        /// axis Z, point (10,0,0); vec is +X, and Z×X gives +Y, so the handles point along +Y and
        /// -Y. A point on the axis gives a zero vector, so the method returns false and no handles
        /// are made.
        /// </summary>
        private bool CreateTangentDirectionHandles(Point3D point, ILine axis)
        {
            Point3D projPoint = axis.ProjectPoint(point).Point;
            Vector vec = point - projPoint;
            Direction dir = Vector.Cross(axis.Direction, vec.Direction).Direction;

            if (dir.IsZero)
                return false;

            DirHandleAngle1 = new PatternDirectionHandle(Window.RootUIObject, new Line(point, dir), AxisId.Diameter, false, true, false);
            DirHandleAngle2 = new PatternDirectionHandle(Window.RootUIObject, new Line(point, -dir), AxisId.Diameter, false, false, false);
            return true;
        }
        /// <summary>
        /// Radial handles use AxisId.Axis, while the angle handles use AxisId.Diameter.
        /// </summary>
        private void CreateLinearDirectionHandles(Point3D point, Direction dir)
        {
            DirHandleLinear1 = new PatternDirectionHandle(Window.RootUIObject, new Line(point, dir), AxisId.Axis, false, true, false);
            DirHandleLinear2 = new PatternDirectionHandle(Window.RootUIObject, new Line(point, -dir), AxisId.Axis, false, false, false);
        }
        /// <summary>
        /// Each setter removes its handle from Window.RootUIObject, so this also takes every handle
        /// off the scene.
        /// </summary>
        protected override void RemoveDirectionHandles()
        {
            DirHandleAngle1 = null;
            DirHandleAngle2 = null;
            DirHandleLinear1 = null;
            DirHandleLinear2 = null;
            RotHandle = null;
        }
        #endregion

        #region Constructor and mouse functions
        public CircularPatternHandler(BasePatternTool tool)
            : base(tool)
        { }
        /// <summary>
        /// Clicking one of this handler's handles flips its pair and regenerates the pattern. Any
        /// other click, including one on a non-direction handle, goes to the base tool.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            PatternDirectionHandle ph = Tool.SelectedHandle as PatternDirectionHandle;
            if (ph != null)
            {
                if (ph == this.DirHandleAngle1 || ph == this.DirHandleAngle2)
                {
                    this.FlipDirAngleHandles();
                }
                if (ph == this.DirHandleLinear1 || ph == this.DirHandleLinear2)
                {
                    this.FlipDirLinearHandles();
                }
                if (ph == this.RotHandle)
                {
                    this.FlipRotationHandle();
                }
                this.UpdatePattern(true, false);
            }
            else
                base.StartClick(cursorRay);
        }
        #endregion

        #region
        /// <summary>
        /// Builds the axis through the marker point along the normal of its sheet face. It returns
        /// null when the face is no longer alive, is not a sheet face, or is not planar.
        /// </summary>
        private static ILine GetAxisFromSheetMetalMarker(ISheetMetalMarker marker)
        {
            INominalFace nomFace = marker.Face;
            if (!NominalHelper.IsAlive(nomFace))
                return null;

            if (!SheetMetal.SheetMetalHelper.IsSheetFace(nomFace))
                return null;

            IPlane plane = nomFace.ModelerFace.GetSurface<IPlane>();
            if (plane == null)
                return null;

            return new Line(marker.Point, plane.DirZ);
        }
        /// <summary>
        /// A target is valid when an axis can be taken from it. If the primary selection holds
        /// sketch curves, they are checked against the axis direction. Notes are checked only when
        /// there are no sketch curves. Any other selection is accepted.
        /// </summary>
        protected override bool IsValidDirection(IEvaluation target)
        {
            ILine axis;
            if (!TryGetAxis(target, out axis))
                return false;

            ICollection<ISketchCurve> sketchCollection = this.CurrentContext.FilterSelection<ISketchCurve>();
            if (sketchCollection.Any())
                return IsValidSketchCurvesDirection(sketchCollection, axis.Direction);

            ICollection<Annotations.INote> noteCollection = this.CurrentContext.FilterSelection<Annotations.INote>();
            if (noteCollection.Any())
                return IsValidNotesDirection(noteCollection, axis.Direction);

            return true;
        }
        /// <summary>
        /// Plane-bound objects such as notes can only be patterned about an axis along their frame
        /// normal.
        /// </summary>
        protected override bool IsDirectionValidForObjectsBoundToPlane(Direction dir, IFrame noteFrame)
        {
            return dir.IsParallelTo(noteFrame.DirZ);
        }

        /// <summary>
        /// Builds the generator for non-face seeds from the current axis and input values. It
        /// returns false when there is no single secondary selection, no axis, or when the count
        /// rules leave the generator null.
        /// </summary>
        protected override bool CreateStandardGenerator(out IPatternGenerator generator)
        {
            generator = null;

            IEvaluation secondarySelection;
            if (!CollectionHelper.TryGetSingleMember(CurrentContext.SecondarySelection, out secondarySelection))
                return false;

            ILine axis;
            if (!TryGetAxis(secondarySelection, out axis))
                return false;

            // Selecting the second angle handle reverses the sweep. For example, an angle of π
            // becomes -π.
            double countAngle = AngleInput.Value;

            if (DirHandleAngle2 != null && DirHandleAngle2.Selected == true)
                countAngle = -countAngle;

            switch (patternType)
            {
                case PatternType.OneDimensional:
                    // With a rotation handle, the axis is rebuilt through the same origin with its
                    // direction scaled by RotFlip, which reverses the sense when flipped.
                    if (this.RotHandle != null)
                    {
                        generator = GetOneDimensionalGenerator(
                            Line.Create(axis.Origin, (axis.Direction * RotHandle.RotFlip).Direction),
                            countAngle,
                            (int)CountInputCircumference.Value);
                    }
                    else
                    {
                        generator = GetOneDimensionalGenerator(
                        axis,
                        countAngle,
                        (int)CountInputCircumference.Value);
                    }
                    break;
                case PatternType.TwoDimensional:
                    // Two-dimensional mode needs the linear handles to exist. The radial direction
                    // is taken from whichever handle of the pair is selected.
                    Direction radialDirection = DirHandleLinear1.Selected
                        ? DirHandleLinear1.Direction : DirHandleLinear2.Direction;
                    generator = GetTwoDimensionalGenerator(
                        axis,
                        radialDirection,
                        countAngle,
                        (int)CountInputCircumference.Value,
                        PitchInputLinear.Value,
                        (int)CountInputLinear.Value);
                    break;
            }

            return generator != null;
        }

        /// <summary>
        /// Face-seed version of CreateStandardGenerator. It also returns the imprint edges of the
        /// substrate and transforms the axis into the substrate face's master space. It has no
        /// rotation handle branch.
        /// </summary>
        protected override bool CreateFaceGenerator(ICollection<INominalFace> seedNomFaces, bool updateCount,
            out ICollection<INominalEdge> imprintNomEdges, out IPatternGenerator generator)
        {
            imprintNomEdges = null;
            generator = null;

            IEvaluation secondarySelection;
            if (!CollectionHelper.TryGetSingleMember(CurrentContext.SecondarySelection, out secondarySelection))
                return false;

            ILine axis;
            if (!TryGetAxis(secondarySelection, out axis))
                return false;

            INominalFace substrateNomFace;
            if (!TryGetImprintCurvesAndBestSubstrate(seedNomFaces, axis, out substrateNomFace, out imprintNomEdges))
                return false;

            // The angle is negated when the second angle handle is selected, the same as in
            // CreateStandardGenerator.
            double countAngle = AngleInput.Value;

            if (DirHandleAngle2.Selected == true)
                countAngle = -countAngle;

            switch (patternType)
            {
                case PatternType.OneDimensional:
                    generator = GetOneDimensionalFaceGenerator(
                        axis, substrateNomFace, countAngle, (int)CountInputCircumference.Value);
                    break;
                case PatternType.TwoDimensional:
                    Direction radialDirection = DirHandleLinear1.Selected
                        ? DirHandleLinear1.Direction : DirHandleLinear2.Direction;
                    generator = GetTwoDimensionalFaceGenerator(
                        axis, radialDirection, substrateNomFace, countAngle, (int)CountInputCircumference.Value,
                        PitchInputLinear.Value, (int)CountInputLinear.Value);
                    break;
            }

            return generator != null;
        }
        #endregion

        #region
        /// <summary>
        /// The hint text follows the tool mode. Any mode other than seed or direction selection
        /// shows an empty hint.
        /// </summary>
        public override string Hint
        {
            get
            {
                switch (Mode)
                {
                    case ToolMode.SelectSeed:
                        return HintResources.PatternCircularSelectSeed;
                    case ToolMode.SelectDirection:
                        return HintResources.PatternCircularSelectDirection;
                    default:
                        return String.Empty;
                }
            }
        }

        #region graph functions
        /// <summary>
        /// A full-circle sweep divides by count because the last copy would land on the seed. A
        /// partial sweep divides by count-1 so copies reach both ends. Example: 2π and 8 gives π/4;
        /// π/2 and 4 gives π/6. Math.Abs lets -2π count as a full circle too. Counts below 2 give
        /// 0.
        /// </summary>
        private static double GetPitchAngle(double angle, double count)
        {
            if (count < 2)
                return 0.0;

            if (Accuracy.EqualAngles(DefaultAngle, Math.Abs(angle)))
                return angle / count;

            return angle / (count - 1);
        }
        /// <summary>
        /// Returns null for fewer than two copies around the circle, which makes
        /// CreateStandardGenerator return false.
        /// </summary>
        private static IPatternGenerator GetOneDimensionalGenerator(ILine axis, double angle, int count)
        {
            if (count < 2)
                return null;

            double pitchAngle = GetPitchAngle(angle, count);
            return new CircularPatternGenerator(axis, pitchAngle, count);
        }
        /// <summary>
        /// Returns null only when both counts are below 2, so a single angular copy with several
        /// radial copies still builds. The radial step is the unit direction scaled by the pitch;
        /// for example, -X with a pitch of 0.01 gives (-0.01,0,0).
        /// </summary>
        private static IPatternGenerator GetTwoDimensionalGenerator(ILine axis, Direction radialDir, double angle, int count, double radialPitch, int radialCount)
        {
            if (count < 2 && radialCount < 2)
                return null;

            Vector dirVector = radialDir.UnitVector * radialPitch;
            double pitchAngle = GetPitchAngle(angle, count);
            return new CircularPatternGenerator(axis, pitchAngle, count, dirVector, radialCount, null);
        }
        /// <summary>
        /// The axis is moved by the inverse of TransformOcc.GetTransformFromMaster for the face, so
        /// the generator works in the face's master coordinates.
        /// </summary>
        private static IPatternGenerator GetOneDimensionalFaceGenerator(ILine axis, INominalFace nomFace, double angle, int count)
        {
            if (count < 2)
                return null;

            double pitchAngle = GetPitchAngle(angle, count);
            Matrix transform = TransformOcc.GetTransformFromMaster(nomFace).Inverse;
            return new CircularPatternGenerator(axis.CreateTransformedCopy(transform), pitchAngle, count);
        }
        /// <summary>
        /// Like the non-face two-dimensional generator, but the axis and the radial step vector are
        /// both moved by the same inverse transform, so they stay consistent in the face's master
        /// space.
        /// </summary>
        private static IPatternGenerator GetTwoDimensionalFaceGenerator(ILine axis, Direction radialDir, INominalFace nomFace, double angle, int count, double radialPitch, int radialCount)
        {
            if (count < 2 && radialCount < 2)
                return null;

            Vector dirVector = radialDir.UnitVector * radialPitch;
            double pitchAngle = GetPitchAngle(angle, count);
            Matrix transform = TransformOcc.GetTransformFromMaster(nomFace).Inverse;
            return new CircularPatternGenerator(axis.CreateTransformedCopy(transform), pitchAngle, count, transform * dirVector, radialCount, null);
        }
        #endregion

        /// <summary>
        /// Tries each source in turn: a sheet metal marker, a sketch curve point with a planar
        /// parent, then a sketch curve that is a sketch point. Each gives a line along the parent
        /// plane's normal. Everything else, including points without a planar parent, is handed to
        /// LineFactory.GetAxisFromObject. A null target fails at once.
        /// </summary>
        private static bool TryGetAxis(IEvaluation target, out ILine axis)
        {
            if (target == null)
                return TryGetHelper.Failed(out axis);

            ISheetMetalMarker sheetMetalMarker = target as ISheetMetalMarker;
            if (sheetMetalMarker != null)
            {
                axis = GetAxisFromSheetMetalMarker(sheetMetalMarker);
                return (axis != null);
            }

            Sketch.ICurvePoint curvePoint = target as Sketch.ICurvePoint;
            if (curvePoint != null)
            {
                IPlanarEvaluation pEval = curvePoint.GetParent<IPlanarEvaluation>();
                if (pEval != null)
                {
                    axis = new Line(curvePoint.Point, pEval.Plane.DirZ);
                    return true;
                }
            }

            Sketch.ISketchCurve skCurve = target as Sketch.ISketchCurve;
            if (skCurve != null && Sketch.SketchHelper.IsSketchPoint(skCurve))
            {
                IPlanarEvaluation pEval = skCurve.GetParent<IPlanarEvaluation>();
                if (pEval != null)
                {
                    axis = new Line(skCurve.StartPoint, pEval.Plane.DirZ);
                    return true;
                }
            }

            axis = LineFactory.GetAxisFromObject(target);
            return (axis != null);
        }
        #endregion

        #region tool options
        #region outer class
        /// <summary>
        /// Controls in the tool options panel. The fields are filled by the Add methods, so they
        /// stay null until those methods run.
        /// </summary>
        public class PatternOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public INumericInputOption CountInputCircumference;
            public INumericInputOption CountInputLinear;
            public INumericInputOption AngleInput;
            public INumericInputOption PitchInputLinear;

            public PatternOptionsGroup(IDynamicToolOptionsPanel panel)
                : base(panel)
            {
            }

            public void AddRadioControls()
            {
                SubItems.Add(CreateLabel(() => Properties.Resources.PatternTypeLabel));
                // These button names match the command names that InitializeToolOptions binds to
                // the one- and two-dimensional Execute and Update handlers.
                SubItems.AddRange(CreateRadioButtons(new string[] { "CircularPatternOneDimensional", "CircularPatternTwoDimensional" }));
                SubItems.Add(CreateVerticalSpacer(10));
            }
            public void AddInputControls(BasePatternHandler handler)
            {
                this.CountInputCircumference = CreateTextInput(SubItems, OptionValueType.Integer, () => Properties.Resources.PatternCountCircumferenceLabel, handler, 0, 0);
                this.AngleInput = CreateTextInput(SubItems, OptionValueType.Angle, () => Properties.Resources.PatternAngleLabel, handler, 2, 0);
                this.AngleInput.MinimumValue = 0;
                // The angle is limited to one full turn, which GetPitchAngle treats as a closed
                // circle.
                this.AngleInput.MaximumValue = DefaultAngle;
            }
            public void AddNonPrimaryInputControls(BasePatternHandler handler)
            {
                // The label lambda checks standAloneMode each time the label is fetched, so the
                // panel shows one of two label resources.
                this.CountInputLinear = CreateTextInput(SubItems, OptionValueType.Integer, () => (standAloneMode) ? Properties.Resources.PatternCountLinearLabel : Properties.Resources.PatternCountLinearLabelNumeric, handler, 1, 0);

                // The pitch input is linked to a registered UICommand named
                // CircularPatternPitchInput.
                UICommand pitchCmd = UICommandHelper.AddCommand("CircularPatternPitchInput", string.Empty);
                this.PitchInputLinear = CreateTextInput(SubItems, OptionValueType.Distance, () => Properties.Resources.PatternPitchLinearLabel, handler, 3, 0, false, false, null, pitchCmd);
            }
            /// <summary>
            /// The radial count and pitch inputs only matter in two-dimensional mode, so they are
            /// hidden otherwise. The panel is refreshed so the layout follows the change.
            /// </summary>
            public void UpdateInputs(PatternType patternType)
            {
                switch (patternType)
                {
                    case PatternType.OneDimensional:
                        CountInputLinear.Visible = false;
                        PitchInputLinear.Visible = false;
                        break;
                    case PatternType.TwoDimensional:
                        CountInputLinear.Visible = true;
                        PitchInputLinear.Visible = true;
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
        /// Enabling creates the panel controls and loads the static persistent values into them.
        /// Disabling copies the current values back into the persistent fields, so the disable call
        /// relies on an earlier enable having created mainOptionsGroup.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.mainOptionsGroup = new CircularPatternHandler.PatternOptionsGroup(optionsPanel);
                //radio controls
                this.mainOptionsGroup.AddRadioControls();
                //editboxes
                this.mainOptionsGroup.AddInputControls(this);
                this.mainOptionsGroup.AddNonPrimaryInputControls(this);
                this.mainOptionsGroup.CountInputCircumference.SetValue(persistentCountCircumference);
                this.mainOptionsGroup.CountInputCircumference.MinimumValue = 0;
                this.mainOptionsGroup.CountInputLinear.SetValue(persistentCountRadial);
                this.mainOptionsGroup.CountInputLinear.MinimumValue = 0;
                this.mainOptionsGroup.AngleInput.SetValue(persistentAngle);
                this.mainOptionsGroup.AngleInput.MinimumValue = 0;
                this.mainOptionsGroup.PitchInputLinear.SetValue(persistentPitchRadial);
                // The pitch minimum is a positive tolerance rather than 0, so copies cannot all
                // land at one radial position.
                this.mainOptionsGroup.PitchInputLinear.MinimumValue = Accuracy.FitTolerance;
            }
            else
            {
                persistentCountCircumference = this.mainOptionsGroup.CountInputCircumference.Value;
                persistentCountRadial = this.mainOptionsGroup.CountInputLinear.Value;
                persistentAngle = this.mainOptionsGroup.AngleInput.Value;
                persistentPitchRadial = this.mainOptionsGroup.PitchInputLinear.Value;
            }

            // Subscribing and unsubscribing follow enable, so the same handler instance must be
            // used for both calls.
            if (enable)
                this.mainOptionsGroup.ValueChanged += this.optionsGroup_ValueChanged;
            else
                this.mainOptionsGroup.ValueChanged -= this.optionsGroup_ValueChanged;

            if (enable)
                this.mainOptionsGroup.UpdateInputs(patternType);

            // The radio commands are bound to this instance only while the options are enabled.
            UICommandHelper.SetCommandHandlers("CircularPatternOneDimensional",
                this.patternOneDimensionalCommand_Execute, this.patternOneDimensionalCommand_Update, enable);
            UICommandHelper.SetCommandHandlers("CircularPatternTwoDimensional",
                this.patternTwoDimensionalCommand_Execute, this.patternTwoDimensionalCommand_Update, enable);
        }

        /// <summary>
        /// Switching the type changes which handles exist, so the input visibility, the HUD, the
        /// handles and the pattern are all rebuilt in that order.
        /// </summary>
        private void patternOneDimensionalCommand_Execute(object sender, UICommands.UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            patternType = PatternType.OneDimensional;
            mainOptionsGroup.UpdateInputs(patternType);
            this.Tool.UpdateHudPanel();
            CreateDirectionHandles();
            UpdatePattern(true, false);
        }
        /// <summary>
        /// Keeps the radio button checked state in step with the static patternType.
        /// </summary>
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
        /// A change in the main panel is first copied to the HUD count and angle. The tool's HUD
        /// inputs are then updated before the pattern is regenerated.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, System.EventArgs e)
        {
            UpdateHudInputs();
            Tool.UpdateHudInputs();
            OptionsGroup_ValueChanged(sender, e);
        }
        /// <summary>
        /// Regenerates the pattern with both flags false, unlike the type switch and handle click,
        /// which pass true first.
        /// </summary>
        public void OptionsGroup_ValueChanged(object sender, System.EventArgs e)
        {
            UpdatePattern(false, false);
        }

        #region expose ui controls/values
        public PatternOptionsGroup MainOptionsGroup
        {
            get { return mainOptionsGroup; }
        }

        /// <summary>
        /// These accessors read mainOptionsGroup, so they can only be used after
        /// InitializeToolOptions has been called with enable set to true.
        /// </summary>
        public INumericInputOption CountInputCircumference
        {
            get { return this.mainOptionsGroup.CountInputCircumference; }
        }

        public INumericInputOption CountInputLinear
        {
            get { return this.mainOptionsGroup.CountInputLinear; }
        }

        public INumericInputOption AngleInput
        {
            get { return this.mainOptionsGroup.AngleInput; }
        }

        public INumericInputOption PitchInputLinear
        {
            get { return this.mainOptionsGroup.PitchInputLinear; }
        }

        public PatternType CircularPatternType
        {
            get { return patternType; }
        }
        #endregion
        #endregion

        #region hud options
        /// <summary>
        /// A change in the HUD panel is copied into the main panel before the pattern is
        /// regenerated, the reverse of optionsGroup_ValueChanged.
        /// </summary>
        private void primaryOptionsGroup_ValueChanged(object sender, System.EventArgs e)
        {
            UpdateMainInputs();
            OptionsGroup_ValueChanged(sender, e);
        }

        /// <summary>
        /// HUD copy of the two primary inputs, circumference count and angle, with the same angle
        /// limits as the main panel.
        /// </summary>
        private sealed class HudPrimaryOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public INumericInputOption CountInputCircumference;
            public INumericInputOption AngleInput;

            int countIndex;
            int linearIndex;

            public HudPrimaryOptionsGroup(IDynamicToolOptionsPanel primaryOptionsPanel)
                : base(primaryOptionsPanel)
            { }

            public void AddPrimaryInputControls(BasePatternHandler handler)
            {
                countIndex = 100;
                linearIndex = 102;
                this.CountInputCircumference = CreateTextInput(SubItems, OptionValueType.Integer, () => Properties.Resources.PatternCountCircumferenceLabelNumeric, handler, countIndex++, 0);
                this.AngleInput = CreateTextInput(SubItems, OptionValueType.Angle, () => Properties.Resources.PatternAngleLabel, handler, linearIndex++, 0);
                this.AngleInput.MinimumValue = 0;
                this.AngleInput.MaximumValue = DefaultAngle;
            }

            protected override string HeaderText
            {
                get { return String.Empty; }
            }
        }

        /// <summary>
        /// Mirrors InitializeToolOptions for the HUD panel. On disable it also writes count and
        /// angle to the static fields, so whichever panel is disabled last sets the stored values.
        /// The group is set to null afterwards so the copy methods skip it.
        /// </summary>
        public void InitializeToolPrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            if (enable)
            {
                this.primaryOptionsGroup = new CircularPatternHandler.HudPrimaryOptionsGroup(primaryOptionsPanel);
                //editboxes
                this.primaryOptionsGroup.AddPrimaryInputControls(this);
                this.primaryOptionsGroup.CountInputCircumference.SetValue(persistentCountCircumference);
                this.primaryOptionsGroup.CountInputCircumference.MinimumValue = 0;
                this.primaryOptionsGroup.AngleInput.SetValue(persistentAngle);
                this.primaryOptionsGroup.AngleInput.MinimumValue = 0;
            }
            else
            {
                persistentCountCircumference = this.primaryOptionsGroup.CountInputCircumference.Value;
                persistentAngle = this.primaryOptionsGroup.AngleInput.Value;
            }

            if (enable)
                this.primaryOptionsGroup.ValueChanged += this.primaryOptionsGroup_ValueChanged;
            else
                this.primaryOptionsGroup.ValueChanged -= this.primaryOptionsGroup_ValueChanged;
            if (!enable)
                this.primaryOptionsGroup = null;
        }
        /// <summary>
        /// Does nothing unless both panels exist. Only count and angle are copied, because the HUD
        /// panel has no radial inputs.
        /// </summary>
        private void UpdateHudInputs()
        {
            if (primaryOptionsGroup == null || mainOptionsGroup == null)
                return;

            primaryOptionsGroup.CountInputCircumference.SetValue(mainOptionsGroup.CountInputCircumference.Value);
            primaryOptionsGroup.AngleInput.SetValue(mainOptionsGroup.AngleInput.Value);
        }
        /// <summary>
        /// Reverse copy from the HUD into the main panel, under the same rule that both panels must
        /// exist.
        /// </summary>
        private void UpdateMainInputs()
        {
            if (primaryOptionsGroup == null || mainOptionsGroup == null)
                return;

            mainOptionsGroup.CountInputCircumference.SetValue(primaryOptionsGroup.CountInputCircumference.Value);
            mainOptionsGroup.AngleInput.SetValue(primaryOptionsGroup.AngleInput.Value);
        }
        #endregion
    }
}
