using System;

namespace OblaLio.ElroNia.ComponentReferences
{
    /// <summary>
    /// An assembly in the component tree, identified by a local ID that is unique within the model.
    /// </summary>
    public interface IMelmedexAssemblyReference : IMelmedexComponentReference, IMelmedexModelerReference
    {
        /// <summary>
        /// Local unique id for the assembly
        /// </summary>
        UInt32 Id { get; }
    }
}
