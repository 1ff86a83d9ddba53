using System.Drawing;

namespace OblaLio.UserInterface.DxUI
{
    /// <summary>
    /// How one part of a control is drawn: the texture (an id of the DialogResourceManager's texture
    /// cache) and the part of it to draw, the font, and the texture and font colours per state.
    /// </summary>
    public class Element
    {
        public uint TextureIndex;
        public uint FontIndex;
        public Rectangle TextureRect;
        public BlendColor TextureColor = new BlendColor();
        public BlendColor FontColor = new BlendColor();

        public Element()
        {
            TextureColor.Initialize(DialogResourceManager.Instance.WhiteColorValue);
            FontColor.Initialize(DialogResourceManager.Instance.WhiteColorValue);
        }

        /// <summary>
        /// Sets the texture and its source rectangle; the texture colour takes the given default
        /// for every state (white when none is given).
        /// </summary>
        public void SetTexture(uint textureIndex, Rectangle textureRect, ColorValue defaultTextureColor)
        {
            TextureIndex = textureIndex;
            TextureRect = textureRect;
            TextureColor.Initialize(defaultTextureColor);
        }

        public void SetTexture(uint textureIndex, Rectangle textureRect)
        {
            SetTexture(textureIndex, textureRect, DialogResourceManager.Instance.WhiteColorValue);
        }

        public void SetFont(uint fontIndex)
        {
            FontIndex = fontIndex;
        }

        public Element Clone()
        {
            Element copy = (Element)MemberwiseClone();
            copy.TextureColor = TextureColor.Clone();
            copy.FontColor = FontColor.Clone();
            return copy;
        }
    }
}
