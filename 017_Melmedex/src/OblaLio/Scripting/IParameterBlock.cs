using OblaLio.ViewModels.Script;

namespace OblaLio.Scripting
{
    /// <summary>
    /// The script block of a feature track parameter: an expression block with the unit its value is
    /// published in, a flag that it must be run again before its value is read, and its numeric value.
    /// </summary>
    internal interface IParameterBlock : IExpressionBlock
    {
        /// <summary>The unit of the parameter's value; null when it has none.</summary>
        PublishedUnits? __ValueType { get; }

        /// <summary>True when the block must be run again before its value is read.</summary>
        bool __UpdateRequired { get; }

        /// <summary>Reads the parameter's numeric value in the context; false when it cannot be read.</summary>
        bool TryGetValue(IFeatureTrackBlockContext context, out double value);
    }
}
