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
        FileLocationAndNameAndExtension,
        /// <summary>
        /// The date, the time, the page number, the page count and "page N of M" (the insert field form's list).
        /// </summary>
        Date,
        Time,
        Page,
        Pages,
        PageNofPages,
        /// <summary>The full path of the file: the location, name and extension.</summary>
        FilePath = FileLocationAndNameAndExtension
    }
}
