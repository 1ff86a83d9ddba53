#pragma warning disable 1591

namespace ZaltaVex.Licensing.v3
{
    using System.Drawing;
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    internal sealed partial class Images
    {
        /// <summary>
        /// Cache behind BigError_png. It stays null until the first read of that property, then
        /// holds the single Bitmap handed to every caller.
        /// </summary>
        private static System.Drawing.Image BigError_png_img;
        
        /// <summary>
        /// Encoded bytes that BigError_png decodes. This pairing of a nullable cache field with a
        /// readonly byte array repeats for every resource below, and each getter reads only its own
        /// pair.
        /// </summary>
        internal static readonly byte[] BigError_png_;
        
        private static System.Drawing.Image BigInfo_png_img;
        
        internal static readonly byte[] BigInfo_png_;
        
        private static System.Drawing.Image BigKeys_png_img;
        
        internal static readonly byte[] BigKeys_png_;
        
        private static System.Drawing.Image BigWarning_png_img;
        
        internal static readonly byte[] BigWarning_png_;
        
        /// <summary>
        /// Cache for Bullet_png, filled on its first successful decode of Bullet_png_.
        /// </summary>
        private static System.Drawing.Image Bullet_png_img;
        
        internal static readonly byte[] Bullet_png_;
        
        private static System.Drawing.Image Error_png_img;
        
        internal static readonly byte[] Error_png_;
        
        private static System.Drawing.Image Go_png_img;
        
        internal static readonly byte[] Go_png_;
        
        private static System.Drawing.Image Help_png_img;
        
        internal static readonly byte[] Help_png_;
        
        private static System.Drawing.Image License_png_img;
        
        internal static readonly byte[] License_png_;
        
        private static System.Drawing.Image Notice_png_img;
        
        internal static readonly byte[] Notice_png_;
        
        /// <summary>
        /// Cache for PanelBack_png, set once and then returned unchanged on every read.
        /// </summary>
        private static System.Drawing.Image PanelBack_png_img;
        
        internal static readonly byte[] PanelBack_png_;
        
        private static System.Drawing.Image ProtectedSmall_png_img;
        
        internal static readonly byte[] ProtectedSmall_png_;
        
        private static System.Drawing.Image Required_png_img;
        
        internal static readonly byte[] Required_png_;
        
        /// <summary>
        /// Typed as Icon rather than Image, unlike every other cache here, because Shield_ico
        /// builds an Icon from its bytes instead of a Bitmap.
        /// </summary>
        private static System.Drawing.Icon Shield_ico_ico;
        
        /// <summary>
        /// Encoded bytes for Shield_ico, read through a memory stream by the Icon constructor.
        /// </summary>
        internal static readonly byte[] Shield_ico_;
        
        private static System.Drawing.Image Warning_png_img;
        
        internal static readonly byte[] Warning_png_;
        
        private static System.Drawing.Image WebLink_png_img;
        
        internal static readonly byte[] WebLink_png_;
        
        /// <summary>
        /// Every member is static, so no instance is needed, and the private constructor stops code
        /// outside the class from creating one.
        /// </summary>
        private Images()
        {
        }
        
        /// <summary>
        /// Decodes BigError_png_ on the first read and caches the result; later reads skip decoding
        /// and return the cached Bitmap.
        /// </summary>
        public static System.Drawing.Image BigError_png
        {
            get
            {
                // Null means not yet decoded. If decoding throws, the assignment below never runs,
                // so the field stays null and the next read tries again.
                if ((BigError_png_img == null))
                {
                    // The stream only wraps the byte array for decoding, and the using disposes it
                    // as soon as the copy is made.
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(BigError_png_))
                    {
                        // Image.FromStream needs its stream open for as long as the image is used,
                        // so this image must not outlive the using block.
                        System.Drawing.Image original = System.Drawing.Image.FromStream(memoryStream);
                        // Copying into a new Bitmap of the same size gives an image that no longer
                        // depends on the stream. A source 32 by 32 pixels yields a Bitmap 32 by 32
                        // pixels.
                        BigError_png_img = new System.Drawing.Bitmap(original, original.Size);
                    }
                }
                // The returned object is the shared cache, not a copy. A caller that disposes it
                // leaves every later reader of BigError_png with that disposed object.
                return BigError_png_img;
            }
        }
        
        /// <summary>
        /// Same lazy decode and copy as BigError_png, using BigInfo_png_ and its own cache field.
        /// </summary>
        public static System.Drawing.Image BigInfo_png
        {
            get
            {
                if ((BigInfo_png_img == null))
                {
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(BigInfo_png_))
                    {
                        System.Drawing.Image original = System.Drawing.Image.FromStream(memoryStream);
                        BigInfo_png_img = new System.Drawing.Bitmap(original, original.Size);
                    }
                }
                return BigInfo_png_img;
            }
        }
        
        /// <summary>
        /// Decodes BigKeys_png_ once into a Bitmap copy; the byte array is not touched again after
        /// the cache is set.
        /// </summary>
        public static System.Drawing.Image BigKeys_png
        {
            get
            {
                if ((BigKeys_png_img == null))
                {
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(BigKeys_png_))
                    {
                        System.Drawing.Image original = System.Drawing.Image.FromStream(memoryStream);
                        BigKeys_png_img = new System.Drawing.Bitmap(original, original.Size);
                    }
                }
                return BigKeys_png_img;
            }
        }
        
        /// <summary>
        /// Same pattern for BigWarning_png. A failed decode leaves the cache null, so the next read
        /// retries.
        /// </summary>
        public static System.Drawing.Image BigWarning_png
        {
            get
            {
                if ((BigWarning_png_img == null))
                {
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(BigWarning_png_))
                    {
                        System.Drawing.Image original = System.Drawing.Image.FromStream(memoryStream);
                        BigWarning_png_img = new System.Drawing.Bitmap(original, original.Size);
                    }
                }
                return BigWarning_png_img;
            }
        }
        
        /// <summary>
        /// Returns the cached Bullet_png Bitmap, decoding Bullet_png_ only while the cache is still
        /// null.
        /// </summary>
        public static System.Drawing.Image Bullet_png
        {
            get
            {
                if ((Bullet_png_img == null))
                {
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(Bullet_png_))
                    {
                        System.Drawing.Image original = System.Drawing.Image.FromStream(memoryStream);
                        Bullet_png_img = new System.Drawing.Bitmap(original, original.Size);
                    }
                }
                return Bullet_png_img;
            }
        }
        
        /// <summary>
        /// Error_png follows the same steps as BigError_png but reads its own byte array and cache
        /// field.
        /// </summary>
        public static System.Drawing.Image Error_png
        {
            get
            {
                if ((Error_png_img == null))
                {
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(Error_png_))
                    {
                        System.Drawing.Image original = System.Drawing.Image.FromStream(memoryStream);
                        Error_png_img = new System.Drawing.Bitmap(original, original.Size);
                    }
                }
                return Error_png_img;
            }
        }
        
        /// <summary>
        /// Lazy decode of Go_png_; the stream is disposed inside the getter, and only the copied
        /// Bitmap is kept.
        /// </summary>
        public static System.Drawing.Image Go_png
        {
            get
            {
                if ((Go_png_img == null))
                {
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(Go_png_))
                    {
                        System.Drawing.Image original = System.Drawing.Image.FromStream(memoryStream);
                        Go_png_img = new System.Drawing.Bitmap(original, original.Size);
                    }
                }
                return Go_png_img;
            }
        }
        
        /// <summary>
        /// Same lazy decode and copy for Help_png; repeated reads return one shared Bitmap.
        /// </summary>
        public static System.Drawing.Image Help_png
        {
            get
            {
                if ((Help_png_img == null))
                {
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(Help_png_))
                    {
                        System.Drawing.Image original = System.Drawing.Image.FromStream(memoryStream);
                        Help_png_img = new System.Drawing.Bitmap(original, original.Size);
                    }
                }
                return Help_png_img;
            }
        }
        
        /// <summary>
        /// License_png decodes License_png_ on the first read and then returns the cached copy.
        /// </summary>
        public static System.Drawing.Image License_png
        {
            get
            {
                if ((License_png_img == null))
                {
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(License_png_))
                    {
                        System.Drawing.Image original = System.Drawing.Image.FromStream(memoryStream);
                        License_png_img = new System.Drawing.Bitmap(original, original.Size);
                    }
                }
                return License_png_img;
            }
        }
        
        /// <summary>
        /// Notice_png uses the same null check, decode, copy and cache steps as the properties
        /// above.
        /// </summary>
        public static System.Drawing.Image Notice_png
        {
            get
            {
                if ((Notice_png_img == null))
                {
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(Notice_png_))
                    {
                        System.Drawing.Image original = System.Drawing.Image.FromStream(memoryStream);
                        Notice_png_img = new System.Drawing.Bitmap(original, original.Size);
                    }
                }
                return Notice_png_img;
            }
        }
        
        /// <summary>
        /// PanelBack_png decodes once. Callers receive the shared instance, so they should not
        /// dispose it.
        /// </summary>
        public static System.Drawing.Image PanelBack_png
        {
            get
            {
                if ((PanelBack_png_img == null))
                {
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(PanelBack_png_))
                    {
                        System.Drawing.Image original = System.Drawing.Image.FromStream(memoryStream);
                        PanelBack_png_img = new System.Drawing.Bitmap(original, original.Size);
                    }
                }
                return PanelBack_png_img;
            }
        }
        
        /// <summary>
        /// ProtectedSmall_png follows the shared pattern with its own byte array and cache field.
        /// </summary>
        public static System.Drawing.Image ProtectedSmall_png
        {
            get
            {
                if ((ProtectedSmall_png_img == null))
                {
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(ProtectedSmall_png_))
                    {
                        System.Drawing.Image original = System.Drawing.Image.FromStream(memoryStream);
                        ProtectedSmall_png_img = new System.Drawing.Bitmap(original, original.Size);
                    }
                }
                return ProtectedSmall_png_img;
            }
        }
        
        /// <summary>
        /// Required_png decodes Required_png_ on the first read and keeps the copied Bitmap for
        /// later reads.
        /// </summary>
        public static System.Drawing.Image Required_png
        {
            get
            {
                if ((Required_png_img == null))
                {
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(Required_png_))
                    {
                        System.Drawing.Image original = System.Drawing.Image.FromStream(memoryStream);
                        Required_png_img = new System.Drawing.Bitmap(original, original.Size);
                    }
                }
                return Required_png_img;
            }
        }
        
        /// <summary>
        /// Shield_ico is the only property returning an Icon, and it skips the Image.FromStream and
        /// Bitmap copy used by the others.
        /// </summary>
        public static System.Drawing.Icon Shield_ico
        {
            get
            {
                // As with the images, a null cache triggers construction, and a failure leaves it
                // null so the next read retries.
                if ((Shield_ico_ico == null))
                {
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(Shield_ico_))
                    {
                        // The Icon is built straight from the stream, and the using disposes the
                        // stream once the constructor returns.
                        Shield_ico_ico = new System.Drawing.Icon(memoryStream);
                    }
                }
                // Returns the shared cached Icon to every caller.
                return Shield_ico_ico;
            }
        }
        
        /// <summary>
        /// Warning_png repeats the lazy decode and copy used by the image properties above.
        /// </summary>
        public static System.Drawing.Image Warning_png
        {
            get
            {
                if ((Warning_png_img == null))
                {
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(Warning_png_))
                    {
                        System.Drawing.Image original = System.Drawing.Image.FromStream(memoryStream);
                        Warning_png_img = new System.Drawing.Bitmap(original, original.Size);
                    }
                }
                return Warning_png_img;
            }
        }
        
        /// <summary>
        /// WebLink_png is the last of the fifteen image properties and uses the same decode-once,
        /// copy and cache steps.
        /// </summary>
        public static System.Drawing.Image WebLink_png
        {
            get
            {
                if ((WebLink_png_img == null))
                {
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(WebLink_png_))
                    {
                        System.Drawing.Image original = System.Drawing.Image.FromStream(memoryStream);
                        WebLink_png_img = new System.Drawing.Bitmap(original, original.Size);
                    }
                }
                // Returns the cached WebLink_png Bitmap, the same instance on each read after the
                // first successful decode.
                return WebLink_png_img;
            }
        }
    }
}
#pragma warning restore 1591
