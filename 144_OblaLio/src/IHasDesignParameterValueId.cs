/*
 * The current design parameter value id and the array of ids that are valid.
 */
namespace OblaLio
{
    internal interface IHasDesignParameterValueId
    {
        SrDesignParameterValueId[] ValidValueIds { get; }

        SrDesignParameterValueId ValueId { get; set; }
    }   
}
