/*
 * One read-only member: the reflection density, as a float.
 */
namespace OblaLio.UserInterface
{
    public interface IAnalysisReflectionOptions
    {
        float ReflectionDensity { get; }
    }
}
