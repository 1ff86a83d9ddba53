/*
 * Resolves display colours and styles for model objects from layered sources: an override first,
 * then a surface material or stored colour, then a parent's colour. GetGraphicsStyle builds a
 * GraphicsStyle for an evaluation's master object, and the other methods return a face colour, a
 * body edge colour or a body's export colour. GetDominatingColor serves ObtainBodyColor when a
 * body has no colour of its own. All methods are static and keep no state.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class GraphicsHelper
    {
        /// <summary>
        /// The override colour wins; otherwise the parent body's surface material colour is used,
        /// and only if that lookup fails is the body's own GetColor called. The cast throws
        /// InvalidCastException if the face does not implement IHasParentColorOverride.
        /// </summary>
        public static Color GetFaceColor(INominalFace nomFace, IHasVisualOverride overrides)
        {
            var overrideColor = ((IHasParentColorOverride)nomFace).GetOverrideColor(overrides);
            if (overrideColor != null)
            {
                return overrideColor.Value;
            }

            if (!SurfaceColor.TryGetSurfaceColor(nomFace.Parent, out Color surfaceColor))
            {
                surfaceColor = nomFace.Parent.GetColor(overrides);
            }
            return surfaceColor;
        }

    /// <summary>
    /// Works in two passes. The first pass goes by master kind (edge, face or body) and sets fill
    /// and rendering style plus either a base colour or a surface material. The second pass runs
    /// only when neither was found; it takes the colour from an override or the nearest IHasColor
    /// and adds font or line properties. A master of any other kind goes straight to the second
    /// pass. The method always returns true.
    /// </summary>
    public static bool GetGraphicsStyle(IEvaluation eval, IHasVisualOverride overrides, out GraphicsStyle style)
        {
            style = new GraphicsStyle();
            IColorMaterialProvider material = null;

            var master = Occurrence.GetMaster(eval);
            if (master is INominalEdge edge)
            {
                INominalBody body = edge.Parent;
                var overrideColor = ((IHasParentColorOverride)edge).GetOverrideColor(overrides);
                if (overrideColor != null)
                {
                    style.BaseColor = overrideColor.Value;
                }
                else
                {
                    int rgb = body.EdgeColor;
                    // A zero body edge colour means none is stored, so the body's surface material
                    // is looked up instead.
                    if (rgb != 0)
                    {
                        style.BaseColor = Color.FromArgb(rgb);
                    }
                    else
                    {
                        SurfaceColor.TryGetSurfaceColor(body, out material);
                    }
                }
            }
            else if (master is INominalFace face)
            {
                INominalBody body = face.Parent;
                style.FillStyle = body.GetFillStyle(null);
                style.RenderingStyle = body.RenderingStyle;
                SurfaceColor.TryGetSurfaceColor(face, out material);
                if (material == null)
                {
                    // get body surface color
                    SurfaceColor.TryGetSurfaceColor(body, out material);
                }
            }
            else if (master is INominalBody body)
            {
                SurfaceColor.TryGetSurfaceColor(body, out material);
                style.FillStyle = body.GetFillStyle(null);
                style.RenderingStyle = body.RenderingStyle;
            }

            if (material != null)
            {
                style.ColorMaterial = material.ColorMaterial;
            }
            else if (style.BaseColor.IsEmpty)
            {
                // This is reached only without a material and without a base colour. IsEmpty is
                // true only for the default Color, so a colour set earlier, even black, skips this
                // block.
                IHasColor colorible = null;
                if (master is IHasParentColorOverride eval2)
                {
                    var overrideColor = eval2.GetOverrideColor(overrides);
                    if (overrideColor != null)
                    {
                        style.BaseColor = overrideColor.Value;
                    }
                    else
                    {
                        colorible = eval2.Parent;
                    }
                }
                else
                {
                    colorible = master.GetParentOrSelf<IHasColor>();
                }
                // Font and line properties are applied only when a colour source was found, not
                // when the override colour above was used.
                if (colorible != null)
                {
                    style.BaseColor = colorible.GetColor(overrides);
                    if (eval is IAnnotation annotation)
                    {
                        if (annotation.TryGetFontProperties(out var fontProperties))
                        {
                            style.FontProperties = fontProperties;
                        }
                    }
                    else if (eval is IHasLayer hasLayer)
                    {
                        style.LineStyle = AppearanceHelper.GetLineStyle(hasLayer, overrides);
                        style.LineWeight = AppearanceHelper.GetLineWeight(hasLayer, overrides, true);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Sources are checked in this order: colour preview, attribute table, then body EdgeColor.
        /// A preview entry for the body wins outright, so a preview value of zero returns Empty
        /// even when the other sources hold a colour; a stored EdgeColor of zero also means no
        /// colour.
        /// </summary>
        public static ColorValue GetBodyEdgeColor(INominalBody body, IHasVisualOverride visualOverride)
        {
            if (AppearanceHelper.TryColorPreview && AppearanceHelper.BodyToEdgeColorPreview.TryGetValue(body, out var colorPreview))
            {
                if (colorPreview.Value != 0)
                {
                    return colorPreview.Color;
                }
                return ColorValue.Empty;
            }

            if (visualOverride != null)
            {
                IAttributeTable table = visualOverride.AttributeTable;
                if (table != null)
                {
                    EdgeColorAttribute edgeColorAttribute = table.GetAttribute<EdgeColorAttribute>(body);
                    if (edgeColorAttribute != null)
                    {
                        return ColorValue.FromColor(edgeColorAttribute.Color);
                    }
                }
            }

            int bodyEdgeColor = body.EdgeColor;

            if (bodyEdgeColor != 0)
            {
                return ColorValue.FromArgb(bodyEdgeColor);
            }

            return ColorValue.Empty;
        }

        /// <summary>
        /// Counts faces per RGB value and returns the most frequent value. Because the comparison
        /// is strict, a tie keeps whichever value the dictionary enumerates first. Faces A, A, B
        /// give A with count 2, and a body with no faces returns -1.
        /// </summary>
        public static int GetDominatingColor(ISolidBody body)
        {
            var histogram = new Dictionary<int, int>();

            foreach (var face in ((IBodyWithFacesInternal)body).Faces)
            {
                int rgb = face.RGB;
                int value;
                if (histogram.TryGetValue(rgb, out value))
                {
                    histogram[rgb] = value + 1;
                }
                else
                {
                    histogram[rgb] = 1;
                }
            }

            int max = 0;
            int dominatingColor = -1;

            foreach (var pair in histogram)
            {
                if (pair.Value > max)
                {
                    max = pair.Value;
                    dominatingColor = pair.Key;
                }
            }

            return dominatingColor;
        }

        /// <summary>
        /// The component colour takes precedence over the body's RGB, and masking it to 24 bits
        /// means it never reaches the face fallback: ARGB 0x80FF0000 gives 0xFF0000. A body RGB of
        /// -1 means no colour and falls back to the face histogram. The second output is a copy of
        /// the first unless the OblaLio scheme is on and a colour exists; then it goes through
        /// ColorHsv.TransformColor. Returns false while the result is still negative.
        /// </summary>
        public static bool ObtainBodyColor(ISolidBody solidBody, bool useOblaLioColorScheme, Color componentColor, out int originalBodyColor, out int oblaLioBodyColor)
        {
            if (!componentColor.IsEmpty)
            {
                //only use the rgb values of the component color, ignore the alpha channel
                originalBodyColor = componentColor.ToArgb() & 0xffffff;
            }
            else
            {
                originalBodyColor = ((IBodyInternal)solidBody).RGB;
            }
            if (originalBodyColor == -1)
            {
                originalBodyColor = GetDominatingColor(solidBody);
            }

            //export oblalio colors
            oblaLioBodyColor = originalBodyColor;
            if (useOblaLioColorScheme && oblaLioBodyColor != -1)
            {
                oblaLioBodyColor = ColorHsv.TransformColor(Color.FromArgb(oblaLioBodyColor)).ToArgb();
            }
            return originalBodyColor > -1;
        }
    }
}
