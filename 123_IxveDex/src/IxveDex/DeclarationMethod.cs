namespace DxWrapper
{
    namespace Direct3D
    {
        /// <summary>
        /// Identifies the method the tessellator uses to process vertex data.
        /// </summary>
        public enum DeclarationMethod
        {
            /// <summary>
            /// These values are plain indices, not flags, so they must not be combined.
            /// </summary>
            Default = 0x00, // Copy the vertex data as is.
        
            /// <summary>
            /// Values 1 to 3 request derived data computed from the patch rather than copied data.
            /// </summary>
            PartialU = 0x01, // Partial derivative with respect to U.
            PartialV = 0x02, // Partial derivative with respect to V.
            CrossUv = 0x03, // Cross product of U and V.
        
            /// <summary>
            /// Values 4 to 6 choose patch coordinates or a displacement lookup.
            /// </summary>
            UV = 0x04, // Copy out the U, V values at a point on the patch.
            LookUp = 0x05, // Look up a displacement map.
            LookUpPresampled = 0x06, // Look up a presampled displacement map.
        }
    }
}
