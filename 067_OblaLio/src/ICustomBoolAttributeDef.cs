using System;

namespace OblaLio
{
    /// <summary>
    /// This is the interface for a custom attribute definition
    /// that has a boolean value.
    /// </summary>
    /// <remarks><para>This interface is the abstraction for custom attribute
    /// definitions in the OblaLio API.
    /// The value type for this custom attribute is a basic boolean.</para></remarks>  
    public interface ICustomBoolAttributeDef : ICustomAttributeDef, IDefinition, ICloneable, IHasName
    {
        /// <summary>
        /// Gets an evaluated instance of the definition for the provided <paramref name="context"/>.
        /// </summary>
        ICustomBoolAttribute GetEvaluation(IEvalContext context);

        /// <summary>
        /// Gets or sets the boolean value for this custom attribute definition.
        /// </summary>
        /// <seealso cref="ICustomAttributeDef.Value"/>
        new bool Value { get; set; }

        /// <summary>
        /// Copies the current custom attribute definition to an evaluated copy under the new definition parent
        /// </summary>
        new ICustomBoolAttributeDef Copy(IDefinition newParent);
    }
}
