/*
 * Immutable, serializable pair of a datum symbol and an optional material condition, both fixed at
 * construction; a null condition means no condition was given.
 */
using System;

namespace OblaLio.Api.V19
{
    [Serializable]
    public class DatumReference
    {
        private readonly string symbol;
        private readonly MaterialCondition? matCondition;

        public DatumReference(string symbol, MaterialCondition? matCondition)
        {
            this.symbol = symbol;
            this.matCondition = matCondition;
        }

        public string Symbol
        {
            get { return this.symbol; }
        }

        public MaterialCondition? MaterialCondition
        {
            get { return this.matCondition; }
        }
    }
}
