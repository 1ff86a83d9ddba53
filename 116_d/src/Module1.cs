using System.Collections.Generic;

internal partial class Module1
{
    /// <summary>
    /// True when the name is already taken in the writer's table of names.
    /// </summary>
    public static bool AlredyUsedNameOcc(IDictionary<string, int> names, string name)
    {
        return names.ContainsKey(name);
    }
}
