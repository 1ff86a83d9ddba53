using System;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.ElroNia.SupplementalDataReferences
{
    /// <summary>
    /// An attribute on an assembly, a part or a single topology entity. AttributeId is unique only
    /// within the owning component.
    /// </summary>
    public interface IMelmedexAttributeReference : IMelmedexModelerReference
    {
        /// <summary>
        /// Gets or sets the name of this attribute reference.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the topology reference that this attribute decorates.
        /// Can return <see cref="IMelmedexTopologyReference.IsNull"/> if the 
        /// attribute is on an assembly or part.
        /// </summary>
        IMelmedexTopologyReference TopologyReference { get; set; }

        /// <summary>
        /// Gets or sets the extension data there is any.
        /// </summary>
        IMelmedexAttributeExtensionData ExtensionData { get; set; }

        /// <summary>
        /// Gets or sets the moniker for this attribute.
        /// </summary>
        IMoniker Moniker { get; set; }

        /// <summary>
        /// Gets the owner object as a component reference (assembly or part).
        /// </summary>
        IMelmedexComponentReference OwnerComponentReference { get; }

        /// <summary>
        /// Gets the unique key this attribute has.
        /// </summary>
        UInt32 AttributeId { get; }
    }
}
