/*
 * Contract for an operation run on a part, optionally under a parent component, that returns the
 * transfer part components it produced and reports how many parts it processed.
 */
using SyreNor.TransferComponents;
using System.Collections.Generic;
using OblaLio.Api.V23;

namespace SyreNor.Processing.Operations
{
    interface IProcessingOperation
    {
        List<TransferPartComponent> Execute(IPart parentPart, IComponent parentComponent = null);

        bool IsMultiLevelFlattenAssemblyCapable { get; }
        uint ProcessedPartCount { get; }
    }
}
