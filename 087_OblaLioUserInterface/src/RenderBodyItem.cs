/*
 * Holds the render state of one body inside a render part: display and evaluation references,
 * material and texture settings, color overrides, cached colors and flags for updates and sorting.
 * SetColors derives the cached body, edge and wire colors from a base color, the fill style and
 * the part's dimmed, locked and red-line state. CanCopyColorsFromOldItem decides whether a
 * previous item's cached colors can be reused instead of being derived again.
 * SetMaterialTextureInfo packs the texture address modes into one byte, and GetMaterialTextureMode
 * unpacks them. Clone makes a shallow copy, so reference fields stay shared.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;

using OblaLio.Geometry;
using OblaLio.Modeler;
#endregion

namespace OblaLio.UserInterface
{
    //<exclude/>
    public class RenderBodyItem
    {
        /// <summary>
        /// The owning part item; its visible, isDimmed and isRedLine flags feed IsVisible and the
        /// color choices in SetColors.
        /// </summary>
        internal RenderPartItem item;
        internal IBodyDisplay bodyDisplay;
        internal BodyDisplay actualBodyDisplay;
        internal EvalProxy eval;
        internal MasterProxy master;

        internal BodyDisplayUpdateState runtimeState;

        // material information
        internal IColorMaterial material;
        internal Texture texture;
        internal Vector2 textureScale;
        internal Vector2 textureOffset;

        // if this body has the per-face color
        internal PerfaceColorPreview perFaceColorPreview;
        internal BodyColorOverride perFaceColor;

        // window color override
        internal IDictionary<OblaLio.Modeler.IFace, OblaLio.IColor> windowOverride;

        // overlay
        internal OverlayAppearance.ColorOverrideTable overlayOverride;

        // Markup Items / viz of points
        internal Dictionary<System.Drawing.Color, List<IDesignFace>> markupColors = new Dictionary<Color, List<IDesignFace>>();

        // Thread-The visual mockup of special geometry
        internal ThreadOverlay[] threadOverlay;

        // per-face
        internal PerFaceGraphics perFaceGraphics;

        // cached color
        internal ColorValue bodyColor;
        /// <summary>
        /// SetColors fills bodyColor, edgeColor and wireColor; an older item's values may be
        /// carried over when CanCopyColorsFromOldItem allows it.
        /// </summary>
        internal ColorValue edgeColor;

        // cached color for the hole wire
        internal ColorValue wireColor;

        // dependent on rendering choices
        internal bool perface;

        // true edge color
        internal bool explicitEdgeColor;
        internal bool hasTranspFace, hasOpaqueFace; // used in body sorting

        // per-body choice
        internal bool skipCut, skipClip;
        internal bool visible; // == !depNode.isDeleted, faster to cache
        internal bool updateVisible;     // update object
        internal bool updateFillStyle;
        internal bool updateColor;
        internal bool hasOverlayAppearColor;

        // rendering techniques
        internal bool needUV;       // texture coordinates created
        internal byte materialTextureMode; // lower 4 bits = address mode v; the rest = address mode u
        internal bool locked;

        internal bool showAmiMesh;
        internal bool ghost;

        // basic body attributes
        internal FillStyle fillStyle;       // determines surface, hidden line, or wireframe
        internal RenderingStyle renderingStyle;
        internal FinishStyle finishStyle;
        internal DesignBodyType bodyType;  // sheet body or solid body
        internal Matrix transform;

        internal RenderBodyItem(RenderPartItem item)
        {
            this.item = item;
        }

        //<exclude/>
        public MasterProxy Master
        {
            get { return master; }
        }

        //<exclude/>
        public RenderPartItem Item
        {
            get { return item; }
        }

        //<exclude/>
        public IBodyDisplay BodyDisplay
        {
            get { return bodyDisplay; }
        }

        //<exclude/>
        public BodyDisplay ActuialBodyDisplay
        {
            get { return actualBodyDisplay; }
        }

        //<exclude/>
        public bool IsVisible
        {
            // A body counts as visible only when both its part and the body itself are visible.
            get { return item.visible && visible; }
        }

        //<exclude/>
        public bool NeedUV
        {
            get { return needUV; }
        }

        //<exclude/>
        public FillStyle FillStyle
        {
            get { return fillStyle; }
        }

        //<exclude/>
        public IDesignBody Body
        {
            get { return eval.designBody; }
        }

        //<exclude/>
        public IEvaluation Evaluation
        {
            get { return eval.eval; }
        }

        //<exclude/>
        public System.Drawing.Color GetWireColor(Visibility visibility)
        {
            return GraphicsScene.GetWireColor(visibility, this);
        }

        // to reuse the colors

        //<exclude/>
        internal bool CanCopyColorsFromOldItem(RenderBodyItem oldItem)
        {
            // copying the color values can save significant time for large assemblies as we don't have
            // to access the objects for the body/edge color
            if (oldItem.updateColor || oldItem.fillStyle != fillStyle || oldItem.locked != locked)
                return false;

            // Check on the different between design and imported body.
            if (item.isDimmed != oldItem.item.isDimmed)
                return false;

            // Reuse is allowed only when the old item had no pending color update and has the same
            // fill style, lock state and part dimming. SetColors reads each of these to derive the
            // colors.
            return true;
        }

        //<exclude/>
        [Conditional("DEBUG")]
        internal void AssertCorrectColors(IDesignBody desBody, INominalBody nomBody, IHasVisualOverride overrides)
        {
        }

        //<exclude/>
        internal static ColorValue GetEdgeColor(INominalBody nomBody, IHasVisualOverride overrides)
        {
            // A missing nominal body gives ColorValue.Empty, which SetColors treats as a request
            // to compute the edge color itself.
            if (nomBody == null)
                return ColorValue.Empty;

            return GraphicsHelper.GetBodyEdgeColor(nomBody, overrides);
        }

        //<exclude/>
        internal void SetColors(Color color, ColorValue edgeargb)
        {
            if (color.IsEmpty)
                color = System.Drawing.Color.Black;

            // Opaque by default. Red-line parts and transparent bodies use the scene's default
            // alpha, while translucent bodies keep the alpha of their own color.
            int alpha = 0xff;
            if (item.isRedLine)
                alpha = GraphicsScene.DefaultTransparentBodyAlpha;
            else if (FillStyle == FillStyle.Translucent)
                alpha = color.A;
            else if (FillStyle == FillStyle.Transparent)
                alpha = GraphicsScene.DefaultTransparentBodyAlpha;
            bodyColor = ColorValue.FromColor(alpha, color);

            // Lightness and saturation are adjusted in HLS space, then converted back to a Color.
            ColorHls hls = (ColorHls)color;

            if (item.isDimmed || locked) //make the color more grey if the body isn't editable
            {
                ColorHls h1 = hls;
                // Grey colors are brightened instead of desaturated. For example, lightness 0.2
                // becomes 0.3 + 0.1 = 0.4, while a colored body's saturation of 0.6 drops to 0.1.
                // The alpha chosen above is kept.
                if (h1.Saturation < 1e-4)
                    h1.Light = 0.3f + h1.Light * 0.5f;
                else
                    h1.Saturation /= 6;
                bodyColor = ColorValue.FromColor(alpha, h1.Color);
            }

            // With no explicit edge color, the edge contrasts with the body. Light bodies
            // (lightness above 0.3) and any non-opaque body get a dark edge at 0.105, and dark
            // opaque bodies get a light edge at 0.6.
            if (edgeargb.IsEmpty)
            {
                // compute edge color
                if (hls.Light > 0.3f || alpha < 255)
                    hls.Light = 0.105f;
                else
                    hls.Light = 0.6f;
                // Grey bodies keep their near-zero saturation, so setting the hue changes nothing
                // visible. Colored bodies get a strong saturation of 0.875.
                if (hls.Saturation < 1e-4)
                    hls.Hue = 120;
                else
                    hls.Saturation = 0.875f;

                if (item.isDimmed || locked)
                {
                    // Dimmed or locked edges use the same grey-brightening rule as the body, but
                    // colored edges are divided by the scene's desaturate factor instead of 6.
                    if (hls.Saturation < 1e-4)
                        hls.Light = 0.3f + hls.Light * 0.5f;
                    else
                        hls.Saturation /= GraphicsScene.desaturate;
                }

                color = System.Drawing.Color.FromArgb(0xff, (System.Drawing.Color)hls);
                edgeColor = ColorValue.FromColor(color);

                if (hls.Light == 0.15f)
                {
                    wireColor = edgeColor;
                }
                else
                {
                    // The wire color keeps the edge's hue and saturation at a fixed lightness of
                    // 0.15 and is fully opaque.
                    hls.Light = 0.15f;
                    color = System.Drawing.Color.FromArgb(0xff, (System.Drawing.Color)hls);
                    wireColor = ColorValue.FromColor(color);
                }
            }
            else
            {
                // An explicit edge color is used unchanged for both edges and wires, and the flag
                // records that it was given.
                edgeColor = edgeargb;
                wireColor = edgeargb;
                explicitEdgeColor = true;
            }
        }

        //<exclude/>
        internal void SetMaterialTextureInfo(IColorMaterial cm)
        {
            // The base scale is divided by the material scale, so a larger material scale gives a
            // smaller texture-coordinate factor. For example, a base of 1 and a material scale of
            // 2 give 0.5.
            float tsu = GraphicsSceneContext.TextureBaseScale.X / cm.TextureScaleX;
            float tsv = GraphicsSceneContext.TextureBaseScale.Y / cm.TextureScaleY;
            textureScale = new Vector2(tsu, tsv);
            textureOffset = new Vector2(cm.TextureOffsetX, cm.TextureOffsetY);
            // The X address mode goes into the high nibble and Y into the low nibble; for example,
            // X = 3 and Y = 1 pack to 0x31.
            materialTextureMode = (byte)((cm.TextureAddressModeX << 4) | (byte)cm.TextureAddressModeY);
        }

        //<exclude/>
        internal void GetMaterialTextureMode(out TextureAddress u, out TextureAddress v)
        {
            // This reverses the packing in SetMaterialTextureInfo, so 0x31 gives u = 3 and v = 1.
            u = (TextureAddress)(materialTextureMode >> 4);
            v = (TextureAddress)(materialTextureMode & 0xf);
        }

        //<exclude/>
        public override string ToString()
        {
            // Any exception while describing the body falls back to the plain type name, so
            // ToString does not throw.
            try
            {
                string s = base.ToString();
                if (eval.eval == null)
                    s = s + ", null body";
                else
                    s = s + ", body = " + eval.eval;
                if (!IsVisible)
                    s = s + ", !visible";
                return s;
            }
            catch (Exception)
            {
                return base.ToString();
            }
        }

        //<exclude/>
        internal RenderBodyItem Clone()
        {
            // MemberwiseClone copies value fields but shares reference fields such as
            // markupColors, threadOverlay and the override tables between the clone and the
            // original.
            return (RenderBodyItem)this.MemberwiseClone();
        }

    }
}
