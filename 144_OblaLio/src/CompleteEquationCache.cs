/*
 * Mutable holder that bundles a cached expression with its T, U and V intervals and a list of
 * named numeric parameters.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    internal class CompleteEquationCache
    {
        public OblaLio.Numeric.ExpressionBundle eqCache;
        public Interval intervalT;
        public Interval intervalU;
        public Interval intervalV;
        public IList<Tuple<string, double>> parameters;
    }
}
