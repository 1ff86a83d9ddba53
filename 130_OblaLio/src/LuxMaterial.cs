/*
 * Turns a parsed material into display data: a colour, a texture file, UV scale and wrap modes.
 * Each LuxMaterialHelper subclass supplies, through its Actions property, a static table from
 * parameter names to the Read method that handles them, so subclasses differ in which names they
 * accept and, for the three glass types and thin film, in how the colour is set. LuxMaterial is
 * the serializable result. It keeps the material's source text in bip and rebuilds the rest lazily
 * by parsing that text again with MaterialParser and LuxMaterialHelper.ReadLuxMaterial. A static
 * table counts how many materials use each texture file, and each change to it is recorded for
 * undo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using OblaLio.Properties;

namespace OblaLio
{
    class LuxMaterialBump : LuxMaterialHelper
    {
        /// <summary>
        /// One table per type, filled once by the static constructor and shared by every instance;
        /// each entry takes the helper and the parameter and calls one Read method on the helper.
        /// </summary>
        static Dictionary<string, Task> actions;

        public LuxMaterialBump(ParsedMaterial material) : base(material)
        {
        }

        /// <summary>
        /// Several parameter names lead to ReadDiffuse, so whichever colour-like parameter the
        /// material carries ends up in diffuse. Dictionary.Add throws on a repeated key, so each
        /// name may appear only once per table.
        /// </summary>
        static LuxMaterialBump()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("diffuse", (mat, param) => { mat.ReadDiffuse(param); });
            actions.Add("color", (mat, param) => { mat.ReadDiffuse(param); });
            actions.Add("base", (mat, param) => { mat.ReadDiffuse(param); });
            actions.Add("transmission", (mat, param) => { mat.ReadDiffuse(param); });
            actions.Add("wire_color", (mat, param) => { mat.ReadDiffuse(param); });
            actions.Add("specular", (mat, param) => { mat.ReadSpecular(param); });
            actions.Add("scale_u", (mat, param) => { mat.ReadScaleU(param); });
            actions.Add("scale_v", (mat, param) => { mat.ReadScaleV(param); });
            actions.Add("texture_wrapmode_u", (mat, param) => { mat.ReadWrapU(param); });
            actions.Add("texture_wrapmode_v", (mat, param) => { mat.ReadWrapV(param); });
            actions.Add("wrap", (mat, param) => { mat.ReadWrap(param); });
            // Here the texture parameter goes to ReadTexture; the plastic and emissive tables send
            // the same name to ReadRgbTexture instead.
            actions.Add("texture", (mat, param) => { mat.ReadTexture(param); });
        }

        /// <summary>
        /// Returns the per-type static table, so the base class works with a different set of
        /// accepted names for each subclass without storing one per instance.
        /// </summary>
        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    class LuxMaterialAnisotropic : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialAnisotropic(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialAnisotropic()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("diffuse", (mat, param) => { mat.ReadDiffuse(param); });
            actions.Add("specular", (mat, param) => { mat.ReadSpecular(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    class LuxMaterialDiffuse : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialDiffuse(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialDiffuse()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("diffuse", (mat, param) => { mat.ReadDiffuse(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    class LuxMaterialConstant : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialConstant(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialConstant()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("color", (mat, param) => { mat.ReadDiffuse(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    class LuxMaterialWindowGlass : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialWindowGlass(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialWindowGlass()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("transmission", (mat, param) => { mat.ReadDiffuse(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }

        /// <summary>
        /// Keeps the RGB channels from ReadRGB but fixes alpha at 100 of 255. For example, an RGB
        /// of 200,50,50 becomes ARGB 100,200,50,50, so the glass shows as partly see-through.
        /// </summary>
        internal override void ReadDiffuse(MaterialParameter param)
        {
            diffuse = Color.FromArgb(100, ReadRGB(param));
        }
    }

    class LuxMaterialLeather : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialLeather(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialLeather()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("color1", (mat, param) => { mat.ReadDiffuse(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    class LuxMaterialMetal : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialMetal(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialMetal()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("color", (mat, param) => { mat.ReadDiffuse(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    class LuxMaterialMetallicPaint : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialMetallicPaint(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialMetallicPaint()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("base", (mat, param) => { mat.ReadDiffuse(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    class LuxMaterialPlastic : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialPlastic(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialPlastic()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("diffuse", (mat, param) => { mat.ReadDiffuse(param); });
            actions.Add("specular", (mat, param) => { mat.ReadSpecular(param); });
            actions.Add("texture", (mat, param) => { mat.ReadRgbTexture(param); });
            actions.Add("scale_u", (mat, param) => { mat.ReadScaleU(param); });
            actions.Add("scale_v", (mat, param) => { mat.ReadScaleV(param); });
            actions.Add("wrap", (mat, param) => { mat.ReadWrap(param); });

            actions.Add("texture_wrapmode_u", (mat, param) => { mat.ReadWrapU(param); });
            actions.Add("texture_wrapmode_v", (mat, param) => { mat.ReadWrapV(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    class LuxMaterialGlass : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialGlass(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialGlass()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("transmission", (mat, param) => { mat.ReadDiffuse(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }

        /// <summary>
        /// Same fixed alpha of 100 as the window glass type, applied to the transmission colour.
        /// </summary>
        internal override void ReadDiffuse(MaterialParameter param)
        {
            diffuse = Color.FromArgb(100, ReadRGB(param));
        }
    }

    class LuxMaterialGlassSimple : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialGlassSimple(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialGlassSimple()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("transmission", (mat, param) => { mat.ReadDiffuse(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }

        /// <summary>
        /// Same fixed alpha of 100 as the other glass types.
        /// </summary>
        internal override void ReadDiffuse(MaterialParameter param)
        {
            diffuse = Color.FromArgb(100, ReadRGB(param));
        }
    }

    class LuxMaterialThinFilm : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        /// <summary>
        /// The body runs after the base constructor, so this fixed translucent light grey (alpha
        /// 80) replaces any colour set during base construction.
        /// </summary>
        public LuxMaterialThinFilm(ParsedMaterial material) : base(material)
        {
            diffuse = Color.FromArgb(80, Color.LightGray);
        }

        static LuxMaterialThinFilm()
        {
            // Left empty on purpose, so no parameter changes the colour set in the constructor.
            actions = new Dictionary<string, Task>();
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    class LuxMaterialVelvet : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialVelvet(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialVelvet()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("diffuse", (mat, param) => { mat.ReadDiffuse(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    class LuxMaterialXray : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialXray(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialXray()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("color", (mat, param) => { mat.ReadDiffuse(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    class LuxMaterialWireFrame : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialWireFrame(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialWireFrame()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("wire_color", (mat, param) => { mat.ReadDiffuse(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    class LuxMaterialGem : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialGem(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialGem()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("color", (mat, param) => { mat.ReadDiffuse(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    class LuxMaterialAdvanced : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialAdvanced(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialAdvanced()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("diffuse", (mat, param) => { mat.ReadDiffuse(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    class LuxMaterialEmissive : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialEmissive(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialEmissive()
        {
            actions = new Dictionary<string, Task>();
            // Besides the colour, this table accepts texture, scale and wrap parameters, so
            // emissive materials can carry a textured look.
            actions.Add("color", (mat, param) => { mat.ReadDiffuse(param); });

            actions.Add("texture", (mat, param) => { mat.ReadRgbTexture(param); });
            actions.Add("scale_u", (mat, param) => { mat.ReadScaleU(param); });
            actions.Add("scale_v", (mat, param) => { mat.ReadScaleV(param); });
            actions.Add("texture_wrapmode_u", (mat, param) => { mat.ReadWrapU(param); });
            actions.Add("texture_wrapmode_v", (mat, param) => { mat.ReadWrapV(param); });
            actions.Add("wrap", (mat, param) => { mat.ReadWrap(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    class LuxMaterialLiquid : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialLiquid(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialLiquid()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("color", (mat, param) => { mat.ReadDiffuse(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    class LuxMaterialPaint : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialPaint(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialPaint()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("color", (mat, param) => { mat.ReadDiffuse(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    class LuxMaterialTranslucent : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialTranslucent(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialTranslucent()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("diffuse", (mat, param) => { mat.ReadDiffuse(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    public class LuxMaterialComposite : LuxMaterialHelper
    {
        static Dictionary<string, Task> actions;

        public LuxMaterialComposite(ParsedMaterial material) : base(material)
        {
        }

        static LuxMaterialComposite()
        {
            actions = new Dictionary<string, Task>();
            actions.Add("diffuse", (mat, param) => { mat.ReadDiffuse(param); });
        }

        protected override Dictionary<string, Task> Actions
        {
            get { return actions; }
        }
    }

    [Serializable]
    public class LuxMaterial : IColorMaterial, IColor, IKeyShotMaterial, IBip, IDeserializationCallback
    {
        // For efficiency, we'll cache the texture data when it's loaded for the first time.
        // We don't serialize initialized, so that caches are re-loaded in new processes.
        [NonSerialized] protected bool initialized;
        /// <summary>
        /// Texture paths come only from the helper during Initialize or from the public
        /// constructor, so after deserialization they stay unset until Initialize runs.
        /// </summary>
        [NonSerialized] protected string texture;
        [NonSerialized] protected string bumpTexture;
        [NonSerialized] protected ParsedMaterial parsedMaterial;

        /// <summary>
        /// These three fields are serialized. bip is the material's source text, from which
        /// everything marked NonSerialized can be rebuilt.
        /// </summary>
        protected string category;
        protected string name;
        protected string bip;
        /// <summary>
        /// Set only by the public constructor; an instance made through the protected constructor
        /// keeps 0.
        /// </summary>
        public readonly float Version;

        public string Bip { get { return bip; } }

        /// <summary>
        /// Parses bip on first access and keeps the result. It does not set initialized, so
        /// Initialize still parses again later. If Parse returns null, every access parses again.
        /// </summary>
        public ParsedMaterial ParsedMaterial
        {
            get
            {
                if (parsedMaterial == null)
                {
                    MaterialParser parser = new MaterialParser(category);
                    parsedMaterial = parser.Parse(bip);
                }
                return parsedMaterial;
            }
        }

        public string Category { get { return category; } }

        public string Name
        {
            get
            {
                // name may hold several segments separated by newlines; only the last one is
                // returned. For example, "Paints\nRed" gives "Red", and a name without newlines is
                // returned whole.
                string[] names = name.Split(new char[] { '\n' });
                return names[names.Length - 1];
            }
        }

        public string FullName
        {
            get
            {
                // Used as the identity for IColor.Equals. For example, category "Metal" with name
                // "Brushed\nSteel" gives "Metal/Brushed/Steel".
                return Category + "/" + name.Replace('\n', '/');
            }
        }

        public string RawName
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Serialized, unlike the other display fields, so a stored colour survives a round trip.
        /// Color.Empty marks a colour as unset; Initialize fills diffuse only while it is still
        /// Empty.
        /// </summary>
        protected Color diffuse = Color.Empty;
        /// <summary>
        /// Defaults of 1 apply to objects built by a constructor; Initialize overwrites them only
        /// when parsing yields a helper.
        /// </summary>
        [NonSerialized] protected float scaleU = 1;
        [NonSerialized] protected float scaleV = 1;
        [NonSerialized] protected short wrapU = 1;
        [NonSerialized] protected short wrapV = 1;

        /// <summary>
        /// Indexed by wrapU or wrapV, so those values must be 0 to 4 or the lookup throws
        /// IndexOutOfRangeException. For example, a wrapU of 3 yields 2, and 0 and 2 both yield 3.
        /// </summary>
        private static readonly short[] WrapmodeVoAddressMode = new short[]
            {
                3, //0
                1, //1
                3, //2
                2, //3
                5, //4
            };

        /// <summary>
        /// Runs once per process for each object: it parses bip, asks LuxMaterialHelper for the
        /// matching subclass, and copies that helper's scale, wrap and texture values.
        /// </summary>
        private void Initialize()
        {
            if (initialized) return;

            MaterialParser parser = new MaterialParser(category);
            parsedMaterial = parser.Parse(bip);

            // If parsing fails or no helper matches, every field keeps its current value, but the
            // object still counts as initialized below.
            if (parsedMaterial != null)
            {
                LuxMaterialHelper io = LuxMaterialHelper.ReadLuxMaterial(parsedMaterial);
                if (io != null)
                {
                    // A non-empty colour, whether passed to the constructor or restored by
                    // deserialization, takes priority over the parsed one.
                    if (diffuse.IsEmpty)
                    {
                        diffuse = io.diffuse;
                    }
                    scaleU = io.scaleU;
                    scaleV = io.scaleV;
                    wrapU = io.wrapU;
                    wrapV = io.wrapV;
                    texture = io.texture;
                    bumpTexture = io.bumpTexture;
                }
            }

            // Set even when nothing was read, so a failed parse is not retried by later property
            // reads.
            initialized = true;
        }

        /// <summary>
        /// Each accessor that needs parsed data calls Initialize first; this one also drives the
        /// texture usage counts below.
        /// </summary>
        public string TextureFile
        {
            get
            {
                Initialize();
                return texture;
            }
        }

        /// <summary>
        /// Alpha, offsets and angle are constants; only scale and address modes come from the
        /// parsed material.
        /// </summary>
        public float TextureAlpha { get { return 1; } }
        public float TextureOffsetX { get { return 0; } }
        public float TextureOffsetY { get { return 0; } }
        public float TextureScaleX { get { Initialize(); return scaleU; } }
        public float TextureScaleY { get { Initialize(); return scaleV; } }
        public float TextureAngle { get { return 0; } }

        public short TextureAddressModeX
        {
            get
            {
                Initialize();
                // Converts the stored wrap mode to the returned address mode through the table
                // above.
                return WrapmodeVoAddressMode[wrapU];
            }
        }

        public short TextureAddressModeY
        {
            get
            {
                Initialize();
                return WrapmodeVoAddressMode[wrapV];
            }
        }

        /// <summary>
        /// index is not used; the stored source text is returned as it is, with the indent before
        /// it and a newline after it.
        /// </summary>
        public string ToBip(string indent, int index)
        {
            return indent + bip + "\n";
        }

        public Color Color
        {
            get
            {
                Initialize();
                return diffuse;
            }
        }

        /// <summary>
        /// Leaves every field at its default, including Version at 0 and initialized at false, so
        /// the first property read parses bip.
        /// </summary>
        protected LuxMaterial()
        {
        }

        public LuxMaterial(ParsedMaterial material, string category, string name, float version,
            Color diffuse, float scaleU, float scaleV, short wrapU, short wrapV, string texture, string bumpTexture,
            string bip)
        {
            // Marking the object initialized means Initialize never replaces the values passed in
            // here, even though bip is stored as well.
            this.initialized = true;
            this.parsedMaterial = material;
            this.Version = version;
            this.category = category;
            this.name = name;
            this.diffuse = diffuse;
            this.scaleU = scaleU;
            this.scaleV = scaleV;
            this.wrapU = wrapU;
            this.wrapV = wrapV;
            this.texture = texture;
            this.bumpTexture = bumpTexture;
            this.bip = bip;
        }

        /// <summary>
        /// Static, so counts are shared by all materials in the process and keyed by texture path;
        /// materials with the same texture share one count.
        /// </summary>
        static Dictionary<string, int> usageCount = new Dictionary<string, int>();

        /// <summary>
        /// Calls Initialize before handing out this object, so parsed values are in place for any
        /// caller.
        /// </summary>
        public IColorMaterial ColorMaterial
        {
            get
            {
                Initialize();
                return this;
            }
        }

        bool IColor.Equals(IColor other)
        {
            // A non-LuxMaterial, or null, is never equal; two materials are equal when their
            // category and full name path match, whatever their colours or textures.
            LuxMaterial otherMaterial = other as LuxMaterial;

            return otherMaterial != null && otherMaterial.FullName == FullName;
        }

        /// <summary>
        /// Does nothing when the material has no texture. Reading TextureFile can trigger
        /// Initialize, so this may parse bip.
        /// </summary>
        public void UpdateUsageCount(bool increment)
        {
            if (TextureFile != null)
            {
                if (increment)
                {
                    // A texture's first use creates its entry at 0 so the increment below gives 1.
                    if (!usageCount.ContainsKey(TextureFile))
                        usageCount.Add(TextureFile, 0);
                    usageCount[TextureFile]++;
                    // The undo action records the opposite step, -1 here and +1 on the decrement
                    // path.
                    UndoManagerBase.Instance.AddUndoAction(new UpdateUsageCount(this, -1));
                }
                else
                {
                    // A count never drops below zero, and no undo action is recorded when there
                    // was nothing to remove.
                    if (usageCount.ContainsKey(TextureFile) && usageCount[TextureFile] > 0)
                    {
                        usageCount[TextureFile]--;
                        UndoManagerBase.Instance.AddUndoAction(new UpdateUsageCount(this, 1));
                    }
                }
            }
        }

        /// <summary>
        /// Reports 0 both for materials without a texture and for textures that were never counted.
        /// </summary>
        public int UsageCount
        {
            get
            {
                if (TextureFile != null && usageCount.ContainsKey(TextureFile)) return usageCount[TextureFile];
                return 0;
            }
        }

        public override string ToString()
        {
            return ToBip("", 0);
        }

        #region Serialization

        /// <summary>
        /// Each deserialized material adds itself to the usage count, which also parses it through
        /// TextureFile and pushes an undo action.
        /// </summary>
        public void OnDeserialization(Object sender)
        {
            this.UpdateUsageCount(true);
        }

        #endregion Serialization

        /// <summary>
        /// Returns null when no helper matches the parsed material; otherwise the helper builds the
        /// LuxMaterial itself.
        /// </summary>
        public static LuxMaterial ReadLuxMaterial(ParsedMaterial material)
        {
            LuxMaterialHelper io = LuxMaterialHelper.ReadLuxMaterial(material);
            return io == null
                ? null
                : io.CreateLuxMaterial();
        }

        /// <summary>
        /// Picks one of two 32-pixel icon resources by Version: the first below 3, the second from
        /// 3 on, which includes instances built by the protected constructor, whose Version is 0.
        /// </summary>
        public Image DefaultImage { get { return Version < 3 ? Resources.KeyShot32 : Resources.KeyShot3_32; } }
    }
}
