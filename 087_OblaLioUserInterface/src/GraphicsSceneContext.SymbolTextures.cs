using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using Texture = DxWrapper.Texture;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Accessors the scenes, render items and tools call over tables, textures and hosts the class
    /// already holds: annotation displays, preview beams, the reference image preview override and
    /// playbacks, the special results sprites, the on-screen keys and the radial menu of the main
    /// window.
    /// </summary>
    public partial class GraphicsSceneContext
    {
        #region Displays

        /// <summary>
        /// True when any body has a display.
        /// </summary>
        public static bool HasBodies
        {
            get { return nominalBodyToDisplay.Count > 0; }
        }

        /// <summary>
        /// The annotation display of each part that has one.
        /// </summary>
        public static Dictionary<IPart, AnnotationDisplay> AnnotationDisplays
        {
            get { return annotationDisplays; }
        }

        /// <summary>
        /// The beams drawn as a preview, after the other visible beams.
        /// </summary>
        public static Set<IBeam> PreviewBeams
        {
            get { return previewBeams; }
        }

        #endregion

        #region Reference image preview

        /// <summary>
        /// The reference images drawn at <see cref="OverrideTransparencyForPreview"/> instead of
        /// their own transparency; made on first use.
        /// </summary>
        public static HashSet<IRefImage> RefImagesToOverrideTransparencyForPreview
        {
            get
            {
                if (refImagesToOverrideTransparencyForPreview == null)
                    refImagesToOverrideTransparencyForPreview = new HashSet<IRefImage>();
                return refImagesToOverrideTransparencyForPreview;
            }
        }

        /// <summary>
        /// The transparency of the images in <see cref="RefImagesToOverrideTransparencyForPreview"/>.
        /// </summary>
        public static float OverrideTransparencyForPreview
        {
            get { return overrideTransparencyForPreview; }
            set { overrideTransparencyForPreview = value; }
        }

        /// <summary>
        /// The videos of reference images being played, by image; made on first use.
        /// </summary>
        internal static Dictionary<IRefImage, DirectShow.PlayBack> PlayBacks
        {
            get
            {
                if (playBacks == null)
                    playBacks = new Dictionary<IRefImage, DirectShow.PlayBack>();
                return playBacks;
            }
        }

        #endregion

        #region Special results sprites

        public static Texture Surface16
        {
            get { return surface16; }
        }

        public static Texture SrHandleOptions16
        {
            get { return srHandleOptions16; }
        }

        public static Texture SrFixedSupport
        {
            get { return srFixedSupport; }
        }

        public static Texture SrDisplacement
        {
            get { return srDisplacement; }
        }

        public static Texture SrConvection
        {
            get { return srConvection; }
        }

        public static Texture SrConvectionRadiation
        {
            get { return srConvectionRadiation; }
        }

        public static Texture SrHeatFlow
        {
            get { return srHeatFlow; }
        }

        public static Texture SrHeatFlux
        {
            get { return srHeatFlux; }
        }

        public static Texture SrInsulatedFace
        {
            get { return srInsulatedFace; }
        }

        public static Texture SrTemperature
        {
            get { return srTemperature; }
        }

        public static Texture SrSymmetry
        {
            get { return srSymmetry; }
        }

        public static Texture SrFrictionlessSupport
        {
            get { return srFrictionlessSupport; }
        }

        public static Texture SrMass
        {
            get { return srMass; }
        }

        public static Texture SrVoltage
        {
            get { return srVoltage; }
        }

        public static Texture SrCurrent
        {
            get { return srCurrent; }
        }

        #endregion

        #region Render lists

        /// <summary>
        /// The serializer of the views' render lists the program gave at start.
        /// </summary>
        public static IRenderListSerializer RenderListSerializer
        {
            get { return renderListSerializer; }
        }

        #endregion

        #region Connect

        /// <summary>
        /// Whether the cursor shows while connecting.
        /// </summary>
        public static bool ConnectShowCursor
        {
            get { return connectShowCursor; }
            set { connectShowCursor = value; }
        }

        #endregion

        /// <summary>
        /// True while the meshing preview shows: the scenes draw no selection then.
        /// </summary>
        public static bool MelmedexMeshingPreview { get; set; }

        #region On-screen keys and radial menu

        /// <summary>
        /// True when the main window gave on-screen keys.
        /// </summary>
        public static bool IsScreenKeysAvailable
        {
            get { return screenKeys != null; }
        }

        public static bool IsScreenKeysVisible
        {
            get { return screenKeys.IsVisible; }
        }

        public static void ShowScreenKeys()
        {
            screenKeys.ShowScreenKeys();
        }

        public static void CloseScreenKeys()
        {
            screenKeys.CloseScreenKeys();
        }

        /// <summary>
        /// Shows the main window's radial menu at the location, moving on to the menu the action
        /// names.
        /// </summary>
        public static void ShowRadialMenu(Point location, RadialMenuAction action)
        {
            if (radialMenu != null)
                radialMenu.ShowRadialMenu(location, action);
        }

        public static void HideRadialMenu()
        {
            if (radialMenu != null)
                radialMenu.HideRadialMenu();
        }

        public static bool IsRadialMenuVisible
        {
            get { return radialMenu != null && radialMenu.IsRadialMenuVisible; }
        }

        #endregion
    }
}
