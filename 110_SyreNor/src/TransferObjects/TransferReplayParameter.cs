/*
 * Specializes TransferParameter for replay parameters: it hands the name, dimension type and model
 * value to the protected base constructor and keeps the source ReplayParameter, leaving the base
 * Group unset and the bounds at 0.
 */
using ReplayParameter = OblaLio.Api.V18.ReplayParameter;
using DimensionType = OblaLio.Api.V18.DimensionType;

namespace SyreNor.TransferObjects
{
    internal class TransferReplayParameter : TransferParameter
    {
        public TransferReplayParameter(ReplayParameter parameter, DimensionType dimType, double dimValue)
            : base(parameter, dimType, dimValue)
        {
            ReplayParameter = parameter;
        }

        public ReplayParameter ReplayParameter { get; private set; }
    }
}
