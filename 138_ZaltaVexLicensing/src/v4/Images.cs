/*
 * Serves a fixed set of embedded images and one icon as static properties, each decoded from its
 * own static byte array the first time it is read. Each image getter wraps its array in a
 * MemoryStream, decodes it with Image.FromStream, copies the result into a new Bitmap of the same
 * size, and stores that Bitmap in a paired cache field that later reads return unchanged. The icon
 * getter follows the same check-and-cache pattern but builds a System.Drawing.Icon straight from
 * the stream. No call order is needed, because each property reads and sets only its own pair of
 * fields.
 */
namespace ZaltaVex.Licensing.v4 {
    using System.ComponentModel;
    
    
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    public sealed partial class Images {
        /// <summary>
        /// Raw encoded bytes for BigError_png. Unlike most arrays here, this one is internal rather
        /// than private, so other code in the assembly can read the bytes directly without going
        /// through the decoded property.
        /// </summary>
        internal readonly static byte[] BigError_png_;

        /// <summary>
        /// Cache for the decoded BigError image. It is null until the getter first succeeds, and
        /// after that it is the one shared instance handed to every caller.
        /// </summary>
        private static System.Drawing.Image BigError_png_img;
        
        private readonly static byte[] BigError7_png_;

        private static System.Drawing.Image BigError7_png_img;
        
        private readonly static byte[] BigInfo_png_;

        private static System.Drawing.Image BigInfo_png_img;
        
        private readonly static byte[] BigKeys_png_;

        private static System.Drawing.Image BigKeys_png_img;
        
        private readonly static byte[] BigWarning_png_;

        private static System.Drawing.Image BigWarning_png_img;
        
        private readonly static byte[] Bullet_png_;

        private static System.Drawing.Image Bullet_png_img;
        
        private readonly static byte[] Error_png_;

        private static System.Drawing.Image Error_png_img;
        
        private readonly static byte[] Go_png_;

        private static System.Drawing.Image Go_png_img;
        
        private readonly static byte[] Help_png_;

        private static System.Drawing.Image Help_png_img;
        
        private readonly static byte[] License_png_;

        private static System.Drawing.Image License_png_img;
        
        private readonly static byte[] Notice_png_;

        private static System.Drawing.Image Notice_png_img;
        
        private readonly static byte[] PanelBack_png_;

        private static System.Drawing.Image PanelBack_png_img;
        
        /// <summary>
        /// Like BigError_png_, this array is internal, so code elsewhere in the assembly can read
        /// it without going through the property.
        /// </summary>
        internal readonly static byte[] ProtectedSmall_png_;

        private static System.Drawing.Image ProtectedSmall_png_img;
        
        private readonly static byte[] Required_png_;

        private static System.Drawing.Image Required_png_img;
        
        /// <summary>
        /// Encoded bytes for the icon, read only by the Shield_ico getter.
        /// </summary>
        private readonly static byte[] Shield_ico_;

        /// <summary>
        /// Cached icon, typed System.Drawing.Icon rather than Image, so its getter builds it by a
        /// different path.
        /// </summary>
        private static System.Drawing.Icon Shield_ico_ico;
        
        private readonly static byte[] Warning_png_;

        private static System.Drawing.Image Warning_png_img;
        
        private readonly static byte[] WebLink_png_;

        private static System.Drawing.Image WebLink_png_img;
        
        
        /// <summary>
        /// Private and empty, so no instance can be created and every member is reached statically.
        /// </summary>
        private Images() {
        }
        
        public static System.Drawing.Image BigError_png {
            get {
			    // A null cache means the image has not been loaded yet. Nothing here clears it
			    // once it is set, so decoding happens at most once after a successful load.
			    if (BigError_png_img == null) {
			        // A null array makes the MemoryStream constructor throw ArgumentNullException,
			        // and the cache stays null.
			        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(BigError_png_)) {
			            // An image from FromStream depends on its source stream staying open, but
			            // this stream is disposed at the end of the using block.
			            System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
			            // Copying into a new Bitmap of the same Size gives pixel data that does
			            // not depend on the stream, so the cached image stays usable after the
			            // stream is disposed. For example, a 32x32 source yields a 32x32 copy.
			            BigError_png_img = new System.Drawing.Bitmap(img, img.Size);
			        }
			    }
			    // Returns the shared cached instance, so a caller that disposes it leaves a
			    // disposed object in the cache for every later read.
			    return BigError_png_img;
			}
        }
        
        public static System.Drawing.Image BigError7_png {
            get {
			    if (BigError7_png_img == null) {
			        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(BigError7_png_)) {
			            // If the bytes are not a decodable image, FromStream throws before the
			            // cache is assigned, so the next read retries the whole decode.
			            System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
			            BigError7_png_img = new System.Drawing.Bitmap(img, img.Size);
			        }
			    }
			    return BigError7_png_img;
			}
        }
        
        public static System.Drawing.Image BigInfo_png {
            get {
			    if (BigInfo_png_img == null) {
			        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(BigInfo_png_)) {
			            System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
			            BigInfo_png_img = new System.Drawing.Bitmap(img, img.Size);
			        }
			    }
			    return BigInfo_png_img;
			}
        }
        
        public static System.Drawing.Image BigKeys_png {
            get {
			    if (BigKeys_png_img == null) {
			        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(BigKeys_png_)) {
			            System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
			            BigKeys_png_img = new System.Drawing.Bitmap(img, img.Size);
			        }
			    }
			    return BigKeys_png_img;
			}
        }
        
        public static System.Drawing.Image BigWarning_png {
            get {
			    // Each property checks only its own cache field, so reading one image never
			    // decodes any other.
			    if (BigWarning_png_img == null) {
			        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(BigWarning_png_)) {
			            System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
			            BigWarning_png_img = new System.Drawing.Bitmap(img, img.Size);
			        }
			    }
			    return BigWarning_png_img;
			}
        }
        
        public static System.Drawing.Image Bullet_png {
            get {
			    if (Bullet_png_img == null) {
			        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Bullet_png_)) {
			            System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
			            Bullet_png_img = new System.Drawing.Bitmap(img, img.Size);
			        }
			    }
			    return Bullet_png_img;
			}
        }
        
        public static System.Drawing.Image Error_png {
            get {
			    if (Error_png_img == null) {
			        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Error_png_)) {
			            System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
			            Error_png_img = new System.Drawing.Bitmap(img, img.Size);
			        }
			    }
			    return Error_png_img;
			}
        }
        
        public static System.Drawing.Image Go_png {
            get {
			    // The Bitmap copy takes on GDI+ ownership of the pixels, and that copy is what
			    // this property keeps for the rest of the process.
			    if (Go_png_img == null) {
			        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Go_png_)) {
			            System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
			            Go_png_img = new System.Drawing.Bitmap(img, img.Size);
			        }
			    }
			    return Go_png_img;
			}
        }
        
        public static System.Drawing.Image Help_png {
            get {
			    if (Help_png_img == null) {
			        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Help_png_)) {
			            System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
			            Help_png_img = new System.Drawing.Bitmap(img, img.Size);
			        }
			    }
			    return Help_png_img;
			}
        }
        
        public static System.Drawing.Image License_png {
            get {
			    if (License_png_img == null) {
			        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(License_png_)) {
			            System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
			            License_png_img = new System.Drawing.Bitmap(img, img.Size);
			        }
			    }
			    return License_png_img;
			}
        }
        
        public static System.Drawing.Image Notice_png {
            get {
			    if (Notice_png_img == null) {
			        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Notice_png_)) {
			            System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
			            Notice_png_img = new System.Drawing.Bitmap(img, img.Size);
			        }
			    }
			    return Notice_png_img;
			}
        }
        
        public static System.Drawing.Image PanelBack_png {
            get {
			    if (PanelBack_png_img == null) {
			        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(PanelBack_png_)) {
			            System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
			            // The copy keeps the source's original dimensions, and nothing here scales
			            // it to the size of any control that draws it.
			            PanelBack_png_img = new System.Drawing.Bitmap(img, img.Size);
			        }
			    }
			    return PanelBack_png_img;
			}
        }
        
        public static System.Drawing.Image ProtectedSmall_png {
            get {
			    if (ProtectedSmall_png_img == null) {
			        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(ProtectedSmall_png_)) {
			            System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
			            // This getter reads the internal array at first access. Because a readonly
			            // array's elements can still be changed, any change made before the first
			            // read alters what this property returns.
			            ProtectedSmall_png_img = new System.Drawing.Bitmap(img, img.Size);
			        }
			    }
			    return ProtectedSmall_png_img;
			}
        }
        
        public static System.Drawing.Image Required_png {
            get {
			    if (Required_png_img == null) {
			        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Required_png_)) {
			            System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
			            Required_png_img = new System.Drawing.Bitmap(img, img.Size);
			        }
			    }
			    return Required_png_img;
			}
        }
        
        public static System.Drawing.Icon Shield_ico {
            get {
			    // The icon uses the same lazy-cache check as the image getters, applied to the
			    // Icon field.
			    if (Shield_ico_ico == null) {
			        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Shield_ico_)) {
			            // The icon is constructed directly from the stream without a Bitmap copy,
			            // and the using block then disposes the stream.
			            Shield_ico_ico = new System.Drawing.Icon(ms);
			        }
			    }
			    return Shield_ico_ico;
			}
        }
        
        public static System.Drawing.Image Warning_png {
            get {
			    if (Warning_png_img == null) {
			        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Warning_png_)) {
			            System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
			            // Once this assignment succeeds, Warning_png returns the same object on
			            // every call.
			            Warning_png_img = new System.Drawing.Bitmap(img, img.Size);
			        }
			    }
			    return Warning_png_img;
			}
        }
        
        public static System.Drawing.Image WebLink_png {
            get {
			    if (WebLink_png_img == null) {
			        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(WebLink_png_)) {
			            System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
			            // To add an image property, give it its own byte array, cache field and
			            // getter in this same shape, so it keeps its own lazy load and cache.
			            WebLink_png_img = new System.Drawing.Bitmap(img, img.Size);
			        }
			    }
			    return WebLink_png_img;
			}
        }
    }
}
