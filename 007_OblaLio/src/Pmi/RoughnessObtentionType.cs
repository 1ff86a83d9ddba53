namespace OblaLio.Pmi
{
    /// <summary>
    /// The manufacturing process a surface texture symbol asks for. The values are those of the
    /// modeler's own roughness obtention types (undefined -1, denial 0, permit 1, require 2); the
    /// other spellings the readers and writers use are aliases of these.
    /// </summary>
    public enum RoughnessObtentionType
    {
        Undefined = -1,
        Denial = 0,
        Permit = 1,
        Require = 2,
        NotSpecified = Permit,
        Unspecified = Permit,
        DoNotRemove = Denial,
        MachiningProhibited = Denial,
        Discouraged = Denial,
        Remove = Require,
        Required = Require,
        MachiningRequired = Require,
    }
}
