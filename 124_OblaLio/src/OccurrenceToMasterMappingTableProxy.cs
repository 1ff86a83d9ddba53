using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// This class converts assumes that any input or output key passed to the
    /// original table is an occurrence, and will attempt to convert it to a
    /// master before querying the original table.  Likewise, the values will
    /// be returned as master objects.
    /// </summary>
    internal class OccurrenceToMasterMappingTableProxy : ConvertingDictionary<IEvaluation, IEvaluation, IEvaluation, IEvaluation>, OblaLio.ICopyMappingTable
    {
        /// <summary>
        /// Occurrence whose context turns incoming master keys into equivalent occurrences before
        /// they reach the wrapped table.
        /// </summary>
        readonly IEvaluation keyOcc;
        readonly IEvaluation valueOcc;

        /// <summary>
        /// The wrapped table holds occurrences, while callers of this proxy see and pass masters
        /// only.
        /// </summary>
        public OccurrenceToMasterMappingTableProxy(ICopyMappingTable occMapping, IEvaluation keyOcc, IEvaluation valueOcc)
            : base(occMapping)
        {
            this.keyOcc = keyOcc;
            this.valueOcc = valueOcc;
        }

        /// <summary>
        /// The wrapped table is keyed by occurrences, so a master key is placed under keyOcc before
        /// lookup.
        /// </summary>
        protected override IEvaluation GetInputKey(IEvaluation outputKey)
        {
            return Occurrence.GetEquivalentOccurrence(keyOcc, outputKey);
        }

        protected override IEvaluation GetInputValue(IEvaluation key, IEvaluation outputValue)
        {
            return Occurrence.GetEquivalentOccurrence(valueOcc, outputValue);
        }

        /// <summary>
        /// Keys read back from the wrapped table are reduced to masters, so callers never see
        /// occurrences.
        /// </summary>
        protected override IEvaluation GetOutputKey(IEvaluation inputKey)
        {
            return inputKey.GetMaster();
        }

        protected override IEvaluation GetOutputValue(IEvaluation key, IEvaluation inputValue)
        {
            return inputValue.GetMaster();
        }
    }
}
