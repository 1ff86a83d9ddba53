namespace DxWrapper
{
    namespace Direct3D
    {
        /// <summary>
        /// Advanced options for the Effect.
        /// </summary>
        public enum EffectFlags
        {
            /// <summary>
            /// These values are bit flags and may be OR-ed together.
            /// </summary>
            None = 0x0,
            /// <summary>
            /// Each flag uses its own bit, so adding one needs the next free power of two.
            /// </summary>
            DoNotSaveState = 0x1, // Does not save and restore the device state.
            DoNotSaveShaderState = 0x2, // Does not save and restore the shader state.
            DoNotSaveSamplerState = 0x4, // Does not save and restore the sampler state.
        }
    }
}
