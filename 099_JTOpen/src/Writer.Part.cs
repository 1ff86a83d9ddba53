namespace JTOpen;

partial class Writer
{
    /// <summary>
    /// Makes the JT part named partName from the Parasolid transmit file inputFile (the file the
    /// modeler wrote the bodies to).
    /// </summary>
    private unsafe JtkPart* CreateJktPartFromXT(string inputFile, string partName)
    {
        return NativeModule.NewPartFromXT(inputFile, partName);
    }
}
