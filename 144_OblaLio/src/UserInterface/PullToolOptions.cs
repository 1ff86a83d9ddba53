using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Pull tool options shared between the tool and the commands.
    /// </summary>
    public class PullToolOptions : ILoftOptionsHandler, IUndoableState<ILoftOptionsUndoState>
    {
        /// <summary>
        /// Initializes a new instance of <see cref="PullToolOptions"/>.
        /// </summary>
        public PullToolOptions()
        {
            // The order of these two calls matters: when the settings fix an extrude type,
            // isDefaultExtrudeType is already true, so the ExtrudeType setter inside Reset ignores
            // ExtrudeType.Default and the type from the settings survives.
            SetDefaultExtrudeTypeFromSettings();
            Reset();
        }

        /// <summary>
        /// Reads the user's default pull behaviour. Only the three Always values pin extrudeType
        /// and set isDefaultExtrudeType. OptionTab and any unknown value leave the type open for
        /// the options tab to choose.
        /// </summary>
        private void SetDefaultExtrudeTypeFromSettings()
        {
            while (true)
            {
                // Cleared first so that a later call with OptionTab releases a type that an
                // earlier call pinned.
                isDefaultExtrudeType = false;

                switch (UserSettings.Default.DefaultPullExtrudeBehavior)
                {
                    case DefaultPullExtrudeBehavior.OptionTab:
                        return;
                    case DefaultPullExtrudeBehavior.AlwaysCreate:
                        extrudeType = ExtrudeType.ForceCreate;
                        isDefaultExtrudeType = true;
                        return;
                    case DefaultPullExtrudeBehavior.AlwaysCut:
                        extrudeType = ExtrudeType.ForceCut;
                        isDefaultExtrudeType = true;
                        return;
                    case DefaultPullExtrudeBehavior.AlwaysJoin:
                        extrudeType = ExtrudeType.ForceMergeResult;
                        isDefaultExtrudeType = true;
                        return;
                    default:
                        return;
                }
            }
        }
            #region Reset

        /// <summary>
        /// Resets all options.
        /// </summary>
        public void Reset()
        {
            while (true)
            {
                // Has no effect while isDefaultExtrudeType is true; see the setter.
                ExtrudeType = ExtrudeType.Default;
                KeepLayoutSurfaces = false;
                SweepNormalTrajectory = false;
                SweepScale = true;
                // The starting junction mode depends on the legacy behaviour level, so older
                // behaviour levels get BendOverFlange.
                sheetMetalJunctionMode = LegacyBehavior.IsCurrent(1.141) ? SheetMetalJunctionType.BothFlange : SheetMetalJunctionType.BendOverFlange;
                sheetMetalBendReliefType = SheetMetalCommandHelper.DefaultBendReliefType;
                sheetMetalMiterType = SheetMetalMiterType.None;
                sheetMetalSheetSide = SheetMetalSheetSide.Automatic;
                sheetMetalPullEdgeOption = LegacyBehavior.IsCurrent(1.296) ? SheetMetalPullEdgeOption.None : SheetMetalPullEdgeOption.AddFillet;
                sheetMetalJoggleCreationOption = SheetMetalJoggleCreationOption.BendOverFlange;
                MaintainThin = false;
                ThickenSurfaces = true;
                // This is set to null before the blend flags below. Null is not false, so the
                // BlendFaces setter leaves RotationalBlend and PeriodicBlend untouched, and the
                // two lines after it then clear them explicitly.
                BlendFaces = null;
                PullMode = PullMode.None;
                DraftSide = DraftSide.None;
                RevolveHelix = false;
                HelixRightHanded = true;
                UnusualPullFillet = false;
                // The sheet metal fields above are written straight to their backing fields. The
                // blend flags go through their properties because their setters are linked to
                // BlendFaces.
                RotationalBlend = false;
                PeriodicBlend = false;
                ReverseChamferStop = false;
                ShowBlendTakeOffVectors = false;
                CreateRuledSurfaceBlend = false;
                pullSymetric = false;
                enablePullSymetric = false;
                rotationalRib = false;
                // The global guide blend is on by default unless legacy level 1.230 applies.
                createGlobalGuideBlend = !LegacyBehavior.IsLegacy(1.230);
                clockIt = false;
                sheetMetalBlend = false;
                linearVarRound = true;
                naturalExtension = true;
                return;
            }
        }

        private bool snapAssociatedVertices = true; // Snap to associated vertices during pull or rotate
        private bool naturalExtension = true; // Natural extension
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the whether to affect rotated blend geometry.
        /// </summary>
        public bool RotationalBlend
        {
            get { return rotationalBlend; }
            set
            {
                rotationalBlend = value;
                if (value)
                    BlendFaces = value;
            }
        }

        /// <summary>
        /// Gets or sets the whether to affect rotated blend geometry
        /// with a tighter surface tolerance.
        /// </summary>
        public bool TightSurfaceTolerance
        {
            get { return tightSurfaceTolerance; }
            set
            {
                tightSurfaceTolerance = value;
                if (value)
                    BlendFaces = value;
            }
        }

        /// <summary>
        /// Gets or sets the whether to affect periodic blend geometry
        /// </summary>
        public bool PeriodicBlend
        {
            get { return periodicBlend; }
            set
            {
                periodicBlend = value;
                if (value)
                    BlendFaces = value;
            }
        }

        /// <summary>
        /// Gets or sets the whether to move the centerline
        /// </summary>
        public bool CenterLine
        {
            get { return centerLine; }
            set
            {
                centerLine = value;
                if (value)
                    BlendFaces = value;
            }
        }

        /// <summary>
        /// Gets or sets the whether to blend normal to the centerline
        /// </summary>
        public bool NormalToCenterline
        {
            get { return normalToCenterline; }
            set
            {
                normalToCenterline = value;
                if (value)
                    BlendFaces = value;
            }
        }

        /// <summary>
        /// Gets or sets the whether to reverse the chamfer stop end.
        /// </summary>
        public bool ReverseChamferStop
        {
            get { return reverseChamferStop; }
            set
            {
                reverseChamferStop = value;
            }
        }

        /// <summary>
        /// Gets or sets the whether to create a global guide blend
        /// </summary>
        public bool CreateGlobalGuideBlend
        {
            get { return createGlobalGuideBlend; }
            set
            {
                createGlobalGuideBlend = value;
            }
        }

        /// <summary>
        /// Gets or sets the whether to make a ClockIt round
        /// </summary>
        public bool ClockIt
        {
            get { return clockIt; }
            set
            {
                clockIt = value;
            }
        }

        /// <summary>
        /// Gets or sets the whether to merge wire coedges
        /// </summary>
        public bool MergeWireCoedge
        {
            get { return mergeWireCoedge; }
            set
            {
                mergeWireCoedge = value;
            }
        }

        /// <summary>
        /// Gets or sets the whether to make a linear variable radius round
        /// </summary>
        public bool LinearVarRound
        {
            get { return linearVarRound; }
            set
            {
                linearVarRound = value;
            }
        }

        /// <summary>
        /// Gets or sets the whether to make a sheet metal blend
        /// </summary>
        public bool SheetMetalBlend
        {
            get { return sheetMetalBlend; }
            set
            {
                sheetMetalBlend = value;
            }
        }

        /// <summary>
        /// Gets or sets the whether to create a ruled surface blend.
        /// </summary>
        public bool CreateRuledSurfaceBlend
        {
            get { return createRuledSurfaceBlend; }
            set { createRuledSurfaceBlend = value; }
        }

        /// <summary>
        /// Gets or sets whether to display blend takeoff vectors.
        /// </summary>
        public bool ShowBlendTakeOffVectors
        {
            get { return showBlendTakeOffVectors; }
            set { showBlendTakeOffVectors = value; }
        }

        /// <summary>
        /// Gets or sets the type of pull to perform.
        /// </summary>
        public PullMode PullMode
        {
            get { return pullMode; }
            set { pullMode = value; }
        }

        /// <summary>
        /// Gets or sets the whether sweep also scales cross section.
        /// </summary>
        public bool SweepScale
        {
            get { return sweepScale; }
            set { sweepScale = value; }
        }

        /// <summary>
        /// Gets or sets the whether to specify sweep normal trajectory.
        /// </summary>
        public bool SweepNormalTrajectory
        {
            get { return sweepNormalTrajectory; }
            set { sweepNormalTrajectory = value; }
        }

        /// <summary>
        /// Determines whether to stick sweep normal history.
        /// </summary>
        public bool StickySweepNormal
        {
            get { return stickySweepNormal; }
            set { stickySweepNormal = value; }
        }

        /// <summary>
        /// Determines whether to scale preserving holes
        /// </summary>
        public bool ScalePreserveHoles
        {
            get { return scalePreserveHoles; }
            set { scalePreserveHoles = value; }
        }

        /// <summary>
        /// Gets or sets the whether to keep layout surfaces when scaling surfaces
        /// </summary>
        public bool KeepLayoutSurfaces
        {
            get { return keepLayoutSurfaces; }
            set { keepLayoutSurfaces = value; }
        }

        /// <summary>
        /// Gets or sets the behavior that determines how pulled geometry is merged
        /// with any unselected geometry.
        /// </summary>
        public ExtrudeType ExtrudeType
        {
            get
            {
                return extrudeType;
            }
            set
            {
                if (isDefaultExtrudeType)
                {
                    return;
                }
                extrudeType = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to use natural extension.
        /// </summary>
        public bool NaturalExtend
        {
            get
            {
                return naturalExtension;
            }
            set
            {
                naturalExtension = value;
            }
        }

        /// <summary>
        /// Releases the pinned default from the settings so that later writes to ExtrudeType take
        /// effect. It does not change the current value.
        /// </summary>
        public void ResetDefaultExtrudeType()
        {
            isDefaultExtrudeType = false;
        }

        /// <summary>
        /// Gets or sets the <see cref="SheetMetalJunctionType"/> used for a pull sketch.
        /// </summary>
        public SheetMetalJunctionType SheetMetalJunctionMode
        {
            get { return sheetMetalJunctionMode; }
            set { sheetMetalJunctionMode = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="SheetMetalBendReliefType"/> used for a sheet metal flange.
        /// </summary>
        public SheetMetalBendReliefType SheetMetalBendReliefType
        {
            get { return sheetMetalBendReliefType; }
            set { sheetMetalBendReliefType = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="SheetMetalMiterType"/> used for a sheet metal miter.
        /// </summary>
        public SheetMetalMiterType SheetMetalMiterType
        {
            get { return sheetMetalMiterType; }
            set { sheetMetalMiterType = value; }
        }

        /// <summary>
        /// Gets or sets whether to create either side or alternating sheetmetal flanges.
        /// </summary>
        public SheetMetalSheetSide SheetMetalSheetSide
        {
            get { return sheetMetalSheetSide; }
            set { sheetMetalSheetSide = value; }
        }

        /// <summary>
        /// Gets or sets the reference dimension for a sheetmetal pull command.
        /// </summary>
        public SheetMetalPullDimensionReference SheetMetalPullDimensionReference
        {
            get { return sheetMetalPullDimensionReference; }
            set { sheetMetalPullDimensionReference = value; }
        }

        /// <summary>
        /// Gets or sets the sheetmetal pull edge option.
        /// </summary>
        public SheetMetalPullEdgeOption SheetMetalPullEdgeOption
        {
            get { return sheetMetalPullEdgeOption; }
            set { sheetMetalPullEdgeOption = value; }
        }

        /// <summary>
        /// Gets or sets the sheetmetal joggle creation option.
        /// </summary>
        public SheetMetalJoggleCreationOption SheetMetalJoggleCreationOption
        {
            get { return sheetMetalJoggleCreationOption; }
            set { sheetMetalJoggleCreationOption = value; }
        }

        /// <summary>
        /// Gets or sets whether to maintain the thickness of pulled regions.
        /// </summary>
        public bool MaintainThin
        {
            get { return maintainThin; }
            set { maintainThin = value; }
        }

        /// <summary>
        /// Gets or sets whether to thicken faces when making new geometry.
        /// </summary>
        public bool ThickenSurfaces
        {
            get { return thickenSurfaces; }
            set { thickenSurfaces = value; }
        }

        /// <summary>
        /// Gets or sets whether to blend newly created geometry with other geometry.
        /// </summary>
        public bool? BlendFaces
        {
            get { return blendFaces; }
            set
            {
                blendFaces = value;
                // Comparing a bool? to false is true only for a non-null false, so null does not
                // cascade to the flags.
                if (value == false)
                {
                    // These setters assign only when their value is true, so setting them to false
                    // here cannot call back into BlendFaces.
                    RotationalBlend = false;
                    PeriodicBlend = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the draft type when executing a capped draft on solid faces.
        /// </summary>
        public DraftSide DraftSide
        {
            get { return draftType; }
            set { draftType = value; }
        }

        /// <summary>
        /// Gets or sets whether to open revolved circles into helices.
        /// </summary>
        public bool RevolveHelix
        {
            get { return revolveHelix; }
            set { revolveHelix = value; }
        }

        /// <summary>
        /// Gets or sets whether to use a right-handed helix, when RevolveHelix is true.
        /// </summary>
        public bool HelixRightHanded
        {
            get { return helixRightHanded; }
            set { helixRightHanded = value; }
        }

        /// <summary>
        /// Gets or sets whether to pull in both directions at once on selected faces.
        /// </summary>
        public bool PullSymetric
        {
            get { return pullSymetric; }
            set { pullSymetric = value; }
        }

        /// <summary>
        /// Gets or sets whether to enable the pull symetric option UI.
        /// </summary>
        public bool EnablePullSymetric
        {
            get { return enablePullSymetric; }
            set { enablePullSymetric = value; }
        }

        /// <summary>
        /// Gets or sets whether to create a rotational rib.
        /// </summary>
        public bool RotationalRib
        {
            get { return rotationalRib; }
            set { rotationalRib = value; }
        }

        /// <summary>
        /// Gets or sets whether to use the unusual pull fillet behavior.
        /// </summary>
        public bool UnusualPullFillet
        {
            get { return unusualPullFillet; }
            set { unusualPullFillet = value; }
        }
        #endregion

        #region IUndoState Members
        /// <summary>
        /// Gets a snap-shot of the current options.
        /// </summary>
        /// <returns>The undo state.</returns>
        public ILoftOptionsUndoState GetState()
        {
            return new BlendOptionsUndoState(this);
        }

        /// <summary>
        /// Restores the values of the options to previously set values.
        /// </summary>
        /// <param name="state">The undo state.</param>
        public void RestoreState(ILoftOptionsUndoState state)
        {
            while (true)
            {
                // The cast yields null for any other ILoftOptionsUndoState, so the state passed in
                // must come from GetState.
                BlendOptionsUndoState blendState = state as BlendOptionsUndoState;

                // BlendFaces is restored first. If it is false, it clears the periodic and
                // rotational flags, which are then overwritten by the saved values on the
                // following lines.
                BlendFaces = blendState.BlendFaces;
                CreateRuledSurfaceBlend = blendState.CreateRuledSurfaceBlend;
                PeriodicBlend = blendState.PeriodicBlend;
                // This restore is dropped while a default extrude type from the settings is
                // pinned.
                ExtrudeType = blendState.MergeType;
                RotationalBlend = blendState.RotationalBlend;
                CreateGlobalGuideBlend = blendState.CreateGlobalGuideBlend;
                ClockIt = blendState.ClockIt;
                return;
            }
        }
        #endregion

        #region ILoftOptionsHandler Members
        /// <summary>
        /// Gets whether to ruled surface blend.
        /// Part of ILoftOptionsHandler.
        /// </summary>
        public bool IsStraight
        {
            get { return CreateRuledSurfaceBlend; }
        }

        /// <summary>
        /// Gets whether to create a periodic blend.
        /// Part of ILoftOptionsHandler.
        /// </summary>
        public bool IsPeriodic
        {
            get { return PeriodicBlend; }
        }

        /// <summary>
        /// Gets whether to move the centerline
        /// </summary>
        public bool IsCenterLine
        {
            get { return CenterLine; }
        }

        /// <summary>
        /// Gets whether to make local guide lines
        /// </summary>
        public bool IsLocalGuide
        {
            // This is the inverse of CreateGlobalGuideBlend: local guides are used exactly when
            // the global guide blend is off.
            get { return !createGlobalGuideBlend; }
        }

        /// <summary>
        /// Gets whether to make a clockit round
        /// </summary>
        public bool IsClockIt
        {
            get { return ClockIt; }
        }

        /// <summary>
        /// Gets whether to make a tighter surface tolerance
        /// </summary>
        public bool IsTightSurfaceTolerance
        {
            get { return tightSurfaceTolerance; }
        }

        /// <summary>
        /// Gets whether to merge wire coedges
        /// </summary>
        public bool IsMergeWireCoedge
        {
            get { return MergeWireCoedge; }
        }

        /// <summary>
        /// Gets whether this is a sheetmetal blend
        /// </summary>
        public bool IsSheetMetalBlend
        {
            get { return SheetMetalBlend; }
        }

        /// <summary>
        /// Gets whether this is a rotational blend.
        /// Part of ILoftOptionsHandler.
        /// </summary>
        public bool IsRotational
        {
            get { return rotationalBlend; }
        }

        /// <summary>
        /// Gets or sets the behavior that determines how pulled geometry is merged
        /// with any unselected geometry.
        /// Part of ILoftOptionsHandler.
        /// </summary>
        public ExtrudeType MergeType
        {
            get { return ExtrudeType; }
            set { ExtrudeType = value; }
        }

        /// <summary>
        /// Notifies that the loft has ended.
        /// Part of ILoftOptionsHandler.
        /// </summary>
        /// <param name="allowFutureBlends">Whether the caller allows future blend faces to automatically be created.</param>
        public void OnLoftEnd(bool allowFutureBlends)
        {
            if (allowFutureBlends)
            {
                BlendFaces = null;
            }
            else
            {
                BlendFaces = false;
            }

            ExtrudeType = ExtrudeType.Default;
        }
        #endregion

        #region Option Properties
        /// <summary>
        /// Snaps associated vertices to predictor position.
        /// </summary>
        public bool SnapAssociatedVertices
        {
            get { return snapAssociatedVertices; }
            set { snapAssociatedVertices = value; }
        }
        #endregion
        private bool isDefaultExtrudeType;
        private ExtrudeType extrudeType;
        private bool keepLayoutSurfaces;
        private bool sweepNormalTrajectory;
        private bool stickySweepNormal;
        private bool sweepScale;
        private bool maintainThin;
        private bool thickenSurfaces;
        private bool? blendFaces;
        private PullMode pullMode;
        private DraftSide draftType;
        private bool revolveHelix;
        private bool helixRightHanded;
        private bool pullSymetric;
        private bool enablePullSymetric;
        private bool rotationalRib;
        private bool unusualPullFillet;
        private bool periodicBlend;
        private bool centerLine;
        private bool normalToCenterline;
        private bool rotationalBlend;
        private bool showBlendTakeOffVectors;
        private bool createRuledSurfaceBlend;
        private bool createGlobalGuideBlend;
        private bool clockIt;
        private bool mergeWireCoedge;
        private bool sheetMetalBlend;
        private bool tightSurfaceTolerance;
        private bool scalePreserveHoles;
        private bool linearVarRound;
        private bool reverseChamferStop;
        private SheetMetalJunctionType sheetMetalJunctionMode;
        private SheetMetalBendReliefType sheetMetalBendReliefType;
        private SheetMetalMiterType sheetMetalMiterType;
        private SheetMetalSheetSide sheetMetalSheetSide;
        private SheetMetalPullDimensionReference sheetMetalPullDimensionReference;
        private SheetMetalPullEdgeOption sheetMetalPullEdgeOption;
        private SheetMetalJoggleCreationOption sheetMetalJoggleCreationOption;
    }
}
