namespace DraveVia
{
    /// <summary>
    /// The solver's function identifiers as they are handed to native code.
    /// </summary>
    public class ProductFunctionIds
    {
        /// <summary>
        /// The identifier of a function that re-establishes every node of the model.
        /// </summary>
        public class ReestablishAllNodesIds
        {
        }

        /// <summary>
        /// The table of identifiers registered with a logging callback.
        /// </summary>
        internal struct FunctionIdsMap
        {
        }
    }
}
