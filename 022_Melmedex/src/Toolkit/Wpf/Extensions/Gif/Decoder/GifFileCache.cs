using System;
using System.Collections.Generic;

namespace Melmedex.Toolkit.Wpf.Extensions.Gif.Decoder
{
    /// <summary>
    /// Process-wide cache keyed by Uri. Entries are never removed, and access is not locked.
    /// </summary>
    public static class GifFileCache
    {
        // Cache for decoded GIF files.
        private static readonly Dictionary<Uri, IGifFile> _cache = new Dictionary<Uri, IGifFile>();

        /// <summary>
        /// Decode a GIF image at a specified URL.
        /// </summary>
        /// <param name="uri">The URL of the image to be decoded.</param>
        /// <returns>The decoded GIF.</returns>
        public static IGifFile Decode(Uri uri)
        {
            // If decoding throws, nothing is stored, so a later call tries again.
            if (!_cache.ContainsKey(uri))
                _cache[uri] = GifFileDecoder.Decode(uri);

            return _cache[uri];
        }
    }
}
