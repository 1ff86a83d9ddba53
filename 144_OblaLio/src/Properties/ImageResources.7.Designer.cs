namespace OblaLio.Properties
{
    internal partial class ImageResources
    {
        internal static global::System.Drawing.Bitmap StandardBeamProfileHSS
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardBeamProfileHSS", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardBeamProfileI
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardBeamProfileI", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardBeamProfileL
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardBeamProfileL", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardBeamProfileM
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardBeamProfileM", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardBeamProfileMC
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardBeamProfileMC", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardBeamProfilePIPE
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardBeamProfilePIPE", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardBeamProfileS
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardBeamProfileS", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardBeamProfileSquareBar
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardBeamProfileSquareBar", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardBeamProfileST
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardBeamProfileST", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardBeamProfileWT
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardBeamProfileWT", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHole
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHole", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHole24
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHole24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHole32
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHole32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHoleIdentifyFind
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHoleIdentifyFind", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHoleIdentifySelectBodies
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHoleIdentifySelectBodies", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHoleIdentifyTool
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHoleIdentifyTool", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHoleIdentifyTool24
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHoleIdentifyTool24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHoleIdentifyTool32
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHoleIdentifyTool32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePlaceFree
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePlaceFree", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePlaceGrid
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePlaceGrid", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_0_Blind_Drill
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_0_Blind_Drill", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_0_Blind_Flat
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_0_Blind_Flat", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_0_Blind_Tapered
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_0_Blind_Tapered", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_0_Through
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_0_Through", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_1_Tapped_Blind
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_1_Tapped_Blind", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_1_Tapped_Though
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_1_Tapped_Though", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_2_Treatment_Counterbored
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_2_Treatment_Counterbored", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_2_Treatment_Counterbored_Countersunk
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_2_Treatment_Counterbored_Countersunk", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_2_Treatment_Countersunk
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_2_Treatment_Countersunk", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_2_Treatment_Exit_Countersunk
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_2_Treatment_Exit_Countersunk", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_3_Dimension_Counterbored_Countersunk_Countersink_Angle
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_3_Dimension_Counterbored_Countersunk_Countersink_Angle", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_3_Dimension_Counterbored_Countersunk_Countersink_Diameter
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_3_Dimension_Counterbored_Countersunk_Countersink_Diameter", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_3_Dimension_Counterbored_Depth
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_3_Dimension_Counterbored_Depth", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_3_Dimension_Counterbored_Diameter
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_3_Dimension_Counterbored_Diameter", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_3_Dimension_Countersunk_Angle
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_3_Dimension_Countersunk_Angle", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_3_Dimension_Countersunk_Diameter
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_3_Dimension_Countersunk_Diameter", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_3_Dimension_Hole_Diameter
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_3_Dimension_Hole_Diameter", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_3_Dimension_HoleDepth
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_3_Dimension_HoleDepth", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_3_Dimension_HoleDepthToPoint
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_3_Dimension_HoleDepthToPoint", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_3_Dimension_Point_Angle
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_3_Dimension_Point_Angle", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StandardHolePreview_3_Dimension_TappedDepth
        {
            get
            {
                object obj = ResourceManager.GetObject("StandardHolePreview_3_Dimension_TappedDepth", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StartArrow1
        {
            get
            {
                object obj = ResourceManager.GetObject("StartArrow1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StartArrow2
        {
            get
            {
                object obj = ResourceManager.GetObject("StartArrow2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StartArrow32
        {
            get
            {
                object obj = ResourceManager.GetObject("StartArrow32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StatisticalTolerance
        {
            get
            {
                object obj = ResourceManager.GetObject("StatisticalTolerance", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StructuralSolution32
        {
            get
            {
                object obj = ResourceManager.GetObject("StructuralSolution32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StylePainter16
        {
            get
            {
                object obj = ResourceManager.GetObject("StylePainter16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StylePainter32
        {
            get
            {
                object obj = ResourceManager.GetObject("StylePainter32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap StylePainter48
        {
            get
            {
                object obj = ResourceManager.GetObject("StylePainter48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDBody32
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDBody32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDBodyIcon16
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDBodyIcon16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDBodyOpen32
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDBodyOpen32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDBodyOpenIcon16
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDBodyOpenIcon16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDBridge16
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDBridge16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDBridge32
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDBridge32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDControlCage24
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDControlCage24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDControlCage32
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDControlCage32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDCreaseIcon16
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDCreaseIcon16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDCreaseSoftIcon16
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDCreaseSoftIcon16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDCube32
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDCube32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDLimitSurface24
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDLimitSurface24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDLimitSurface32
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDLimitSurface32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDMixedView32
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDMixedView32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDPyramid32
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDPyramid32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDSharpen16
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDSharpen16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDSharpen32
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDSharpen32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDSmoothIcon16
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDSmoothIcon16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDSmoothIcon32
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDSmoothIcon32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDSnapIcon16
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDSnapIcon16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDSnapIcon32
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDSnapIcon32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDSplit16
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDSplit16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDSplit32
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDSplit32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDSubdivide16
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDSubdivide16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDSubdivide32
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDSubdivide32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubDTorus32
        {
            get
            {
                object obj = ResourceManager.GetObject("SubDTorus32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SubscriptionProfile
        {
            get
            {
                object obj = ResourceManager.GetObject("SubscriptionProfile", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SurfaceEditFinish2
        {
            get
            {
                object obj = ResourceManager.GetObject("SurfaceEditFinish2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SurfaceFinishBasic16
        {
            get
            {
                object obj = ResourceManager.GetObject("SurfaceFinishBasic16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SurfaceFinishRemoveAllow16
        {
            get
            {
                object obj = ResourceManager.GetObject("SurfaceFinishRemoveAllow16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SurfaceFinishRemoveProhibit16
        {
            get
            {
                object obj = ResourceManager.GetObject("SurfaceFinishRemoveProhibit16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Swap16
        {
            get
            {
                object obj = ResourceManager.GetObject("Swap16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SwapSides
        {
            get
            {
                object obj = ResourceManager.GetObject("SwapSides", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Sweep24
        {
            get
            {
                object obj = ResourceManager.GetObject("Sweep24", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Sweep32
        {
            get
            {
                object obj = ResourceManager.GetObject("Sweep32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SweepCurve32
        {
            get
            {
                object obj = ResourceManager.GetObject("SweepCurve32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap SwitchWindows
        {
            get
            {
                object obj = ResourceManager.GetObject("SwitchWindows", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Symbol
        {
            get
            {
                object obj = ResourceManager.GetObject("Symbol", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TabCloseHot
        {
            get
            {
                object obj = ResourceManager.GetObject("TabCloseHot", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TabCloseNormal
        {
            get
            {
                object obj = ResourceManager.GetObject("TabCloseNormal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Table
        {
            get
            {
                object obj = ResourceManager.GetObject("Table", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TailReference
        {
            get
            {
                object obj = ResourceManager.GetObject("TailReference", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TangentArcTool
        {
            get
            {
                object obj = ResourceManager.GetObject("TangentArcTool", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TangentLineTool
        {
            get
            {
                object obj = ResourceManager.GetObject("TangentLineTool", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TangentPlane
        {
            get
            {
                object obj = ResourceManager.GetObject("TangentPlane", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Target16
        {
            get
            {
                object obj = ResourceManager.GetObject("Target16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Target48
        {
            get
            {
                object obj = ResourceManager.GetObject("Target48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Teamcenter32
        {
            get
            {
                object obj = ResourceManager.GetObject("Teamcenter32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TextBox
        {
            get
            {
                object obj = ResourceManager.GetObject("TextBox", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TextJustifiedCenter
        {
            get
            {
                object obj = ResourceManager.GetObject("TextJustifiedCenter", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TextJustifiedLeft
        {
            get
            {
                object obj = ResourceManager.GetObject("TextJustifiedLeft", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TextJustifiedRight
        {
            get
            {
                object obj = ResourceManager.GetObject("TextJustifiedRight", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ThermalSolution32
        {
            get
            {
                object obj = ResourceManager.GetObject("ThermalSolution32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Thick16
        {
            get
            {
                object obj = ResourceManager.GetObject("Thick16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ThickShell16
        {
            get
            {
                object obj = ResourceManager.GetObject("ThickShell16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ThickShell32
        {
            get
            {
                object obj = ResourceManager.GetObject("ThickShell32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Thin16
        {
            get
            {
                object obj = ResourceManager.GetObject("Thin16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Thin32
        {
            get
            {
                object obj = ResourceManager.GetObject("Thin32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ThinIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("ThinIcon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ThinShell16
        {
            get
            {
                object obj = ResourceManager.GetObject("ThinShell16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ThinShell32
        {
            get
            {
                object obj = ResourceManager.GetObject("ThinShell32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Threads
        {
            get
            {
                object obj = ResourceManager.GetObject("Threads", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Threads32
        {
            get
            {
                object obj = ResourceManager.GetObject("Threads32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ThreeDPrintingOverhang
        {
            get
            {
                object obj = ResourceManager.GetObject("ThreeDPrintingOverhang", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ThreeDPrintingTriangles
        {
            get
            {
                object obj = ResourceManager.GetObject("ThreeDPrintingTriangles", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ThreeDPrintingWaste
        {
            get
            {
                object obj = ResourceManager.GetObject("ThreeDPrintingWaste", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ThreeDPrintingWatertight
        {
            get
            {
                object obj = ResourceManager.GetObject("ThreeDPrintingWatertight", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ThreePointCircleTool
        {
            get
            {
                object obj = ResourceManager.GetObject("ThreePointCircleTool", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ThreePointRectangleTool
        {
            get
            {
                object obj = ResourceManager.GetObject("ThreePointRectangleTool", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ThreeView
        {
            get
            {
                object obj = ResourceManager.GetObject("ThreeView", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ThreeView32
        {
            get
            {
                object obj = ResourceManager.GetObject("ThreeView32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ToggleThinBaseline
        {
            get
            {
                object obj = ResourceManager.GetObject("ToggleThinBaseline", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ToleranceBasic
        {
            get
            {
                object obj = ResourceManager.GetObject("ToleranceBasic", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ToleranceGTOL
        {
            get
            {
                object obj = ResourceManager.GetObject("ToleranceGTOL", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ToleranceLimits
        {
            get
            {
                object obj = ResourceManager.GetObject("ToleranceLimits", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ToleranceLimitsAndFits
        {
            get
            {
                object obj = ResourceManager.GetObject("ToleranceLimitsAndFits", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ToleranceMax
        {
            get
            {
                object obj = ResourceManager.GetObject("ToleranceMax", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ToleranceMin
        {
            get
            {
                object obj = ResourceManager.GetObject("ToleranceMin", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ToleranceNone
        {
            get
            {
                object obj = ResourceManager.GetObject("ToleranceNone", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TolerancePlusMinus
        {
            get
            {
                object obj = ResourceManager.GetObject("TolerancePlusMinus", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TolerancePlusMinusSymmetric
        {
            get
            {
                object obj = ResourceManager.GetObject("TolerancePlusMinusSymmetric", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ToolOptionsHeader16
        {
            get
            {
                object obj = ResourceManager.GetObject("ToolOptionsHeader16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap ToolOptionsHeader32
        {
            get
            {
                object obj = ResourceManager.GetObject("ToolOptionsHeader32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TopologyOptimization
        {
            get
            {
                object obj = ResourceManager.GetObject("TopologyOptimization", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TopologyOptimization16
        {
            get
            {
                object obj = ResourceManager.GetObject("TopologyOptimization16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TopoOptNode16
        {
            get
            {
                object obj = ResourceManager.GetObject("TopoOptNode16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TracelineReference1
        {
            get
            {
                object obj = ResourceManager.GetObject("TracelineReference1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TracelineReference2
        {
            get
            {
                object obj = ResourceManager.GetObject("TracelineReference2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Tracelines
        {
            get
            {
                object obj = ResourceManager.GetObject("Tracelines", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TraceParts
        {
            get
            {
                object obj = ResourceManager.GetObject("TraceParts", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TrackGdtEncoding32
        {
            get
            {
                object obj = ResourceManager.GetObject("TrackGdtEncoding32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Translation
        {
            get
            {
                object obj = ResourceManager.GetObject("Translation", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TransparentIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("TransparentIcon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TransportLoop
        {
            get
            {
                object obj = ResourceManager.GetObject("TransportLoop", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TransportPause
        {
            get
            {
                object obj = ResourceManager.GetObject("TransportPause", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TransportPlay
        {
            get
            {
                object obj = ResourceManager.GetObject("TransportPlay", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TransportStop
        {
            get
            {
                object obj = ResourceManager.GetObject("TransportStop", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TrimCorner
        {
            get
            {
                object obj = ResourceManager.GetObject("TrimCorner", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TrimCorner48
        {
            get
            {
                object obj = ResourceManager.GetObject("TrimCorner48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TrimExtend
        {
            get
            {
                object obj = ResourceManager.GetObject("TrimExtend", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TrimExtend1
        {
            get
            {
                object obj = ResourceManager.GetObject("TrimExtend1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TrimExtend48
        {
            get
            {
                object obj = ResourceManager.GetObject("TrimExtend48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap TrimSegmentTool
        {
            get
            {
                object obj = ResourceManager.GetObject("TrimSegmentTool", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
