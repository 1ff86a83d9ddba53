using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Represents a datum within a GD&amp;T set.
    /// </summary>
    [Serializable()]
    public class DatumReference
    {
        /// <summary>
        /// Both fields are fixed at construction, so an instance never changes after it is created.
        /// </summary>
        private readonly string symbol;
        /// <summary>
        /// Null means the datum has no material condition. This is kept separate from any enum
        /// value.
        /// </summary>
        private readonly MaterialCondition? matCondition;

        /// <summary>
        /// Initializes a new instance of the Datum class that has the 
        /// specified symbol and material condition.
        /// </summary>
        /// <param name="symbol">The symbol associated with this datum reference.</param>
        /// <param name="matCondition">The material condition associated with this datum reference.</param>
        public DatumReference(string symbol, MaterialCondition? matCondition)
        {
            this.symbol = symbol;
            this.matCondition = matCondition;
        }

        /// <summary>
        /// Gets the symbol associated with this instance.
        /// </summary>
        public string Symbol
        {
            get { return symbol; }
        }

        /// <summary>
        /// Gets the material condition associated with this instance.
        /// </summary>
        public MaterialCondition? MaterialCondition
        {
            get { return matCondition; }
        }
    }
}
