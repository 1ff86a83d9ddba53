namespace OblaLio
{
    /// <summary>
    /// A material parameter that holds parameters of its own (a shader or a surface); the parameter walk
    /// reports the start and end of each.
    /// </summary>
    public interface IMaterialParameterHasParameters
    {
    }
}
