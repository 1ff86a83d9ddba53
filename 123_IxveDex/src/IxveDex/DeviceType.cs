namespace DxWrapper
{
    public enum DeviceType
    {
        /// <summary>
        /// Values are passed as raw integers, so renumbering breaks the mapping.
        /// </summary>
        Hardware = 1,          // must be 1
        Reference = 2,         // must be 2
        Software = 3,          // must be 3
        NullReference = 4      // must be 4
    };
}
