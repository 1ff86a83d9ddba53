namespace Melmedex
{
    public enum ComponentSystem
    {
        Interop,
    }
}
