/*
 * Decides whether a source path names a video by its extension alone. The static constructor fills
 * a fixed set of ten extensions once, and IsSourceVideo lowercases the path's extension with the
 * invariant culture and checks membership.
 */
using System;
using OblaLio.Drawing;
using OblaLio.Collections;
using System.IO;
using System.Globalization;

namespace OblaLio
{
    public class RefImageHelper
    {
        static Set<string> videoFormats;

        static RefImageHelper()
        {
            videoFormats = new Set<string>();
            videoFormats.Add(".avi");
            videoFormats.Add(".wmv");
            videoFormats.Add(".flv");
            videoFormats.Add(".mkv");
            videoFormats.Add(".mov");
            videoFormats.Add(".mp4");
            videoFormats.Add(".mpg");
            videoFormats.Add(".mpeg");
            videoFormats.Add(".ogm");
            videoFormats.Add(".vob");
        }

        public static bool IsSourceVideo(string source)
        {
            // Null or empty input gives false, and a path with no extension yields an empty string
            // that is not in the set. So "clip.MP4" is true, but "clip" is false.
            if (source != null && source.Length > 0)
            {
                string ext = Path.GetExtension(source).ToLower(CultureInfo.InvariantCulture);

                return videoFormats.Contains(ext);
            }
            return false;
        }
    }
}
