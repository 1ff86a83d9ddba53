namespace OblaLio.Api.V23.Scripting
{
    /// <summary>
    /// How BeamProfile.CreateFromFile finds the profile file: Default looks the name up along the
    /// beam profile search path; File takes the name as given; Library is a file the search path gave
    /// (the script generator records it so).
    /// </summary>
    public enum FileType
    {
        Default,
        File,
        Library,
    }
}
