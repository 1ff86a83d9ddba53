namespace DxWrapper
{
    namespace Direct3D
    {
        /// <summary>
        /// Values for texture stage state (block) manipulation
        /// </summary>
        public enum TextureArgument
        {
            // Texture argument defined TA_* in d3d9types.h
            Diffuse = 0x00000000, // select diffuse color (read only)
            /// <summary>
            /// The low four bits choose one source, tested with SelectMask.
            /// </summary>
            Current = 0x00000001, // select stage destination register (read/write)
            Texture = 0x00000002, // select texture color (read only)
            TextureFactor = 0x00000003, // select D3DRS_TEXTUREFACTOR (read only)
            Specular = 0x00000004, // select specular color (read only)
            Temp = 0x00000005, // select temporary register color (read/write)
            Constant = 0x00000006, // select texture state constant color (read only) - <TSS_CONSTANT 0..7>
            /// <summary>
            /// Mask out the selector before checking the modifier bits.
            /// </summary>
            SelectMask = 0x0000000f, // mask for arg selector
            /// <summary>
            /// The modifier bits sit above the mask and are OR-ed onto a selector, for example
            /// Texture | Complement = 0x12.
            /// </summary>
            Complement = 0x00000010, // take 1.0 - x (read modifier)
            AlphaReplicate = 0x00000020 // replicate alpha to color components (read modifier)
        }
    }
}
