using System;
using System.Diagnostics;
using System.Globalization;

namespace OblaLio
{
	public static class LegacyBehavior
	{
		private static double latestVersion = 1.353;
		private static double activeVersion = latestVersion;
		private static double forceCurrentBehavior = 0;
		private static bool ignoreLegacy = false;
		private static double lastReadInJournalVersion = latestVersion;

		public const double ResetWindowWhenChangeUnitTypeToSmall = 1.352;
		public const double CheckSceneProjection = 1.351;
		public const double NoAcisScdocSaveFromParasolid = 1.35;
		public const double SetSelectToolInSolveAction = 1.349;
		public const double UseSessionUpdatedDataInDiscoBodyManager = 1.348;
		public const double PressKeyOnUITextFieldStartClick = 1.347;
		public const double PullToMergeTangentFaces = 1.346;
		public const double DiscoChtGroupingChange = 1.345;
		public const double DoNotImportObjectNamesByDefault = 1.344;
		public const double DiscoHandleTreeClick = 1.343;
		public const double PullCylinderHandle = 1.342;
		public const double DoNotWriteValidationWhenRestoreState = 1.341;
		public const double DoNotEnforceACISmodeler = 1.34;
		public const double LoftingAlignment2020_2 = 1.339;
		public const double InflateUIDimensionBox = 1.338;
		public const double BeamFrameOrientation2020_2 = 1.337;
		public const double BoundaryConditionTreeNewSelectionBehavior = 1.336;
		public const double PhysicsTreeGroupsBehavior = 1.335;
		public const double EIPhysicsTreeBehavior = 1.334;
		public const double DefaultThemeColorDark = 1.333;
		public const double WelcomeScreenExitBehaviorForJournals = 1.332;
		public const double NewSmartSelectionBodyFilter = 1.331;
		public const double NewEnabledDelayedLoadMode = 1.33;
		public const double NormalPlaneFromCoordinateAxis = 1.329;
		public const double NewNamedSelectionCreationBehavior = 1.328;
		public const double VertexSelectionFilter = 1.327;
		public const double RemoveAssociationToolMiniToolbar = 1.326;
		public const double AlwaysCreateCurveForBeam = 1.325;
		public const double AmiAddToolSelectSweepFacesNoCtrl = 1.324;
		public const double PatternSpacingIsLockedByDefault = 1.323;
		public const double MelmedexAutoMeshingLegacy = 1.322;
		public const double DeleteMeshSettingsDefault = 1.321;
		public const double DatumExtent = 1.32;
		public const double AutoSweepMeshWithBlocking = 1.319;
		public const double BlockingSkipBodyHitTest = 1.318;
		public const double CopyComponentsDuringMirror = 1.317;
		public const double MeshLocalSizeDimLocation = 1.316;
		public const double RemoveMelmedexMeshingLinkUnlink = 1.315;
		public const double TangentLaminarEdgeChainsBeforeLoops = 1.314;
		public const double BlockingNewDefeaturing = 1.313;
		public const double BlockingUseSizeFunctions = 1.312;
		public const double MeshSettingsSuperCombinedBehavior = 1.311;
		public const double AppearanceThemedGraphicsOverlays = 1.31;
		public const double MeshSettingsCombinedBehavior = 1.309;
		public const double NewLocalMeshSizeControlBehavior = 1.308;
		public const double PropagateNameOnSplitBody = 1.307;
		public const double SetToleranceInfo = 1.306;
		public const double MelmedexMeshingSuperAddTool = 1.305;
		public const double ShowScrollBars = 1.304;
		public const double WorldOriginDisplayDefaultToOn = 1.303;
		public const double MeshEdgeInternalEdgeDefaultToOn = 1.302;
		public const double DefineChamferOffsetAlongFaceNormal = 1.301;
		public const double UpselectComponentImprovements = 1.3;
		public const double SeparateSheetMetalSquareUpTool = 1.299;
		public const double StickyDatumTools = 1.298;
		public const double SortAcisBodiesAfterImport = 1.297;
		public const double ShowSheetMetalEdgeOnScreenButtons = 1.296;
		public const double LoadActivePartLightweight = 1.295;
		public const double IdentifyHemOnEnteringTool = 1.294;
		public const double PolylineTolerances = 1.293;
		public const double LoftOutOfPull = 1.292;
		public const double MissingFacesToolChangedFixMethodToPatch = 1.291;
		public const double NotesEditToolSelectionChanged = 1.29;
		public const double TransformHandlesNoLongerUseRecordedPosition = 1.289;
		public const double ScenicRibbonDefault = 1.288;
		public const double PickboxCtrlNowRemoves = 1.287;
		public const double SpinSpeed = 1.286;
		public const double CoordinateSystemOldSelection = 1.285;
		public const double CreateOldDatumFeatureSymbol = 1.284;
		public const double CreateDefaultFrameForUserDefinedForms = 1.283;
		public const double QuerySelectEdgeLoopsOnByDefault = 1.282;
		public const double FilletDimension = 1.281;
		public const double GlyphsWithMinimumXIncrement = 1.28;
		internal const double UpselectPatternMembers = 1.279;
		internal const double ReverseEngineeringFeatures = 1.278;
		public const double DeleteKeyFillsFaces = 1.277;
		public const double SimplifiedPatternTools = 1.276;
		public const double CurveFitterAlgorithmRework = 1.275;
		public const double ShowFacePointsAndEdgeCenters = 1.274;
		public const double DoNotCleanupGlyphs = 1.273;
		public const double SetupSelectionForContextMenu = 1.272;
		public const double DrawingViewSeletion = 1.271;
		public const double TryFindSpinPoint = 1.27;
		public const double AllowOnlyNoneOrWidthInTextToFit = 1.269;
		public const double DoNotSelectLastComponentPatternMember = 1.268;
		public const double PlacementToolsDefaultToGridMode = 1.267;
		public const double HideDynamicDatumAxesOnlyForSupportEdges = 1.266;
		public const double PullBothOffsetFaces = 1.265;
		public const double NotesPaste = 1.264;
		public const double SmtNewUnfoldLayers = 1.263;
		internal const double SheetMetalTabRework = 1.262;
		public const double VolumeExtractDefaultsToFaceSelection = 1.261;
		public const double PushMeasureTool = 1.26;
		public const double PickboxSelectSheetMetalJunctions = 1.259;
		public const double ColorTargetChoice = 1.258;
		public const double NewSmtConvertAndIdentifyTools = 1.257;
		public const double SmtCornerReliefNoneChange = 1.256;
		public const double AlwaysShowDesignStructureUnderDrawingViews = 1.255;
		public const double CombineKeepCutter = 1.254;
		public const double MergedJoggleAndBendUp = 1.253;
		public const double AssemblyConditionInBoth = 1.252;
		public const double AnchorSecondSelected = 1.251;
		public const double AdjustSceneProjection = 1.25;
		public const double ValidateSectionCurves = 1.249;
		public const double SmtToolPersonalities = 1.248;
		public const double NewSheetMetal = 1.247;
		public const double FixedMoveGridEscapeProblem = 1.246;
		public const double MidsurfaceByTweaking = 1.245;
		public const double FacetingSettings = 1.244;
		public const double MidsurfaceHideOriginalBodies = 1.243;
		public const double MidsurfaceToolGuideAdvanceChange = 1.242;
		public const double OrdinalIndex2 = 1.241;
		public const double UpselectOnMouseUp = 1.24;
		public const double ShowSelectableWorldOrigin = 1.239;
		public const double ChangedDefaultBeamName = 1.238;
		public const double PickboxPreviewJournalFix = 1.237;
		public const double MoveGizmoSize = 1.236;
		public const double OrdinalIndex = 1.235;
		public const double EdgeMidPointSelectable = 1.234;
		public const double AlphabetizeStructureTree = 1.233;
		public const double PowerSelectionCategoryRework = 1.232;
		public const double SheetMetalInnerBendRadiusDefault = 1.231;
		public const double SweptBlendByDefault = 1.23;
		public const double HighlightDimensionToolReferences = 1.229;
		public const double SheetMetalCornerReliefDepth = 1.228;
		public const double CreateMidsurfaceBodiesInSubcomponents = 1.227;
		public const double PreserveBodyCaptions = 1.226;
		public const double UseAdvancedCoveringTolerance = 1.225;
		public const double SheetMetalUnfoldAutoPlanView = 1.224;
		public const double PreserveNameWhenUpdatingBodyAppearance = 1.223;
		public const double PreserveNameOnCopyPaste = 1.222;
		public const double PreserveBodyColorOnCopyPaste = 1.221;
		public const double TwoPatternCountDimensionBoxes = 1.22;
		public const double BodiesNotNormalizedToOriginWhenPasted = 1.219;
		public const double FixedImplicitDatumAxisExtents = 1.218;
		public const double OblaLioColorScheme = 1.217;
		public const double DimensionTextUsesNonNominalTextBox = 1.216;
		public const double UIDimensionLayout = 1.215;
		public const double SmartSelection = 1.214;
		public const double UsePreStepForTransparentUndoActions = 1.213;
		public const double NoCtrlPatterns = 1.212;
		public const double NoPointDoubleSelection = 1.211;
		public const double CurveTreeFolder = 1.21;
		public const double LaminarEdgeDoubleClickSelection = 1.209;
		public const double SheetMetalUnfoldAutoScale = 1.208;
		public const double KnotsAtSplineCurveDataPoints = 1.207;
		public const double SplitFaceToolSplitUV = 1.206;
		public const double NamedGroupSelectionTreeRework = 1.205;
		public const double Snapping82008 = 1.204;
		public const double SplitFaceSelectResults = 1.203;
		public const double FillToolRework = 1.202;
		public const double PowerSelectionTreeRework = 1.201;
		public const double NoMorePartSketches = 1.2;
		public const double EllipticArcLength = 1.199;
		public const double SwitchMode3DOnPaste = 1.198;
		public const double PickboxCtrlToggles = 1.197;
		public const double AngleDimensionSnapTolerance = 1.196;
		public const double NewSelectAll = 1.195;
		public const double ExpandComponentOnCreate = 1.194;
		public const double SheetMetalComputeKFactor = 1.193;
		public const double SmoothSwitchSpinPanZoom = 1.192;
		public const double SketchCurveAndNoteValidationChanges = 1.192;
		public const double ClearSelectionAfterBlend = 1.191;
		public const double SelectLastPatternMember = 1.19;
		public const double FixDatumLineQuerySelection = 1.189;
		public const double UseSetNotPush = 1.188;
		public const double NewSplitBodyTool = 1.187;
		public const double GridSettingsStoredOnDocument = 1.186;
		public const double PullToolNoPickArrowNoMoveBall = 1.185;
		public const double SheetMetalChangedBendReliefDefaults = 1.184;
		public const double SheetMetalExtrudeEdgeDefaultJunctionType = 1.183;
		public const double SnapSolidsLinearIncrementChange = 1.182;
		public const double SelectionFilterOnWindow = 1.181;
		public const double SelectablePullHandles = 1.18;
		public const double SketchCylinderIn3D = 1.179;
		public const double GlobalSelectionFilter = 1.178;
		public const double SelectSketchCurvesInSectionMode = 1.177;
		public const double DynamicDatumAxesLiveLonger = 1.176;
		public const double EdgeOnFaceSelection = 1.175;
		public const double FlipPullExtrudeArrows = 1.174;
		public const double ShellToolDimensions = 1.173;
		public const double DimensionsInSketchTools = 1.172;
		public const double SelectableRulerDimensionLines = 1.171;
		public const double DoNotClearSelectionBeforeSetting = 1.17;
		public const double ProgressiveDatums = 1.169;
		public const double CreatePatternsByDefault = 1.168;
		public const double BendToolSectionMode = 1.167;
		public const double AdjustProjSwitchingToFromPerspective = 1.165;
		public const double FixedPullToolCancelInteraction = 1.164;
		public const double BodySimplifyVersionOne = 1.163;
		public const double MergeUniteSwitchTargetTool = 1.162;
		public const double WindowTextPropertiesAndNewFontSizeDefault = 1.161;
		public const double OriginInUVCenter = 1.16;
		public const double LoadBodyNeverEverTightenBody = 1.159;
		public const double RemovedInitializeLoadSaveFileSettingsCommand = 1.158;
		public const double LoadBodyTightenBodyAnalytics = 1.157;
		public const double PullMoveDynamicPlaneFixes = 1.156;
		public const double NewLaminarEdgePullHandles = 1.155;
		public const double PlaceMoveToolAccordingToSketchPlaneParameters = 1.154;
		public const double TruncateUndoSteps = 1.153;
		public const double ImportSaveValidation = 1.152;
		public const double SelectToolDynamicPlaneMode = 1.151;
		public const double SpatialTranslatorImportUnitsMeters = 1.15;
		public const double GridSizeSceneBox = 1.149;
		public const double PullToolCopyFaces = 1.148;
		public const double WaitForBackgroundLoadNowWrittenAtCorrectLocation = 1.147;
		public const double PickBoxPluginMouseMoveCancelFix = 1.146;
		public const double LoadBodyTightenBodyObsolete= 1.145;
		public const double MoveToolPickBoxAvailable = 1.144;
		public const double MoveToolNoReposition = 1.143;
		public const double VerticesBeforeEdges = 1.142;
		public const double SheetMetalDefaultBend = 1.141;
		public const double MeshBasedBoundingBox = 1.14;
		public const double RotateAroundSceneCenter = 1.138;
		public const double SavedViewManipulation = 1.137;
		public const double SheetMetalSelectEdge = 1.136;
		public const double CorrectArcOutlineOnceAgain = 1.135;
		public const double StoredSelectionBug = 1.133;
		public const double OpenFormNameChange = 1.132;
		public const double LoadBodyVersionTwo = 1.131;
		public const double SelectableRotateHandle = 1.13;
		public const double EdgeAndAxisSortingChanges = 1.129;
		public const double NoSlotPulling = 1.128;
		public const double LoadBodyStitchPart = 1.127;
		public const double StickyDatumAxes = 1.126;
		public const double RepairBodyStitchOnly = 1.125;
		public const double SelectableDimensionExtensionLines = 1.124;
		public const double LoadBodyScaleFirst = 1.123;
		public const double PatternDimensionTabOrdering = 1.122;
		public const double MoveToolTrajectoryAltSelect = 1.121;
		public const double NewNotesCreationLoop = 1.12;
		public const double RotatePanZoomScroll = 1.119;
		public const double VerticesBeforeOther = 1.117;
		public const double NewSectionModes = 1.115;
		public const double TypeSpecificSketchValidation = 1.109;
		public const double RenameBackgroundLoadingSetting = 1.108;
		public const double MultiBodyMassProperties = 1.106;
		public const double HealImportedModels = 1.104;
		public const double AllowEdgeSelectionInMoveTool = 1.104;
		public const double TimerTickAndPendingStructureMessagesRecorded = 1.099;
		public const double PreviewDragAndJournalXmlUserSettings = 1.09;
		public const double SolidsSnapSettings = 1.086;
		public const double ImprovedMovePullSensitivity = 1.078;

		/// <summary>
		/// Returns false if legacy behavior needs to be supported
		/// </summary>
		public static bool IsCurrent(double version)
		{
			return !LegacyBehavior.IsLegacy(version);
		}

		/// <summary>
		/// The version given as its major number and its three-digit minor number: (1, 248) is 1.248.
		/// </summary>
		public static bool IsCurrent(int major, int minor)
		{
			return IsCurrent(major + minor / 1000.0);
		}

		/// <summary>
		/// Returns true if legacy behavior needs to be supported
		/// </summary>
		public static bool IsLegacy(double version)
		{
			if (ignoreLegacy) { return false; }
			if (version == forceCurrentBehavior) { return false; }
			return activeVersion < version + 1E-10;
		}


		public static string ActiveVersionString
		{
			get
			{
				return activeVersion.ToString(CultureInfo.InvariantCulture);
			}
		}

		public static void SetActiveVersion(double value)
		{
			if (value <= latestVersion)
			{
				double oldActiveVersion = activeVersion;
				activeVersion = value;

				OnActiveVersionChanged(new ValueChangedEventArgs<double>(oldActiveVersion, activeVersion));
			}
			else
			{
				Trace.WriteLine(
					String.Format(
					"Could not set Legacy ActiveVersion because value ({0}) is > LatestVersion ({1})", 
					value, latestVersion));
			}
		}


		/// <summary>
		/// There is a critical ordering requirement for these calls:
		/// 1) Legacy_LatestVersion must be set PRIOR to SharedInitialization.SetupDataDirs call and BirthUtils.Run call.
		/// 2) Legacy_ActiveVersion set to the same value as LatestVersion PRIOR to SharedInitialization.SetupDataDirs call and BirthUtils.Run call.
		/// This ordering is critical to guarantee that the latest code paths are run on first run.
		/// If these are set to different numbers (as is the case on first run), then Legacy_ActiveVersion
		/// will be set to the version of the exe prior to the SharedInitialization.SetupDataDirs call.
		/// Legacy_ActiveVersion will then be saved into the incubator file. BirthUtils.Run will then check
		/// Setup.LatestAvailableVersionForTransfer to see if there is version information available in an older user directory
		/// and will copy all files over. Setup.LastAvailableVersionForTransfer will return "1.200" if there is no newer version
		/// to copy from.
		/// Since SCDoc reading sets Legacy_ActiveVersion to its value, if that value is set after the
		/// SharedInitialization.SetupDataDirs and BirthUtils.Run code paths then the Legacy_ActiveVersion will be overwritten to a value
		/// lower than it should be from a copy operation.
		/// Note, that since the client code sets Legacy_LatestVersion, this means that client code will ALWAYS run the latest code path
		/// rather than the legacy code paths. This will be the case until the Legacy_ActiveVersion is updated based on a scdoc load.
		/// Additionally if Autodiscovery.exe is used, though it does not set Legacy_LatestVersion, Autodiscovery will always
		/// run the latest code path due to the way Legacy_ActiveVersion is referenced.
		/// Finally note that since the addon code path sets Legacy_LatestVersion to its version number, users should ALWAYS run
		/// the latest addon code path unless the document is loaded or Application.InitLegacyBehavior(version) is called first.
		/// </summary>
		public static double LatestVersion
		{
			get { return latestVersion; }
			set
			{
				// This is a special case: 
				// --- for documents we have to set our external behavior (i.e. file io) to some latest version for best-in-class integration with external applications
				// --- however, at startup we need to tell the session to be backwards compatible with whatever the last loaded session was.
				// * This call sets our latest version, and will make the activeVersion to the latest version too;
				latestVersion = value;
				// However, since we want to run in a backwards-compatatble configuartion we don't want activeversion to run in 
				// latest mode just because the latest version is the latest mode. Hence, set this to the latest first and then
				// the specific version we are backwards compatible with (based on the last running session)
				lastReadInJournalVersion = latestVersion;
				activeVersion = latestVersion;
			}
		}

		public static double ForceCurrentBehavior
		{
			get { return forceCurrentBehavior; }
			set { forceCurrentBehavior = value; }
		}

		public static bool IgnoreLegacy
		{
			get { return ignoreLegacy; }
			set { ignoreLegacy = value; }
		}

		public static double LastReadInJournalVersion
		{
			get { return lastReadInJournalVersion; }
			set { lastReadInJournalVersion = value; }
		}

		public static event EventHandler<ValueChangedEventArgs<double>> ActiveVersionChanged;
		
		private static void OnActiveVersionChanged(ValueChangedEventArgs<double> e)
		{
			if (ActiveVersionChanged != null)
				ActiveVersionChanged(typeof(LegacyBehavior), e);
		}

		public static void HandleActiveVersionChanged(INotifyDisposed subscriber, EventHandler<ValueChangedEventArgs<double>> handler)
		{
			Argument.IsNotNull("subscriber", subscriber);
			Argument.IsNotNull("handler", handler);

			ActiveVersionChanged += handler;

			subscriber.Disposed += delegate { ActiveVersionChanged -= handler; };
		}
	}
}
