/*
 * Builds one shared list of small tree-view icons and stores each icon's position in that list in
 * a static int, so a node can name its picture by number instead of holding the image. The static
 * constructor appends every image in a fixed order through AddImage, which returns the new
 * position. Most base images are followed by faded copies from CreateDimmedImage, which reads the
 * base back out of the list by that position, so a base must be appended before any copy made from
 * it. A minimal-mode flag switches some bases to other resources, and their faded copies follow
 * whichever base was chosen. Overlay badges are composed the same way, and the check box images
 * are rendered last, at a size read from the current visual style.
 */
using System;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// The runtime runs the static constructor once, before any member is first used, so callers
	/// always see the filled list and assigned indices rather than the default zeros of the int
	/// fields.
	/// </summary>
	internal static class StructureViewImages
	{
		#region Image indices

		// StructureViewImages entries
		public static List<Image> Images = new List<Image>();

		/// <summary>No image, and no overlay: the index a node gives when it shows none.</summary>
		public const int NoImage = -1;
		/// <summary>
		/// Both are -1 because AddImage hands out positions from 0 upward, so -1 can never match a
		/// real entry in Images.
		/// </summary>
		public const int NoOverlay = -1;

		/// <summary>
		/// Each int below is a position in Images, not an image. It stays 0 until the static
		/// constructor assigns it, and that constructor sets it once. Empty is appended first and
		/// gets 0, so AnalysisMesh, appended next, gets 1.
		/// </summary>
		public static int AnalysisMesh;

		/// <summary>
		/// Assembly icons come in plain, Disabled and Failed forms, and most kinds also have a
		/// DisabledFailed form. Each form loads its own resource rather than being a faded copy, so
		/// none of these indices depends on another being appended first.
		/// </summary>
		public static int AssemblyAlignFramesMate;
		public static int AssemblyAlignFramesMateDisabled;
		public static int AssemblyAlignFramesMateDisabledFailed;
		public static int AssemblyAlignFramesMateFailed;
		public static int AssemblyAnchor;
		public static int AssemblyAnchorDisabled;
		public static int AssemblyAnchorFailed;
		public static int AssemblyConcentric;
		public static int AssemblyConcentricDisabled;
		public static int AssemblyConcentricDisabledFailed;
		public static int AssemblyConcentricFailed;
		public static int AssemblyGeared;
		public static int AssemblyGearedDisabled;
		public static int AssemblyGearedFailed;
		public static int AssemblyMate;
		public static int AssemblyMateDisabled;
		public static int AssemblyMateDisabledFailed;
		public static int AssemblyMateFailed;
		public static int AssemblyOrient;
		public static int AssemblyOrientDisabled;
		public static int AssemblyOrientDisabledFailed;
		public static int AssemblyOrientFailed;
		public static int AssemblyRigid;
		public static int AssemblyRigidDisabled;
		public static int AssemblyRigidFailed;
		public static int AssemblyTangent;
		public static int AssemblyTangentDisabled;
		public static int AssemblyTangentDisabledFailed;
		public static int AssemblyTangentFailed;
		/// <summary>
		/// Most names ending in Dimmed are their base faded to 40 percent opacity. DimmedByLayer is
		/// the same fade with the layer badge drawn on top at full strength.
		/// </summary>
		public static int Axis;
		public static int AxisDimmed;
		public static int AxisDimmedByLayer;
		public static int BarCode;
		public static int BarCodeDimmed;
		public static int BarCodeDimmedByLayer;
		public static int Beam;
		public static int BeamDimmed;
		public static int BeamDimmedByLayer;
		public static int BeamProfile;
		public static int BeamProfileDimmed;
		public static int BeamProfileDimmedByLayer;
		public static int BillOfMaterials;
		public static int Block;
		public static int BlockMapped;
		public static int BlockFree;
		public static int BlockSwept;
		public static int Blocking;
		public static int Body;
		public static int BodyDimmed;
		public static int BodyDimmedByLayer;
		public static int BodyLightweight;
		public static int BodyLightweightDimmed;
		public static int BodyLightweightDimmedByLayer;
		public static int BodyWithHiddenFaces;
		public static int BodyWithHiddenFacesDimmed;
		public static int BodyWithHiddenFacesDimmedByLayer;
		public static int Bore;
		public static int Claim;
		public static int ClipPlane;
		public static int ClipPlaneDimmed;
		public static int ClipPlaneDimmedByLayer;
		public static int ClipPlaneInverse;
		public static int ClipPlaneInverseDimmed;
		public static int ClipPlaneInverseDimmedByLayer;
		public static int Coaxial;
		public static int Component;
		public static int ComponentDimmed;
		public static int ComponentDimmedByLayer;
		public static int ComponentMirror;
		public static int ComponentMirrorDimmed;
		public static int ComponentMirrorDimmedByLayer;
		public static int ConicalSurface;
		public static int CoordinateSystem;
		public static int CoordinateSystemDimmed;
		public static int CoordinateSystemDimmedByLayer;
		public static int Curve;
		public static int CurveDimmed;
		public static int CurveDimmedByLayer;
		public static int CurveFolder;
		public static int CurveFolderDimmed;
		public static int CurveFolderDimmedByLayer;
		public static int CylindricalSurface;
		public static int DatumFeature;
		public static int DatumPoint;
		public static int DatumPointDimmed;
		public static int DatumPointDimmedByLayer;
		public static int DatumTarget;
		public static int DatumTargetDimmed;
		public static int DatumTargetDimmedByLayer;
		public static int DatumTargetFailed;
		public static int Design;
		public static int DesignDimmed;
		public static int DesignDimmedByLayer;
		public static int Diameter;
		public static int Dimension;
		public static int Drawing;
		public static int DrawingSheet;
		public static int DrawingView;
		public static int DrawingViewDimmed;
		public static int DrawingViewDimmedByLayer;
		public static int DsmAlliedComp;
		public static int DsmAlliedCompDimmed;
		public static int DsmAlliedCompDimmedByLayer;
		public static int DsmAlliedCompBomExcluded;
		public static int DsmAlliedCompBomExcludedDimmed;
		public static int DsmAlliedCompBomExcludedDimmedByLayer;
		public static int DsmRsComp;
		public static int DsmRsCompDimmed;
		public static int DsmRsCompDimmedByLayer;
		public static int DsmRsCompBomExcluded;
		public static int DsmRsCompBomExcludedDimmed;
		public static int DsmRsCompBomExcludedDimmedByLayer;
		public static int DsmCompMissingInfo;
		public static int DsmCompMissingInfoDimmed;
		public static int DsmCompMissingInfoDimmedByLayer;
		/// <summary>
		/// Unlike most icon groups, the external entries get only a Dimmed variant; no
		/// DimmedByLayer image is built for any of them.
		/// </summary>
		public static int ExternalAssembly;
		public static int ExternalGroupedAssembly;
		public static int ExternalSharedAssembly;
		public static int ExternalAssemblyDimmed;
		public static int ExternalGroupedAssemblyDimmed;
		public static int ExternalSharedAssemblyDimmed;
		public static int ExternalComponent;
		public static int ExternalGroupedComponent;
		public static int ExternalSharedComponent;
		public static int ExternalComponentDimmed;
		public static int ExternalGroupedComponentDimmed;
		public static int ExternalSharedComponentDimmed;
		public static int ExternalComponentMirror;
		public static int ExternalComponentMirrorDimmed;
		public static int Feature;
		/// <summary>
		/// The Mixed folder forms are faded to 60 percent, less than the Dimmed forms at 40, so
		/// plain, mixed and dimmed folders each look different.
		/// </summary>
		public static int FolderClosed;
		public static int FolderClosedMixed;
		public static int FolderClosedDimmed;
		public static int FolderClosedDimmedByLayer;
		public static int FolderOpen;
		public static int FolderOpenMixed;
		public static int FolderOpenDimmed;
		public static int FolderOpenDimmedByLayer;
		public static int GroupedComponent;
		public static int GroupedComponentDimmed;
		public static int GroupedComponentDimmedByLayer;
		public static int GroupedDesign;
		public static int GroupedDesignDimmed;
		public static int GroupedDesignDimmedByLayer;
		public static int IcepakBlock;
		public static int IcepakGrille;
		public static int IcepakOpening;
		public static int IcepakPCB;
		public static int IcepakPlate;
		public static int IcepakResistance;
		public static int IcepakSource;
		public static int IcepakWall;
		public static int IcepakFan;
		public static int IcepakEnclosure;
		public static int LightweightPattern;
		public static int LightweightPatternDimmed;
		public static int LightweightPatternDimmedByLayer;
		public static int Mesh;
		public static int MeshDimmed;
		public static int MeshDimmedByLayer;
		public static int MeshConnected;
		public static int MeshConnectedDimmed;
		public static int MeshConnectedDimmedByLayer;
		public static int MeshConnectedQuilt;
		public static int MeshConnectedQuiltDimmed;
		public static int MeshConnectedQuiltDimmedByLayer;
		public static int MeshNonManifold;
		public static int MeshNonManifoldDimmed;
		public static int MeshNonManifoldDimmedByLayer;
		public static int MeshNonManifoldQuilt;
		public static int MeshNonManifoldQuiltDimmed;
		public static int MeshNonManifoldQuiltDimmedByLayer;
		public static int Note;
		public static int NoteDimmed;
		public static int NoteDimmedByLayer;
		public static int Pattern;
		public static int PatternDimmed;
		public static int PatternDimmedByLayer;
		public static int PatternOfFeatures;
		public static int Plane;
		public static int PlaneDimmed;
		public static int PlaneDimmedByLayer;
		public static int PlanarSurface;
		public static int PinnedPlane;
		public static int PinnedPlaneDimmed;
		public static int PinnedPlaneDimmedByLayer;
		public static int PlaneWithContent;
		public static int PlaneWithContentDimmed;
		public static int PlaneWithContentDimmedByLayer;
		public static int Quilt;
		public static int QuiltDimmed;
		public static int QuiltDimmedByLayer;
		public static int QuiltLightweight;
		public static int QuiltLightweightDimmed;
		public static int QuiltLightweightDimmedByLayer;
		public static int QuiltWithHiddenFaces;
		public static int QuiltWithHiddenFacesDimmed;
		public static int QuiltWithHiddenFacesDimmedByLayer;
		public static int RefImage;
		public static int RefImageDimmed;
		public static int RefImageDimmedByLayer;
		public static int RefImageWrapped;
		public static int RefImageWrappedDimmed;
		public static int RefImageWrappedDimmedByLayer;
		/// <summary>
		/// The disabled section plane loads its own resource instead of being a faded copy of
		/// SectionPlane.
		/// </summary>
		public static int SectionPlane;
		public static int SectionPlaneDisabled;
		public static int Shaft;
		public static int SharedComponent;
		public static int SharedComponentDimmed;
		public static int SharedComponentDimmedByLayer;
		public static int SharedDesign;
		public static int SharedDesignDimmed;
		public static int SharedDesignDimmedByLayer;
		public static int SheetMetalComponentIcon;
		public static int SheetMetalComponentIconDimmed;
		public static int SheetMetalComponentIconDimmedByLayer;
		public static int SheetMetalExternalComponentIcon;
		public static int SheetMetalExternalComponentIconDimmed;
		public static int SheetMetalExternalComponentIconDimmedByLayer;
		public static int SheetMetalFlatComponentIcon;
		public static int SheetMetalFlatComponentIconDimmed;
		public static int SheetMetalFlatComponentIconDimmedByLayer;
		public static int SheetMetalSuspendedComponentIcon;
		public static int SheetMetalExternalSuspendedComponentIcon;
		public static int Slab;
		public static int Slot;
		public static int SphericalDiameter;
		public static int SphericalSurface;
		/// <summary>
		/// Weld and simplified thread icons each have Dimmed and DimmedByLayer copies built from
		/// the base, plus a Failed form that loads a separate resource.
		/// </summary>
		public static int SpotWeld;
		public static int SpotWeldDimmed;
		public static int SpotWeldDimmedByLayer;
		public static int SpotWeldFailed;
		public static int FilletWeld;
		public static int FilletWeldDimmed;
		public static int FilletWeldDimmedByLayer;
		public static int FilletWeldFailed;
		public static int ThreadSimplifiedHole;
		public static int ThreadSimplifiedHoleDimmed;
		public static int ThreadSimplifiedHoleDimmedByLayer;
		public static int ThreadSimplifiedHoleFailed;
		public static int ThreadSimplifiedShaft;
		public static int ThreadSimplifiedShaftDimmed;
		public static int ThreadSimplifiedShaftDimmedByLayer;
		public static int ThreadSimplifiedShaftFailed;
		public static int MfgCurveTableIcon;
		public static int MfgCurveTableIconDimmed;
		public static int MfgCurveTableIconDimmedByLayer;

        /// <summary>
        /// Declared here but appended first by the static constructor, so it always holds index 0.
        /// </summary>
        public static int Empty;

		public static int UnknownMatingConditionType;

		public static int TemporaryPlaceholder;

		/// <summary>
		/// Overlay badges are appended after all node icons. Each name containing
		/// AnalysisSuppressed, apart from AnalysisSuppressedOverlay itself, is that suppressed
		/// badge with a second badge drawn over it, so the pair can be reached through a single
		/// overlay index.
		/// </summary>
		public static int ErrorOverlay;
		public static int ErrorAnalysisSuppressedOverlay;
		public static int PinOverlay;
		public static int PinAnalysisSuppressedOverlay;
		public static int ClippedOverlay;
		public static int ClippedAnalysisSuppressedOverlay;
		public static int ClippedDimmedOverlay;
		public static int ClippedDimmedAnalysisSuppressedOverlay;
		public static int LockOverlay;
		public static int LockAnalysisSuppressedOverlay;
		public static int AnalysisSuppressedOverlay;

		/// <summary>
		/// Readonly, so only the static constructor can set it. It is one pixel narrower and one
		/// pixel shorter than the check box glyph measured when the constructor runs, and it sets
		/// the bitmap size for Unchecked and for every image AddCheckBox renders.
		/// </summary>
		public static readonly Size CheckBoxSize;

		/// <summary>
		/// A third of CheckBoxSize.Width, rounded down by integer division, with the multiply done
		/// first: a 12 pixel box gives 4 * 12 / 12 = 4, and a 14 pixel box gives 56 / 12 = 4.
		/// </summary>
		public static readonly int Spacing;

		/// <summary>
		/// The check box images are the last five entries appended, so they hold the highest
		/// indices in Images.
		/// </summary>
		public static int Checked;
        /// <summary>
        /// This is Checked at 50 percent opacity. Mixed is built by an identical call, so the two
        /// indices point at separate images that look the same.
        /// </summary>
        public static int CheckedReadOnly;

		/// <summary>
		/// Rendered from the renderer's mixed check box state, not derived from the Mixed image.
		/// </summary>
		public static int ForcedOn;

		public static int Mixed;

		/// <summary>
		/// A bitmap of the check box size with nothing drawn into it, so an unchecked slot keeps
		/// the same footprint as the drawn boxes.
		/// </summary>
		public static int Unchecked;

		/// <summary>
		/// Loaded straight from its resource; no AnalysisSuppressed combination is built for this
		/// badge.
		/// </summary>
		public static int WarningOverlay;

		#endregion

		/// <summary>
		/// Opacity for most Dimmed and DimmedByLayer copies and for ClippedDimmedOverlay. 40
		/// becomes an alpha factor of 0.4, so a fully opaque pixel with alpha 255 ends at about
		/// 102. Field initializers run before the static constructor body, so this value is set
		/// before the constructor first uses it.
		/// </summary>
		private static int dimPercentage = 40;
		/// <summary>
		/// Opacity for the Mixed folder images and for LightweightPatternDimmed. 60 keeps 0.6 of
		/// each pixel's alpha, so 255 becomes 153.
		/// </summary>
		private static int mixedPercentage = 60;

		/// <summary>
		/// The order of the appends is the whole contract here. Each field takes whatever position
		/// AddImage returns at that moment, so moving, inserting or deleting a call shifts every
		/// later index, and any index stored before the change would point at a different image.
		/// Within that order, a base must come before its faded copies, and each badge must come
		/// before any combination that reads it back from Images.
		/// </summary>
		static StructureViewImages()
		{
			// Read once. When true, the Body, Component, Design, ExternalAssembly,
			// ExternalComponent, MeshConnected and Quilt bases load their x_ resources instead.
			// Their faded copies are built from the index, so they follow that choice without
			// further checks.
			bool minimal = OblaLio.MinimalHelper.Instance.IsMinimalSr;

            // Everything after this is numbered upward in call order, starting from 0 here:
            // AnalysisMesh gets 1, AssemblyAlignFramesMate gets 2 and
            // AssemblyAlignFramesMateDisabled gets 3.
            Empty = AddImage(global::OblaLio.Properties.Resources.Empty16);

            AnalysisMesh = AddImage(global::OblaLio.Properties.Resources.AnalysisMeshImage);

			AssemblyAlignFramesMate = AddImage(global::OblaLio.Properties.Resources.AssemblyAlignFramesMate);
			AssemblyAlignFramesMateDisabled = AddImage(global::OblaLio.Properties.Resources.AssemblyAlignFramesMateDisabled);
			AssemblyAlignFramesMateDisabledFailed = AddImage(global::OblaLio.Properties.Resources.AssemblyAlignFramesMateDisabledFailed);
			AssemblyAlignFramesMateFailed = AddImage(global::OblaLio.Properties.Resources.AssemblyAlignFramesMateFailed);
			AssemblyAnchor = AddImage(global::OblaLio.Properties.Resources.AssemblyAnchor);
			AssemblyAnchorDisabled = AddImage(global::OblaLio.Properties.Resources.AssemblyAnchorDisabled);
			AssemblyAnchorFailed = AddImage(global::OblaLio.Properties.Resources.AssemblyAnchorFailed);
			AssemblyConcentric = AddImage(global::OblaLio.Properties.Resources.AssemblyConcentric16);
			AssemblyConcentricDisabled = AddImage(global::OblaLio.Properties.Resources.AssemblyConcentricDisabled16);
			AssemblyConcentricDisabledFailed = AddImage(global::OblaLio.Properties.Resources.AssemblyConcentricDisabledFailed16);
			AssemblyConcentricFailed = AddImage(global::OblaLio.Properties.Resources.AssemblyConcentricFailed16);
			AssemblyGeared = AddImage(global::OblaLio.Properties.Resources.AssemblyGeared);
			AssemblyGearedDisabled = AddImage(global::OblaLio.Properties.Resources.AssemblyGearedDisabled);
			AssemblyGearedFailed = AddImage(global::OblaLio.Properties.Resources.AssemblyGearedFailed);
			AssemblyMate = AddImage(global::OblaLio.Properties.Resources.AssemblyMate16);
			AssemblyMateDisabled = AddImage(global::OblaLio.Properties.Resources.AssemblyMateDisabled16);
			AssemblyMateDisabledFailed = AddImage(global::OblaLio.Properties.Resources.AssemblyMateDisabledFailed16);
			AssemblyMateFailed = AddImage(global::OblaLio.Properties.Resources.AssemblyMateFailed16);
			AssemblyOrient = AddImage(global::OblaLio.Properties.Resources.AssemblyOrient16);
			AssemblyOrientDisabled = AddImage(global::OblaLio.Properties.Resources.AssemblyOrientDisabled16);
			AssemblyOrientDisabledFailed = AddImage(global::OblaLio.Properties.Resources.AssemblyOrientDisabledFailed16);
			AssemblyOrientFailed = AddImage(global::OblaLio.Properties.Resources.AssemblyOrientFailed16);
			AssemblyRigid = AddImage(global::OblaLio.Properties.Resources.AssemblyRigid);
			AssemblyRigidDisabled = AddImage(global::OblaLio.Properties.Resources.AssemblyRigidDisabled);
			AssemblyRigidFailed = AddImage(global::OblaLio.Properties.Resources.AssemblyRigidFailed);
			AssemblyTangent = AddImage(global::OblaLio.Properties.Resources.AssemblyTangent);
			AssemblyTangentDisabled = AddImage(global::OblaLio.Properties.Resources.AssemblyTangentDisabled);
			AssemblyTangentDisabledFailed = AddImage(global::OblaLio.Properties.Resources.AssemblyTangentDisabledFailed);
			AssemblyTangentFailed = AddImage(global::OblaLio.Properties.Resources.AssemblyTangentFailed);
			Axis = AddImage(global::OblaLio.Properties.Resources.AxisImage);
			// CreateDimmedImage reads Images[Axis], which is why Axis must already be appended.
			// Its result is appended in turn, so if Axis sits at n, AxisDimmed sits at n+1 and
			// AxisDimmedByLayer at n+2.
			AxisDimmed = AddImage(CreateDimmedImage(Axis, dimPercentage));
			// Uses the same 40 percent fade, then draws the layer badge at its own size from the
			// top-left corner over the faded copy. The badge is drawn after the fade, so it stays
			// fully opaque.
			AxisDimmedByLayer = AddImage(CreateDimmedImage(Axis, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			BarCode = AddImage(global::OblaLio.Properties.Resources.BarcodeImage);
			BarCodeDimmed = AddImage(CreateDimmedImage(BarCode, dimPercentage));
			BarCodeDimmedByLayer = AddImage(CreateDimmedImage(BarCode, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			Beam = AddImage(global::OblaLio.Properties.Resources.Beam);
			BeamDimmed = AddImage(CreateDimmedImage(Beam, dimPercentage));
			BeamDimmedByLayer = AddImage(CreateDimmedImage(Beam, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			BeamProfile = AddImage(global::OblaLio.Properties.Resources.BeamProfile);
			BeamProfileDimmed = AddImage(CreateDimmedImage(BeamProfile, dimPercentage));
			BeamProfileDimmedByLayer = AddImage(CreateDimmedImage(BeamProfile, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			BillOfMaterials = AddImage(global::OblaLio.Properties.Resources.BillOfMaterials);
			Block = AddImage(global::OblaLio.Properties.Resources.Block);
			BlockMapped = AddImage(global::OblaLio.Properties.Resources.BlockMapped);
			BlockFree = AddImage(global::OblaLio.Properties.Resources.BlockFree);
			BlockSwept = AddImage(global::OblaLio.Properties.Resources.BlockSwept);
			Blocking = AddImage(global::OblaLio.Properties.Resources.Blocking);
			Body = AddImage(minimal ? global::OblaLio.Properties.Resources.x_BodyImage : global::OblaLio.Properties.Resources.BodyImage);
			BodyDimmed = AddImage(CreateDimmedImage(Body, dimPercentage));
			BodyDimmedByLayer = AddImage(CreateDimmedImage(Body, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			BodyLightweight = AddImage(global::OblaLio.Properties.Resources.BodyLightweightImage);
			BodyLightweightDimmed = AddImage(CreateDimmedImage(BodyLightweight, dimPercentage));
			BodyLightweightDimmedByLayer = AddImage(CreateDimmedImage(BodyLightweight, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			BodyWithHiddenFaces = AddImage(global::OblaLio.Properties.Resources.BodyWithHiddenFacesImage);
			BodyWithHiddenFacesDimmed = AddImage(CreateDimmedImage(BodyWithHiddenFaces, dimPercentage));
			BodyWithHiddenFacesDimmedByLayer = AddImage(CreateDimmedImage(BodyWithHiddenFaces, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			Bore = AddImage(global::OblaLio.Properties.Resources.BoreImage);
			Claim = AddImage(global::OblaLio.Properties.Resources.ClaimImage);
			ClipPlane = AddImage(global::OblaLio.Properties.Resources.ClipPlaneImage);
			ClipPlaneDimmed = AddImage(CreateDimmedImage(ClipPlane, dimPercentage));
			ClipPlaneDimmedByLayer = AddImage(CreateDimmedImage(ClipPlane, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			ClipPlaneInverse = AddImage(global::OblaLio.Properties.Resources.ClipPlaneInverseImage);
			ClipPlaneInverseDimmed = AddImage(CreateDimmedImage(ClipPlaneInverse, dimPercentage));
			ClipPlaneInverseDimmedByLayer = AddImage(CreateDimmedImage(ClipPlaneInverse, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			Coaxial = AddImage(global::OblaLio.Properties.Resources.Coaxial);
			Component = AddImage(minimal ? global::OblaLio.Properties.Resources.x_ComponentIcon : global::OblaLio.Properties.Resources.ComponentImage);
			ComponentDimmed = AddImage(CreateDimmedImage(Component, dimPercentage));
			ComponentDimmedByLayer = AddImage(CreateDimmedImage(Component, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			ComponentMirror = AddImage(global::OblaLio.Properties.Resources.ComponentMirrorImage);
			ComponentMirrorDimmed = AddImage(CreateDimmedImage(ComponentMirror, dimPercentage));
			ComponentMirrorDimmedByLayer = AddImage(CreateDimmedImage(ComponentMirror, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			ConicalSurface = AddImage(global::OblaLio.Properties.Resources.ConicalSurfaceImage);
			CoordinateSystem = AddImage(global::OblaLio.Properties.Resources.CoordinateSystemImage);
			CoordinateSystemDimmed = AddImage(CreateDimmedImage(CoordinateSystem, dimPercentage));
			CoordinateSystemDimmedByLayer = AddImage(CreateDimmedImage(CoordinateSystem, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			Curve = AddImage(global::OblaLio.Properties.Resources.CurveIcon);
			CurveDimmed = AddImage(CreateDimmedImage(Curve, dimPercentage));
			CurveDimmedByLayer = AddImage(CreateDimmedImage(Curve, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			CurveFolder = AddImage(global::OblaLio.Properties.Resources.CurveGroupIcon);
			CurveFolderDimmed = AddImage(CreateDimmedImage(CurveFolder, dimPercentage));
			CurveFolderDimmedByLayer = AddImage(CreateDimmedImage(CurveFolder, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			CylindricalSurface = AddImage(global::OblaLio.Properties.Resources.CylindricalSurfaceImage);
			DatumFeature = AddImage(global::OblaLio.Properties.Resources.DatumSymbol);
			DatumPoint = AddImage(global::OblaLio.Properties.Resources.DatumPointImage);
			DatumPointDimmed = AddImage(CreateDimmedImage(DatumPoint, dimPercentage));
			DatumPointDimmedByLayer = AddImage(CreateDimmedImage(DatumPoint, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			DatumTarget = AddImage(global::OblaLio.Properties.Resources.DatumTarget);
			DatumTargetDimmed = AddImage(CreateDimmedImage(DatumTarget, dimPercentage));
			DatumTargetDimmedByLayer = AddImage(CreateDimmedImage(DatumTarget, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			DatumTargetFailed = AddImage(global::OblaLio.Properties.Resources.DatumTargetFailed);
			Design = AddImage(minimal ? global::OblaLio.Properties.Resources.x_DesignIcon : global::OblaLio.Properties.Resources.DesignImage);
			DesignDimmed = AddImage(CreateDimmedImage(Design, dimPercentage));
			DesignDimmedByLayer = AddImage(CreateDimmedImage(Design, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			Diameter = AddImage(global::OblaLio.Properties.Resources.DiameterImage);
			Dimension = AddImage(global::OblaLio.Properties.Resources.DimensionImage);
			Drawing = AddImage(global::OblaLio.Properties.Resources.Drawing);
			DrawingSheet = AddImage(global::OblaLio.Properties.Resources.DrawingSheet);
			DrawingView = AddImage(global::OblaLio.Properties.Resources.DrawingViewImage);
			DrawingViewDimmed = AddImage(CreateDimmedImage(DrawingView, dimPercentage));
			DrawingViewDimmedByLayer = AddImage(CreateDimmedImage(DrawingView, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));

			// Resources here is the same OblaLio.Properties.Resources class as the fully qualified
			// form, reached through the using directive; both spellings read the same resources.
			DsmAlliedComp = AddImage(Resources.AlliedStructureTreeIcon);
			DsmAlliedCompDimmed = AddImage(CreateDimmedImage(DsmAlliedComp, dimPercentage));
			DsmAlliedCompDimmedByLayer = AddImage(CreateDimmedImage(DsmAlliedComp, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));

			DsmAlliedCompBomExcluded = AddImage(Resources.AlliedStructureTreeIconBomExcluded);
			DsmAlliedCompBomExcludedDimmed = AddImage(CreateDimmedImage(DsmAlliedCompBomExcluded, dimPercentage));
			DsmAlliedCompBomExcludedDimmedByLayer = AddImage(CreateDimmedImage(DsmAlliedCompBomExcluded, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));

			DsmRsComp = AddImage(Resources.RsStructureTreeIcon);
			DsmRsCompDimmed = AddImage(CreateDimmedImage(DsmRsComp, dimPercentage));
			DsmRsCompDimmedByLayer = AddImage(CreateDimmedImage(DsmRsComp, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));

			DsmRsCompBomExcluded = AddImage(Resources.RsStructureTreeIconBomExcluded);
			DsmRsCompBomExcludedDimmed = AddImage(CreateDimmedImage(DsmRsCompBomExcluded, dimPercentage));
			DsmRsCompBomExcludedDimmedByLayer = AddImage(CreateDimmedImage(DsmRsCompBomExcluded, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));

			DsmCompMissingInfo = AddImage(Resources.DsmCompQuestionMark);
			DsmCompMissingInfoDimmed = AddImage(CreateDimmedImage(DsmCompMissingInfo, dimPercentage));
			DsmCompMissingInfoDimmedByLayer = AddImage(CreateDimmedImage(DsmCompMissingInfo, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));


			// Each external base is followed directly by its Dimmed copy, so the order of entries
			// in Images differs from the order of the field declarations. The indices come from
			// the order of these calls, not from the declarations.
			ExternalAssembly = AddImage(minimal ? global::OblaLio.Properties.Resources.x_ExternalAssembly : global::OblaLio.Properties.Resources.ExternalAssembly);
			ExternalAssemblyDimmed = AddImage(CreateDimmedImage(ExternalAssembly, dimPercentage));
			ExternalGroupedAssembly = AddImage(global::OblaLio.Properties.Resources.ExternalGroupedAssembly);
			ExternalGroupedAssemblyDimmed = AddImage(CreateDimmedImage(ExternalGroupedAssembly, dimPercentage));
			ExternalSharedAssembly = AddImage(global::OblaLio.Properties.Resources.ExternalSharedAssembly);
			ExternalSharedAssemblyDimmed = AddImage(CreateDimmedImage(ExternalSharedAssembly, dimPercentage));
			ExternalComponent = AddImage(minimal ? global::OblaLio.Properties.Resources.x_ExternalComponentIcon : global::OblaLio.Properties.Resources.ExternalComponentIcon);
			ExternalComponentDimmed = AddImage(CreateDimmedImage(ExternalComponent, dimPercentage));
			ExternalGroupedComponent = AddImage(global::OblaLio.Properties.Resources.ExternalGroupedComponentIcon);
			ExternalGroupedComponentDimmed = AddImage(CreateDimmedImage(ExternalGroupedComponent, dimPercentage));
			ExternalSharedComponent = AddImage(global::OblaLio.Properties.Resources.ExternalSharedComponentIcon);
			ExternalSharedComponentDimmed = AddImage(CreateDimmedImage(ExternalSharedComponent, dimPercentage));
			ExternalComponentMirror = AddImage(global::OblaLio.Properties.Resources.ExternalComponentMirrorIcon);
			ExternalComponentMirrorDimmed = AddImage(CreateDimmedImage(ExternalComponentMirror, dimPercentage));
			Feature = AddImage(global::OblaLio.Properties.Resources.FeatureImage);
			FolderClosed = AddImage(global::OblaLio.Properties.Resources.FolderClosedImage);
			// For folders, Mixed is appended before Dimmed. With FolderClosed at n,
			// FolderClosedMixed (60 percent) sits at n+1, FolderClosedDimmed (40 percent) at n+2
			// and FolderClosedDimmedByLayer at n+3.
			FolderClosedMixed = AddImage(CreateDimmedImage(FolderClosed, mixedPercentage));
			FolderClosedDimmed = AddImage(CreateDimmedImage(FolderClosed, dimPercentage));
			FolderClosedDimmedByLayer = AddImage(CreateDimmedImage(FolderClosed, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			FolderOpen = AddImage(global::OblaLio.Properties.Resources.FolderOpenImage);
			FolderOpenMixed = AddImage(CreateDimmedImage(FolderOpen, mixedPercentage));
			FolderOpenDimmed = AddImage(CreateDimmedImage(FolderOpen, dimPercentage));
			FolderOpenDimmedByLayer = AddImage(CreateDimmedImage(FolderOpen, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));

			GroupedComponent = AddImage(global::OblaLio.Properties.Resources.GroupedComponentImage);
			GroupedComponentDimmed = AddImage(CreateDimmedImage(GroupedComponent, dimPercentage));
			GroupedComponentDimmedByLayer = AddImage(CreateDimmedImage(GroupedComponent, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			GroupedDesign = AddImage(global::OblaLio.Properties.Resources.GroupedDesignImage);
			GroupedDesignDimmed = AddImage(CreateDimmedImage(GroupedDesign, dimPercentage));
			GroupedDesignDimmedByLayer = AddImage(CreateDimmedImage(GroupedDesign, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			IcepakBlock = AddImage(global::OblaLio.Properties.Resources.IcepakBlockImage);
			IcepakGrille = AddImage(global::OblaLio.Properties.Resources.IcepakGrilleImage);
			IcepakOpening = AddImage(global::OblaLio.Properties.Resources.IcepakOpeningImage);
			IcepakPCB = AddImage(global::OblaLio.Properties.Resources.IcepakPCBImage);
			IcepakPlate = AddImage(global::OblaLio.Properties.Resources.IcepakPlateImage);
			IcepakResistance = AddImage(global::OblaLio.Properties.Resources.IcepakResistanceImage);
			IcepakSource = AddImage(global::OblaLio.Properties.Resources.IcepakSourceImage);
			IcepakWall = AddImage(global::OblaLio.Properties.Resources.IcepakWallImage);
			IcepakFan = AddImage(Resources.IcepakFanIcon);
			IcepakEnclosure = AddImage(Resources.IcepakEnclosureIcon);
			LightweightPattern = AddImage(global::OblaLio.Properties.Resources.LightweightPattern);
			LightweightPatternDimmed = AddImage(CreateDimmedImage(LightweightPattern, mixedPercentage));
			LightweightPatternDimmedByLayer = AddImage(CreateDimmedImage(LightweightPattern, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			Mesh = AddImage(global::OblaLio.Properties.Resources.MeshImage);
			MeshDimmed = AddImage(CreateDimmedImage(Mesh, dimPercentage));
			MeshDimmedByLayer = AddImage(CreateDimmedImage(Mesh, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			MeshConnected = AddImage(minimal ? global::OblaLio.Properties.Resources.x_MeshConnectedImage : global::OblaLio.Properties.Resources.MeshConnectedImage);
			MeshConnectedDimmed = AddImage(CreateDimmedImage(MeshConnected, dimPercentage));
			MeshConnectedDimmedByLayer = AddImage(CreateDimmedImage(MeshConnected, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			MeshConnectedQuilt = AddImage(global::OblaLio.Properties.Resources.MeshConnectedQuiltImage);
			MeshConnectedQuiltDimmed = AddImage(CreateDimmedImage(MeshConnectedQuilt, dimPercentage));
			MeshConnectedQuiltDimmedByLayer = AddImage(CreateDimmedImage(MeshConnectedQuilt, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			MeshNonManifold = AddImage(global::OblaLio.Properties.Resources.MeshNonManifoldImage);
			MeshNonManifoldDimmed = AddImage(CreateDimmedImage(MeshNonManifold, dimPercentage));
			MeshNonManifoldDimmedByLayer = AddImage(CreateDimmedImage(MeshNonManifold, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			MeshNonManifoldQuilt = AddImage(global::OblaLio.Properties.Resources.MeshNonManifoldQuiltImage);
			MeshNonManifoldQuiltDimmed = AddImage(CreateDimmedImage(MeshNonManifoldQuilt, dimPercentage));
			MeshNonManifoldQuiltDimmedByLayer = AddImage(CreateDimmedImage(MeshNonManifoldQuilt, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			Note = AddImage(global::OblaLio.Properties.Resources.NoteImage);
			NoteDimmed = AddImage(CreateDimmedImage(Note, dimPercentage));
			NoteDimmedByLayer = AddImage(CreateDimmedImage(Note, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			Pattern = AddImage(global::OblaLio.Properties.Resources.PatternImage);
			PatternDimmed = AddImage(CreateDimmedImage(Pattern, dimPercentage));
			PatternDimmedByLayer = AddImage(CreateDimmedImage(Pattern, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			PatternOfFeatures = AddImage(global::OblaLio.Properties.Resources.PatternOfFeaturesImage);
			Plane = AddImage(global::OblaLio.Properties.Resources.PlaneImage);
			PlaneDimmed = AddImage(CreateDimmedImage(Plane, dimPercentage));
			PlaneDimmedByLayer = AddImage(CreateDimmedImage(Plane, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			PlanarSurface = AddImage(global::OblaLio.Properties.Resources.PlanarSurfaceImage);
			PinnedPlane = AddImage(global::OblaLio.Properties.Resources.PinnedPlaneImage);
			PinnedPlaneDimmed = AddImage(CreateDimmedImage(PinnedPlane, dimPercentage));
			PinnedPlaneDimmedByLayer = AddImage(CreateDimmedImage(PinnedPlane, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			PlaneWithContent = AddImage(global::OblaLio.Properties.Resources.PlaneWithContentImage);
			PlaneWithContentDimmed = AddImage(CreateDimmedImage(PlaneWithContent, dimPercentage));
			PlaneWithContentDimmedByLayer = AddImage(CreateDimmedImage(PlaneWithContent, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			Quilt = AddImage(minimal ? global::OblaLio.Properties.Resources.x_QuiltImage : global::OblaLio.Properties.Resources.QuiltImage);
			QuiltDimmed = AddImage(CreateDimmedImage(Quilt, dimPercentage));
			QuiltDimmedByLayer = AddImage(CreateDimmedImage(Quilt, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			QuiltLightweight = AddImage(global::OblaLio.Properties.Resources.QuiltLightweightImage);
			QuiltLightweightDimmed = AddImage(CreateDimmedImage(QuiltLightweight, dimPercentage));
			QuiltLightweightDimmedByLayer = AddImage(CreateDimmedImage(QuiltLightweight, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			QuiltWithHiddenFaces = AddImage(global::OblaLio.Properties.Resources.QuiltWithHiddenFacesImage);
			QuiltWithHiddenFacesDimmed = AddImage(CreateDimmedImage(QuiltWithHiddenFaces, dimPercentage));
			QuiltWithHiddenFacesDimmedByLayer = AddImage(CreateDimmedImage(QuiltWithHiddenFaces, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			RefImage = AddImage(global::OblaLio.Properties.Resources.RefImage);
			RefImageDimmed = AddImage(CreateDimmedImage(RefImage, dimPercentage));
			RefImageDimmedByLayer = AddImage(CreateDimmedImage(RefImage, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			RefImageWrapped = AddImage(global::OblaLio.Properties.Resources.RefImageWrapped);
			RefImageWrappedDimmed = AddImage(CreateDimmedImage(RefImageWrapped, dimPercentage));
			RefImageWrappedDimmedByLayer = AddImage(CreateDimmedImage(RefImageWrapped, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			SectionPlane = AddImage(global::OblaLio.Properties.Resources.SectionPlane);
			SectionPlaneDisabled = AddImage(global::OblaLio.Properties.Resources.SectionPlaneDisabled);
			Shaft = AddImage(global::OblaLio.Properties.Resources.ShaftImage);
			SharedComponent = AddImage(global::OblaLio.Properties.Resources.SharedComponentImage);
			SharedComponentDimmed = AddImage(CreateDimmedImage(SharedComponent, dimPercentage));
			SharedComponentDimmedByLayer = AddImage(CreateDimmedImage(SharedComponent, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			SharedDesign = AddImage(global::OblaLio.Properties.Resources.SharedDesignImage);
			SharedDesignDimmed = AddImage(CreateDimmedImage(SharedDesign, dimPercentage));
			SharedDesignDimmedByLayer = AddImage(CreateDimmedImage(SharedDesign, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));

			SheetMetalComponentIcon = AddImage(Resources.SheetMetalComponentIcon);
			SheetMetalComponentIconDimmed = AddImage(CreateDimmedImage(SheetMetalComponentIcon, dimPercentage));
			SheetMetalComponentIconDimmedByLayer = AddImage(CreateDimmedImage(SheetMetalComponentIcon, dimPercentage, Resources.NotVisibleByLayerOverlay));

			SheetMetalExternalComponentIcon = AddImage(Resources.SheetMetalExternalComponentIcon);
			SheetMetalExternalComponentIconDimmed = AddImage(CreateDimmedImage(SheetMetalExternalComponentIcon, dimPercentage));
			SheetMetalExternalComponentIconDimmedByLayer = AddImage(CreateDimmedImage(SheetMetalExternalComponentIcon, dimPercentage, Resources.NotVisibleByLayerOverlay));

			SheetMetalFlatComponentIcon = AddImage(Resources.SheetMetalFlatComponentIcon);
			SheetMetalFlatComponentIconDimmed = AddImage(CreateDimmedImage(SheetMetalFlatComponentIcon, dimPercentage));
			SheetMetalFlatComponentIconDimmedByLayer = AddImage(CreateDimmedImage(SheetMetalFlatComponentIcon, dimPercentage, Resources.NotVisibleByLayerOverlay));

			// No faded copies are built for the two suspended sheet metal icons.
			SheetMetalSuspendedComponentIcon = AddImage(Resources.SheetMetalSuspendedComponentIcon);
			SheetMetalExternalSuspendedComponentIcon = AddImage(Resources.SheetMetalExternalSuspendedComponentIcon);
			Slab = AddImage(global::OblaLio.Properties.Resources.SlabImage);
			Slot = AddImage(global::OblaLio.Properties.Resources.SlotImage);
			SphericalDiameter = AddImage(global::OblaLio.Properties.Resources.SphericalDiameterImage);
			SphericalSurface = AddImage(global::OblaLio.Properties.Resources.SphericalSurfaceImage);
			SpotWeld = AddImage(global::OblaLio.Properties.Resources.SpotWeld);
			SpotWeldDimmed = AddImage(CreateDimmedImage(SpotWeld, dimPercentage));
			SpotWeldDimmedByLayer = AddImage(CreateDimmedImage(SpotWeld, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			SpotWeldFailed = AddImage(global::OblaLio.Properties.Resources.SpotWeldFailed);
			FilletWeld = AddImage(global::OblaLio.Properties.Resources.FilletWeld);
			FilletWeldDimmed = AddImage(CreateDimmedImage(FilletWeld, dimPercentage));
			FilletWeldDimmedByLayer = AddImage(CreateDimmedImage(FilletWeld, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			FilletWeldFailed = AddImage(global::OblaLio.Properties.Resources.FilletWeldFailed);
			ThreadSimplifiedHole = AddImage(global::OblaLio.Properties.Resources.ThreadSimplifiedHole);
			ThreadSimplifiedHoleDimmed = AddImage(CreateDimmedImage(ThreadSimplifiedHole, dimPercentage));
			ThreadSimplifiedHoleDimmedByLayer = AddImage(CreateDimmedImage(ThreadSimplifiedHole, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			ThreadSimplifiedHoleFailed = AddImage(global::OblaLio.Properties.Resources.ThreadSimplifiedHoleFailed);
			ThreadSimplifiedShaft = AddImage(global::OblaLio.Properties.Resources.ThreadSimplifiedShaft);
			ThreadSimplifiedShaftDimmed = AddImage(CreateDimmedImage(ThreadSimplifiedShaft, dimPercentage));
			ThreadSimplifiedShaftDimmedByLayer = AddImage(CreateDimmedImage(ThreadSimplifiedShaft, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));
			ThreadSimplifiedShaftFailed = AddImage(global::OblaLio.Properties.Resources.ThreadSimplifiedShaftFailed);

			MfgCurveTableIcon = AddImage(global::OblaLio.Properties.Resources.MfgCurveTable16);
			MfgCurveTableIconDimmed = AddImage(CreateDimmedImage(MfgCurveTableIcon, dimPercentage));
			MfgCurveTableIconDimmedByLayer = AddImage(CreateDimmedImage(MfgCurveTableIcon, dimPercentage, global::OblaLio.Properties.Resources.NotVisibleByLayerOverlay));

			UnknownMatingConditionType = AddImage(global::OblaLio.Properties.Resources.OblaLio16);

			TemporaryPlaceholder = AddImage(global::OblaLio.Properties.Resources.Placeholder16);

			// Appended first among the badges because each AnalysisSuppressed combination below
			// uses it as the base image, which CreateDimmedImage reads by index.
			AnalysisSuppressedOverlay = AddImage(global::OblaLio.Properties.Resources.AnalysisSuppressedState);
			ErrorOverlay = AddImage(global::OblaLio.Properties.Resources.ErrorOverlay);
			// Opacity 100 gives a matrix factor of 1, so the suppressed badge is copied without
			// fading and the error badge is drawn over it. The result is a new image, and both
			// source entries stay unchanged in the list.
			ErrorAnalysisSuppressedOverlay = AddImage(CreateDimmedImage(AnalysisSuppressedOverlay, 100, Images[ErrorOverlay]));
			PinOverlay = AddImage(global::OblaLio.Properties.Resources.PinOverlay);
			PinAnalysisSuppressedOverlay = AddImage(CreateDimmedImage(AnalysisSuppressedOverlay, 100, Images[PinOverlay]));
			ClippedOverlay = AddImage(global::OblaLio.Properties.Resources.ClippedByPlane);
			ClippedAnalysisSuppressedOverlay = AddImage(CreateDimmedImage(AnalysisSuppressedOverlay, 100, Images[ClippedOverlay]));
			// The faded clip badge is appended before the next combination because that call reads
			// it back through Images[ClippedDimmedOverlay] and draws it over the suppressed badge.
			ClippedDimmedOverlay = AddImage(CreateDimmedImage(ClippedOverlay, dimPercentage));
			ClippedDimmedAnalysisSuppressedOverlay = AddImage(CreateDimmedImage(AnalysisSuppressedOverlay, 100, Images[ClippedDimmedOverlay]));
			LockOverlay = AddImage(global::OblaLio.Properties.Resources.LockState);
			LockAnalysisSuppressedOverlay = AddImage(CreateDimmedImage(AnalysisSuppressedOverlay, 100, Images[LockOverlay]));
			WarningOverlay = AddImage(global::OblaLio.Properties.Resources.WarningTreeOverlay);

			// Must run before Spacing, Unchecked and AddCheckBox, since all three read
			// CheckBoxSize. As a readonly static field, CheckBoxSize can only be assigned inside
			// this constructor.
			CheckBoxSize = GetCheckBoxSize();
			Spacing = (4 * CheckBoxSize.Width / 12);
			// The Bitmap(width, height) constructor creates a 32-bit ARGB image. Nothing is drawn
			// into it, so it is blank.
			Unchecked = AddImage(new Bitmap(CheckBoxSize.Width, CheckBoxSize.Height));
			// Drawn by the system check box renderer in the checked state, so its look follows the
			// visual style in effect when the constructor runs.
			Checked = AddCheckBox(CheckBoxState.CheckedNormal);
            // Fades the rendered box with an alpha factor of 0.5, so a fully opaque pixel drops to
            // about half of 255.
            CheckedReadOnly = AddImage(CreateDimmedImage(Checked, 50));
			Mixed = AddImage(CreateDimmedImage(Checked, 50));
			ForcedOn = AddCheckBox(CheckBoxState.MixedNormal);
		}

		/// <summary>
		/// Appends the image and returns the count minus one, which is the position it just took: 0
		/// on an empty list, 10 when ten entries were already there. Adding the same image twice
		/// gives two indices, and a null image is not rejected here.
		/// </summary>
		private static int AddImage(Image image)
		{
			Images.Add(image);
			return (Images.Count - 1);
		}

		/// <summary>
		/// Measures the mixed-state check box glyph on a Graphics for window handle zero, then
		/// trims one pixel from each side: a 13 by 13 glyph gives 12 by 12. The using block
		/// releases the Graphics before the method returns, and only the measured size is kept.
		/// </summary>
		private static Size GetCheckBoxSize()
		{
			Size result;
			using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
			{
				result = CheckBoxRenderer.GetGlyphSize(g, CheckBoxState.MixedNormal);
			}
			// The trimmed size goes straight into Bitmap constructors, which throw for a zero
			// width or height, so a glyph measured at 1 pixel or less in either direction would
			// fail there.
			return new Size(result.Width - 1, result.Height - 1);
		}

		/// <summary>
		/// Renders one check box glyph in the given state into a new bitmap of CheckBoxSize,
		/// appends it and returns its index the same way AddImage does. CheckBoxSize must be set
		/// first; until then it is the default 0 by 0 size.
		/// </summary>
		private static int AddCheckBox(CheckBoxState state)
		{
            Image image = new Bitmap(CheckBoxSize.Width, CheckBoxSize.Height);
            using (Graphics g = Graphics.FromImage(image))
			{
				// Drawn from the top-left corner. The bitmap is one pixel smaller than the
				// measured glyph in each direction, so any part of the glyph in its last column or
				// row falls outside the bitmap and is dropped.
				CheckBoxRenderer.DrawCheckBox(g, Point.Empty, state);
			}
			// The same append-and-return-position steps as AddImage, so the returned value fits
			// the same numbering.
			Images.Add(image);
			return (Images.Count - 1);
		}

		/// <summary>
		/// Creates a new dimmed image based on an existing one, with the requested dimming percentage
		/// </summary>
		/// <param name="index">The index of the image to dim</param>
		/// <param name="opacity">A percentage indicating the new opacity of the image, 0-100</param>
		/// <param name="overlay">An optional overlay image that will be overlain after the dimming</param>
		public static Image CreateDimmedImage(int index, int opacity, Image overlay = null)
		{
			// Reads the source by index, so index must be within Images; an index outside the list
			// makes List<T> throw ArgumentOutOfRangeException. The source is only read. The
			// returned image is not added to Images by this method.
			Image image = Images[index];
			// The target is always 32-bit with alpha, so the reduced alpha is kept even when the
			// source format has no alpha channel of its own.
			Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
			// Create a color matrix multiplying in a diagonal factor of "opacity"
			ColorMatrix m = new ColorMatrix();
			// ColorMatrix starts as the identity matrix, and element 3,3 scales each pixel's
			// alpha: 40 gives 0.4, and 100 gives 1, which leaves alpha as it was. The 100f divisor
			// makes this a float division; an int divisor would turn 40 / 100 into 0.
			m.Matrix33 = opacity / 100f;
			ImageAttributes ia = new ImageAttributes();
			// Only the color matrix is supplied; the grayscale matrix argument is null.
			ia.SetColorMatrices(m, null);
			// The destination rectangle matches the source size, so the copy is drawn 1:1 with no
			// scaling.
			Rectangle r = new Rectangle(0, 0, image.Width, image.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				// This DrawImage overload applies the ImageAttributes, so the faded pixels, not
				// the originals, are written into the new bitmap.
				g.DrawImage(image, r, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ia);
				// The overlay is drawn after the fade and without the attributes, so it keeps its
				// own full opacity.
				if (overlay != null)
				{
					// Drawn at its own width and height from the top-left corner. A larger overlay
					// is clipped to the bitmap, and a smaller one covers only the top-left part of
					// the base.
					g.DrawImage(overlay, 0, 0, overlay.Width, overlay.Height);
				}
			}
			// The attributes are needed only for the one draw above, so they are released here;
			// the using block has already released the Graphics.
			ia.Dispose();

			// The caller owns the returned bitmap. In the static constructor, every result goes
			// straight into Images through AddImage.
			return bitmap;
		}
	}
}
