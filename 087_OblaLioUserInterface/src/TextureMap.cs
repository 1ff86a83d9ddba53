#region Using directives


#endregion

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents data read from texmap element in an AMF file.
    /// </summary>
    internal sealed class TextureMap
    {
        /// <summary>
        /// Creates a texmap of the four channel texture ids and the u, v, w texture coordinates of a
        /// triangle's three vertices.
        /// </summary>
        public TextureMap(int rtexid, int gtexid, int btexid, int? atexid,
                          double utex1, double vtex1, double? wtex1,
                          double utex2, double vtex2, double? wtex2,
                          double utex3, double vtex3, double? wtex3)
        {
            Rtexid = rtexid;
            Gtexid = gtexid;
            Btexid = btexid;
            Atexid = atexid;
            Utex1 = utex1;
            Vtex1 = vtex1;
            Wtex1 = wtex1;
            Utex2 = utex2;
            Vtex2 = vtex2;
            Wtex2 = wtex2;
            Utex3 = utex3;
            Vtex3 = vtex3;
            Wtex3 = wtex3;
        }

        #region Properties

        /// <summary>
        /// Texture ID to use for the red color channel.
        /// </summary>
        public int Rtexid { get; set; }

        /// <summary>
        /// Texture ID to use for the green color channel.
        /// </summary>
        public int Gtexid { get; set; }

        /// <summary>
        /// Texture ID to use for the blue color channel.
        /// </summary>
        public int Btexid { get; set; }

        /// <summary>
        /// Texture ID to use for the alpha channel.
        /// </summary>
        public int? Atexid { get; set; }

        /// <summary>
        /// Represents the first U texture coordinate.
        /// </summary>
        public double Utex1 { get; set; }

        /// <summary>
        /// Represents the first V texture coordinate.
        /// </summary>
        public double Vtex1 { get; set; }

        /// <summary>
        /// Represents the first W texture coordinate.
        /// </summary>
        public double? Wtex1 { get; set; }

        /// <summary>
        /// Represents the second U texture coordinate.
        /// </summary>
        public double Utex2 { get; set; }

        /// <summary>
        /// Represents the second V texture coordinate.
        /// </summary>
        public double Vtex2 { get; set; }

        /// <summary>
        /// Represents the second W texture coordinate.
        /// </summary>
        public double? Wtex2 { get; set; }

        /// <summary>
        /// Represents the third U texture coordinate.
        /// </summary>
        public double Utex3 { get; set; }

        /// <summary>
        /// Represents the third V texture coordinate.
        /// </summary>
        public double Vtex3 { get; set; }

        /// <summary>
        /// Represents the third W texture coordinate.
        /// </summary>
        public double? Wtex3 { get; set; }

        #endregion
    }
}
