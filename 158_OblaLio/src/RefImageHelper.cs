using System;
using System.IO;
using System.Linq;

namespace OblaLio
{
    public class RefImageHelper
    {
        // Returns true if the source file is a video element
        public static bool IsSourceVideo(string source)
        {
            // A null or empty source returns false without calling GetExtension.
            if (source != null && source.Length > 0)
            {
                // GetExtension keeps the leading dot and gives an empty string when there is no
                // extension. Lowercasing with the invariant culture lets ".MP4" match ".mp4" on
                // any machine locale.
                var extension = System.IO.Path.GetExtension(source).ToLower(System.Globalization.CultureInfo.InvariantCulture);
                return videoFormats.Contains(extension);
            }
            return false;
        }

        #region "Static members"
        /// <summary>
        /// Entries must be lowercase and start with a dot, because lookups are lowercased and
        /// GetExtension includes the dot.
        /// </summary>
        static RefImageHelper()
        {
            videoFormats = new OblaLio.Collections.Set<string>();
            videoFormats.Add(".avi");   // Microsoft AVI (Video for Windows (VfW))
            videoFormats.Add(".wmv");   // Microsoft Windows Media Video
            videoFormats.Add(".flv");   // Adobe Flash, a container which includes Sorenson Spark encoded streams
            videoFormats.Add(".mkv");   // Matroska container, can hold almost any codec
            videoFormats.Add(".mov");   // Apple Quicktime
            videoFormats.Add(".mp4");   // MPEG-4 container
            videoFormats.Add(".mpg");   // MPEG-1 or -2 Program Stream
            videoFormats.Add(".mpeg");  // See .mpg above
            videoFormats.Add(".ogm");   // Ogg container for Ogg Theora streams
            videoFormats.Add(".vob");   // VOB-file (DVD format)
        }

        static OblaLio.Collections.Set<string> videoFormats;
        #endregion
    }
}
