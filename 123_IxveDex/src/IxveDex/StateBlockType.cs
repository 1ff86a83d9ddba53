namespace DxWrapper
{
    namespace Direct3D
    {
        /// <summary>
        /// Defines the three types of state block. 
        /// </summary>
        public enum StateBlockType
        {
            /// <summary>
            /// Numbering starts at 1; zero is not a valid type.
            /// </summary>
            All = 1,               // All state block records
            PixelState = 2,        // The state block tracks pixel state
            VertexState = 3        // The state block tracks vertex state
        };
    }
}
