using SyreNor.TransferComponents;
using OblaLio.Api.V18;
using System.Collections.Generic;

namespace SyreNor.Processing.Operations
{
    /// <summary>
    /// Interface for all Processing Operations classes
    /// </summary>
    internal interface IProcessingOperation
    {
        /// <summary>
        /// Returns the transfer components built from the part; parentComponent is null at the top
        /// level.
        /// </summary>
        List<TransferPartComponent> Execute(IPart parentPart, IComponent parentComponent = null);

        bool IsMultiLevelFlattenAssemblyCapable { get; }

        /// <summary>
        /// The total number of parts that were processed for transfer.
        /// For example, if a single part had been selected for export, this
        /// number would be one. If a complex Assembly with many parts, some
        /// instanced more than once, had been selected for export, this
        /// number would refer to the number of unique parts within the
        /// Assembly.
        /// </summary>
        uint ProcessedPartCount { get; }
    }
}
