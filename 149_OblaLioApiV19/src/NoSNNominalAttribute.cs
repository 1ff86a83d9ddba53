using System;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Marks the return value of a Wrap helper whose wrapper stands for no nominal object of its own
    /// (DocumentMaterial.Wrap wraps an implicit material as null). It only annotates: nothing in the
    /// program reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.ReturnValue)]
    internal sealed class NoSNNominalAttribute : Attribute
    {
    }
}
