/*
 * Holds a color as a packed 32-bit int in ABGR order and converts to and from ARGB. Both
 * conversions are the same swap of bits 0–7 with bits 16–23, keeping bits 8–15 and the alpha byte,
 * so each undoes the other.
 */
namespace OblaLio.TranslatorUtilities
{
    public class RhinoColor
    {
        private int abgr;

        private RhinoColor()
        {
        }

        private RhinoColor(int abgr)
        {
            this.abgr = abgr;
        }

        public RhinoColor(RhinoColor from)
        {
            this.abgr = from.ABGR;
        }

        public int ABGR
        {
            get => this.abgr;
            set => this.abgr = value;
        }

        public int ARGB
        {
            get => ConvertABGRtoARGB(this.abgr);
            set => this.abgr = ConvertARGBtoABGR(value);
        }

        public static RhinoColor CreateFromABGR(int abgr)
        {
            return new RhinoColor(abgr);
        }

        public static RhinoColor CreateFromARGB(int argb)
        {
            return new RhinoColor(ConvertARGBtoABGR(argb));
        }

        /// <summary>
        /// Masking each shifted value with 0xFF makes the sign of abgr irrelevant, and an alpha of
        /// 0x80 or more gives a negative result. Example: 0x11223344 becomes 0x11443322.
        /// </summary>
        public static int ConvertABGRtoARGB(int abgr)
        {
            var alpha = (abgr >> 24) & 0XFF;
            var blue = abgr & 0xFF;
            var green = (abgr >> 8) & 0xFF;
            var red = (abgr >> 16) & 0xFF;

            return (alpha << 24) | (blue << 16) | (green << 8) | red;
        }

        public static int ConvertARGBtoABGR(int argb)
        {
            var alpha = (argb >> 24) & 0xFF;
            var blue = argb & 0xFF;
            var green = (argb >> 8) & 0xFF;
            var red = (argb >> 16) & 0xFF;
            
            return (alpha << 24) | (blue << 16) | (green << 8) | red;
        }

        /// <summary>
        /// This decimal ABGR text is what RhinoMetaDataWriter puts in a Layer's Color attribute,
        /// and RhinoMetaDataReader parses it back with CreateFromABGR.
        /// </summary>
        public string ToString() => this.abgr.ToString();
    }
}
