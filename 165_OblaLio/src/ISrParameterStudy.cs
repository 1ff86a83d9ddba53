/*
 * Declares a parameter study under a solution as an evaluation/definition pair. It holds an
 * ordered list of ISrDesignParameter values and a map from design point number to pairs of
 * parameter and int. A results map takes each calculation to its doubles per design point. The
 * evaluation also tracks dirty design points and thumbnail bytes per design point. Both sides
 * carry a multi-dimensional sweep flag and three chart selections, held as IEvaluation on the
 * evaluation and as monikers on the definition, and both declare RebuildDesignPoints.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    public interface ISrParameterStudy : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISrParameterStudy>, IHasName
    {
        IMoniker<ISrParameterStudy> Moniker { get; }

        IMoniker<ISrParameterStudy> GetTargetMoniker(IEvalContext sourceContext);

        ISrParameterStudyDef Definition { get; }

        ISrParameterStudyDef DeletedDefinition { get; }

        ISpecialResultsSolution Parent { get; set; }
        IList<ISrDesignParameter> Parameters { get; }

        /// <summary>
        /// Design Point # to list of parameter values.
        /// </summary>
        IDictionary<int, ICollection<Pair<ISrDesignParameter, int>>> DesignPoints { get; }

        ICollection<int> DirtyDesignPoints { get; }

        /// <summary>
        /// Thumbnails are raw byte arrays keyed by design point number; SetThumbnail and
        /// GetThumbnail take that same number.
        /// </summary>
        IDictionary<int, byte[]> Thumbnails { get; }

        void SetThumbnail(int designPoint, byte[] image);

        byte[] GetThumbnail(int designPoint);

        void ClearThumbnails();

        /// <summary>
        /// Calculation to DP# to Value
        /// </summary>
        IDictionary<ISpecialResultsCalculation, IDictionary<int, double>> Results { get; }

        bool MultiDimensionalSweep { get; set; }

        IEvaluation ChartXAxisSelectedItem { get; set; }
        IEvaluation ChartYAxisSelectedItem { get; set; }
        IEvaluation ChartColorBySelectedItem { get; set; }

        void RebuildDesignPoints();
    }

    public interface ISrParameterStudyDef : IDefinition, ICloneable, ISpecialResultsDef
    {
        ISrParameterStudy GetEvaluation(IEvalContext context);

        new string Name { get; set; }

        IList<ISrDesignParameter> Parameters { get; }

        IDictionary<int, ICollection<Pair<ISrDesignParameter, int>>> DesignPoints { get; }

        IDictionary<ISpecialResultsCalculation, IDictionary<int, double>> Results { get; }

        IDictionary<int, byte[]> Thumbnails { get; }

        bool MultiDimensionalSweep { get; set; }

        IMoniker<IEvaluation> ChartXAxisSelectedItem { get; set; }
        IMoniker<IEvaluation> ChartYAxisSelectedItem { get; set; }
        IMoniker<IEvaluation> ChartColorBySelectedItem { get; set; }

        void RebuildDesignPoints();
    }
}
