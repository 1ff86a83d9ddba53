namespace OblaLio
{
    /// <summary> Represents an interface for DesignCopyTo </summary>
    /// 
    /// <since>4.1</since>
    public interface ICopyToNewParent<TParent> : IEvaluation where TParent : IEvaluation
    {
        /// <summary>Copy to a new Part.</summary>
        /// 
        /// <param name = "newParent">New object's parent</param>
        /// <param name = "sameName">True means copied object shares the name with origin object, False means it has different name.source object object</param>
        /// <param name = "mapTable">Stores the map of source object and copied object</param>
        /// <since>4.1</since>
        void Copy(TParent newParent, bool sameName = false, ICopyMappingTable mapTable = null);
    }
}
