/*
 * Wraps a named, categorized render surface as a material that can be compared, written out as a
 * nested text block, and counted per texture file. The constructor stores its own clone of the
 * surface, and the colour and texture properties read from that copy. ToBip wraps the surface's
 * own ToBip output inside a named material block. A static dictionary, shared by every instance,
 * counts uses per texture file; each change to a count records an undo action with the opposite
 * step, and deserialization adds one use back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;

namespace OblaLio
{
    [Serializable]
    public class HyperShotMaterial : IColorMaterial, IKeyShotMaterial, IDeserializationCallback
    {
        #region Public
        public string Category
        {
            get { return category; }
        }
        public string Name
        {
            get { return name; }
        }
        public string FullName
        {
            get
            {
                return this.category + "/" + this.name;
            }
        }
        #region IKeyShotMaterial Members
        public string RawName
        {
            get { return name; }
        }
        public IHyperShotSurface Surface
        {
            get { return surface; }
        }

        public string TextureFile
        {
            get { return surface.TextureFile; }
        }

        /// <summary>
        /// Fixed at 1 for every material; only the texture file, scale and address-mode properties
        /// come from the surface.
        /// </summary>
        public float TextureAlpha
        {
            get { return 1f; }
        }

        public float TextureOffsetX
        {
            get { return 0f; }
        }

        public float TextureOffsetY
        {
            get { return 0f; }
        }

        public float TextureScaleX
        {
            get { return surface.TextureScaleX; }
        }

        public float TextureScaleY
        {
            get { return surface.TextureScaleY; }
        }

        public float TextureAngle
        {
            get { return 0f; }
        }

        public short TextureAddressModeX
        {
            get { return surface.TextureAddressModeX; }
        }

        public short TextureAddressModeY
        {
            get { return surface.TextureAddressModeY; }
        }

        public string ToBip(string indent, int index)
        {
            // The indent becomes part of the format string, so it must not contain braces; the
            // doubled braces turn into literal ones.
            string result = indent + "material \"{0}\" {{\n{1}";
            result += indent + "}}\n";
            // The surface text goes in as an argument, not as format text, so its own braces are
            // copied as they are. With indent "" and name Red, the result is material "Red" {, a
            // newline, the surface block, then }.
            return string.Format(CultureInfo.InvariantCulture, result, this.Name, this.Surface.ToBip(indent + "  "));
        }

        #endregion

        #region IColorMaterial Members

        public System.Drawing.Color Color
        {
            get { return Surface.Color; }
        }

        #endregion
        #endregion

        #region Internals
        protected string category;
        protected string name;
        protected IHyperShotSurface surface;

        /// <summary>
        /// Leaves category, name and surface null, so any member that reads surface throws until a
        /// derived class sets it.
        /// </summary>
        protected HyperShotMaterial()
        {
        }

        public HyperShotMaterial(string category, string name, IHyperShotSurface surface)
        {
            this.category = category;
            this.name = name;
            // Keeps a new object from the surface's Clone, so later edits to the caller's surface
            // are not seen here; a null surface throws at this call.
            this.surface = surface.Clone();
        }

        public IColorMaterial ColorMaterial
        {
            get
            {
                return this;
            }
        }
        #endregion

        #region IColor Members

        bool IColor.Equals(IColor other)
        {
            HyperShotMaterial that = other as HyperShotMaterial;
            // Equal only to another HyperShotMaterial with the same "category/name" string whose
            // surface is accepted by this surface's Equals.
            return that != null && (that.FullName == this.FullName && this.surface.Equals(that.surface));
        }

        #endregion

        #region UsageCount

        /// <summary>
        /// Keyed by the TextureFile string and shared by all instances, so two materials with the
        /// same file share one count.
        /// </summary>
        private static Dictionary<string, int> usageCount = new Dictionary<string, int>();

        public void UpdateUsageCount(bool increment)
        {
            // Materials with no texture file are never counted; each surface class in
            // IHyperShotSurface.cs returns null here.
            if (this.TextureFile != null)
            {
                if (increment)
                {
                    // The first use of a file creates its entry at 0, so the increment below
                    // yields 1.
                    if (!usageCount.ContainsKey(this.TextureFile))
                        usageCount.Add(this.TextureFile, 0);

                    usageCount[this.TextureFile]++;
                    UndoManagerBase.Instance.AddUndoAction(new UpdateUsageCount(this, -1), UndoActionType.Normal);
                }
                else
                {
                    // Only a positive existing count is decremented, so counts never go below
                    // zero, and a decrement with nothing to remove records no undo action.
                    if (usageCount.ContainsKey(this.TextureFile) && usageCount[this.TextureFile] > 0)
                    {
                        usageCount[this.TextureFile]--;
                        UndoManagerBase.Instance.AddUndoAction(new UpdateUsageCount(this, 1), UndoActionType.Normal);
                    }
                }
            }
        }

        public int UsageCount
        {
            get
            {
                if (this.TextureFile != null && usageCount.ContainsKey(this.TextureFile))
                    return usageCount[this.TextureFile];
                else
                    return 0;
            }
        }

        public void OnDeserialization(object sender)
        {
            // Static fields are not serialized, so each deserialized material adds its own use
            // back; this also records an undo action.
            UpdateUsageCount(true);
        }

        #endregion

        public System.Drawing.Image DefaultImage
        {
            get { return OblaLio.Properties.Resources.KeyShot32; }
        }
    }
}
