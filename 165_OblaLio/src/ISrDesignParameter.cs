/*
 * Declares one parameter of a parameter study as an evaluation/definition pair. The definition
 * holds a moniker to the referenced evaluation, a start value, an end value, a step count, an
 * optional value type and id, and a Values map from design point number to value. Besides
 * GetEvaluation, the definition offers PopulateValues and IsValidValue; IsValidValue returns a
 * bool and hands back a validValue through its out parameter.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    public interface ISrDesignParameter : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISrDesignParameter>
    {
        IMoniker<ISrDesignParameter> Moniker { get; }

        IMoniker<ISrDesignParameter> GetTargetMoniker(IEvalContext sourceContext);

        ISrDesignParameterDef Definition { get; }

        ISrDesignParameterDef DeletedDefinition { get; }

        ISrParameterStudy Parent { get; set; }

        IEvaluation Reference { get; }

        /// <summary>
        /// Key is the numbered design point.
        /// Double is the value to be applied to the referenced evaluation at that design point.
        /// </summary>
        IDictionary<int, double> Values { get; }

        /// <summary>
        /// These are read-only on the evaluation; the definition is the side that exposes setters
        /// for them.
        /// </summary>
        double StartValue { get; }

        double EndValue { get; }

        int Steps { get; }

        DimensionValueType? ValueType { get; }

        SrDesignParameterValueId? ValueId { get; }
    }

    public interface ISrDesignParameterDef : IDefinition, ICloneable, ISpecialResultsDef
    {
        ISrDesignParameter GetEvaluation(IEvalContext context);

        IMoniker<IEvaluation> ReferenceMoniker { get; }

        IDictionary<int, double> Values { get; }

        double StartValue { get; set; }

        double EndValue { get; set; }

        int Steps { get; set; }

        DimensionValueType? ValueType { get; set; }

        SrDesignParameterValueId? ValueId { get; set; }

        void PopulateValues();

        bool IsValidValue(double value, out double validValue);
    }
}
