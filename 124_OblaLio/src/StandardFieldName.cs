namespace OblaLio
{
    /// <summary>
    /// This list also contains fields that are only compatible with specific savers
    /// </summary>
    public enum StandardFieldName
    {
        /// <summary>
        /// None is zero and selects no field.
        /// </summary>
        None,
        ModelName,
        Units,
        FileName,
        FileLocation,
        FileNameAndExtension,
        FileLocationAndNameAndExtension
    }
}
