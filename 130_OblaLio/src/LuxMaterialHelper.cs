/*
 * Turns a parsed material definition into a LuxMaterial. ReadLuxMaterial picks a helper class from
 * the name of the first surface entry, then GetParameters walks every parameter through callbacks:
 * each parameter name is looked up in the Actions table, and the matching task stores the value in
 * the helper's fields, while the shader begin and end callbacks keep a stack of shader scopes.
 * CreateLuxMaterial then packs the collected fields together with the parsed material's own data.
 * The Read helpers convert parameter objects to plain values and fall back to zero, black or empty
 * when the parameter has another type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace OblaLio
{
    public class LuxMaterialHelper
    {
        public delegate void Task(LuxMaterialHelper mat, MaterialParameter value);

        /// <summary>
        /// Shader type of the innermost open shader, or null outside any shader; the stack holds
        /// the outer scopes.
        /// </summary>
        private string scope;
        private Stack<string> scopeStack = new Stack<string>();

        /// <summary>
        /// These start with defaults, so a parameter missing from the definition leaves its field
        /// unchanged.
        /// </summary>
        internal Color diffuse = Color.LightGray;
        internal Color specular = Color.White;
        internal float scaleU = 1f;
        internal float scaleV = 1f;
        internal short wrapU = 1;
        internal short wrapV = 1;
        internal string texture = null;
        internal string bumpTexture = null;

        internal ParsedMaterial material;

        public LuxMaterialHelper(ParsedMaterial material)
        {
            this.material = material;
        }

        public LuxMaterial CreateLuxMaterial()
        {
            return new LuxMaterial(
                material,
                material.Category,
                material.UniqueName,
                material.MaterialVersion,
                 diffuse,
                 scaleU,
                 scaleV,
                 wrapU,
                 wrapV,
                 texture,
                 bumpTexture,
                 material.BipData);
        }

        /// <summary>
        /// Virtual so that a derived helper can map parameter names to its own tasks; the base
        /// table starts empty.
        /// </summary>
        protected virtual Dictionary<string, Task> Actions
        {
            get { return actions; }
        }

        internal virtual void ReadDiffuse(MaterialParameter param)
        {
            diffuse = ReadRGB(param);
        }

        internal void ReadSpecular(MaterialParameter param)
        {
            specular = ReadRGB(param);
        }

        internal void ReadScaleU(MaterialParameter param)
        {
            scaleU = ReadFloat(param);
        }

        internal void ReadScaleV(MaterialParameter param)
        {
            scaleV = ReadFloat(param);
        }

        /// <summary>
        /// A tile count is stored as its reciprocal scale, for example tile 4 gives scaleU 0.25;
        /// zero or negative values are kept as read.
        /// </summary>
        internal void ReadTileU(MaterialParameter param)
        {
            scaleU = ReadFloat(param);
            if (scaleU > 0f)
            {
                scaleU = 1f / scaleU;
            }
        }

        internal void ReadTileV(MaterialParameter param)
        {
            scaleV = ReadFloat(param);
            if (scaleV > 0f)
            {
                scaleV = 1f / scaleV;
            }
        }

        internal void ReadWrapU(MaterialParameter param)
        {
            wrapU = ReadShort(param);
        }

        internal void ReadWrapV(MaterialParameter param)
        {
            wrapV = ReadShort(param);
        }

        /// <summary>
        /// One boolean sets both axes, true to 1 and false to 0.
        /// </summary>
        internal void ReadWrap(MaterialParameter param)
        {
            wrapU = wrapV = ReadBool(param) ? (short)1 : (short)0;
        }

        internal void ReadShiftU(MaterialParameter param)
        {
            // Note: Unsupported.
        }

        internal void ReadShiftV(MaterialParameter param)
        {
            // Note: Unsupported.
        }

        internal void ReadTexture(MaterialParameter param)
        {
            // Texture parameters inside a bump map or normal map shader fill the bump texture;
            // anywhere else they fill the main texture.
            if (scope == "texture_bumpmap_normal" ||
                scope == "texture_normalmap_normal")
            {
                bumpTexture = ReadFileParam(param);
            }
            else
            {
                texture = ReadFileParam(param);
            }
        }

        internal void ReadBumpTexture(MaterialParameter param)
        {
            bumpTexture = ReadFileParam(param);
        }

        internal void ReadRgbTexture(MaterialParameter param)
        {
            texture = ReadFileParam(param);
        }

        /// <summary>
        /// Keeps only the file name, so "C:\maps\wood.png" becomes "wood.png"; a non-string
        /// parameter gives an empty string.
        /// </summary>
        internal string ReadFileParam(MaterialParameter param)
        {
            return Path.GetFileName(ReadStringParam(param));
        }

        internal string ReadStringParam(MaterialParameter param)
        {
            MaterialParameterString s = param as MaterialParameterString;
            if (s != null)
            {
                return s.Value;
            }
            return string.Empty;
        }

        public static bool ReadBool(MaterialParameter param)
        {
            MaterialParameterBoolean mpb = param as MaterialParameterBoolean;
            return mpb != null && mpb.Value;
        }

        public static short ReadShort(MaterialParameter param)
        {
            MaterialParameterInteger mpb = param as MaterialParameterInteger;
            if (mpb != null)
                return (short)mpb.Value;
            return 0;

        }

        /// <summary>
        /// Channels in the 0 to 1 range are rounded to 0..255, for example 0.5 becomes 128. Without
        /// an alpha component the color is opaque, and a non-color parameter gives opaque black.
        /// </summary>
        public static Color ReadRGB(MaterialParameter param)
        {
            MaterialParameterColor mpc = param as MaterialParameterColor;
            if (mpc == null)
                return Color.FromArgb(0, 0, 0);

            int alpha = 0;
            if (mpc.Value.HasAlpha)
                alpha = (int)(mpc.Value.Alpha * 255f + 0.5);

            int red = (int)(mpc.Value.Red * 255f + 0.5);
            int green = (int)(mpc.Value.Green * 255f + 0.5);
            int blue = (int)(mpc.Value.Blue * 255f + 0.5);
            if (mpc.Value.HasAlpha)
                return Color.FromArgb(alpha, red, green, blue);
            else
                return Color.FromArgb(red, green, blue);
        }

        public static float ReadFloat(MaterialParameter param)
        {
            MaterialParameterFloat mpf = param as MaterialParameterFloat;
            if (mpf != null)
                return mpf.Value;
            return 0f;
        }

        /// <summary>
        /// Returns null when the definition is empty or its first entry is not a surface. Otherwise
        /// the helper is created and its parameters are read before it is returned.
        /// </summary>
        internal static LuxMaterialHelper ReadLuxMaterial(ParsedMaterial material)
        {
            MaterialParameter mp = material.Definition.FirstOrDefault();
            if (mp == null)
                return null;

            MaterialParameterSurface mps = mp as MaterialParameterSurface;
            if (mps == null || mps.Type != ParameterType.Surface)
                return null;

            LuxMaterialHelper mat = null;
            switch (mps.Value.Name)
            {
                case "lux_general":
                case "bunkspeed_general":
                    mat = new LuxMaterialGeneral(material);
                    break;
                case "lux_bumpmap":
                    mat = new LuxMaterialBump(material);
                    break;
                case "lux_anisotropic":
                    mat = new LuxMaterialAnisotropic(material);
                    break;
                case "lux_diffuse":
                    mat = new LuxMaterialDiffuse(material);
                    break;
                case "lux_constant":
                    mat = new LuxMaterialConstant(material);
                    break;
                case "lux_window_glass":
                    mat = new LuxMaterialWindowGlass(material);
                    break;
                case "lux_leather":
                    mat = new LuxMaterialLeather(material);
                    break;
                case "lux_metal":
                    mat = new LuxMaterialMetal(material);
                    break;
                case "metallic_paint":
                    mat = new LuxMaterialMetallicPaint(material);
                    break;
                case "lux_plastic":
                    mat = new LuxMaterialPlastic(material);
                    break;
                case "lux_glass":
                    mat = new LuxMaterialGlass(material);
                    break;
                case "lux_thinfilm":
                    mat = new LuxMaterialThinFilm(material);
                    break;
                case "lux_velvet":
                    mat = new LuxMaterialVelvet(material);
                    break;
                case "lux_xray":
                    mat = new LuxMaterialXray(material);
                    break;
                case "show_wireframe":
                    mat = new LuxMaterialWireFrame(material);
                    break;
                case "lux_gem":
                    mat = new LuxMaterialGem(material);
                    break;
                case "lux_advanced":
                    mat = new LuxMaterialAdvanced(material);
                    break;
                case "lux_glass_simple":
                    mat = new LuxMaterialGlassSimple(material);
                    break;
                case "lux_emissive":
                    mat = new LuxMaterialEmissive(material);
                    break;
                case "lux_liquid":
                    mat = new LuxMaterialLiquid(material);
                    break;
                case "lux_paint":
                    mat = new LuxMaterialPaint(material);
                    break;
                case "lux_translucent":
                    mat = new LuxMaterialTranslucent(material);
                    break;
                case "lux_composite":
                    mat = new LuxMaterialComposite(material);
                    break;
                // Unknown surface types use the base helper and take the diffuse color from the
                // preview bitmap when there is one.
                default:
                    mat = new LuxMaterialHelper(material);
                    if (material.Bitmap != null)
                    {
                        // Averages a 4x4 block whose corner sits 17 pixels left of and above the
                        // bitmap center; on a 64x64 bitmap xBase is 17 and x runs from 15 to 18,
                        // hence the division by 16.
                        int xBase = material.Bitmap.Width / 2 - 15;
                        int yBase = material.Bitmap.Height / 2 - 15;
                        int r = 0, g = 0, b = 0;
                        for (int x = -2; x < 2; x++)
                        {
                            for (int y = -2; y < 2; y++)
                            {
                                Color c = material.Bitmap.GetPixel(xBase + x, yBase + y);
                                r += c.R;
                                g += c.G;
                                b += c.B;
                            }
                        }

                        mat.diffuse = Color.FromArgb(r / 16, g / 16, b / 16);
                    }
                    break;
            }

            mat.GetParameters();

            return mat;
        }

        private void GetParameters()
        {
            material.EnumerateParameters(
                    new ParameterCallbackDelegate(ParameterCallback),
                    new BeginSubparametersCallbackDelegate(BeginShaderCallback),
                    new EndSubparametersCallbackDelegate(EndShaderCallback));
        }

        /// <summary>
        /// Parameters whose name has no task are skipped.
        /// </summary>
        private void ParameterCallback(MaterialParameter parameter, bool inShader)
        {
            Task t;
            if (Actions.TryGetValue(parameter.Name, out t))
            {
                t(this, parameter);
            }
        }

        /// <summary>
        /// Only shaders change the scope; surfaces pass through. Each push here is matched by the
        /// pop in EndShaderCallback, so leaving a nested shader restores the outer scope.
        /// </summary>
        private void BeginShaderCallback(IMaterialParameterHasParameters surfaceOrShader, bool inArray, bool lastShader)
        {
            if (surfaceOrShader is MaterialParameterShader)
            {
                MaterialParameterShader mps = surfaceOrShader as MaterialParameterShader;
                scopeStack.Push(scope);
                scope = mps.Value.ShaderType;
            }
        }

        private void EndShaderCallback(IMaterialParameterHasParameters surfaceOrShader, bool inArray, bool lastShader)
        {
            if (surfaceOrShader is MaterialParameterShader)
            {
                scope = scopeStack.Pop();
            }
        }

        /// <summary>
        /// Shared by all instances and not filled in by this class.
        /// </summary>
        private static Dictionary<string, Task> actions = new Dictionary<string, Task>();
    }
}
