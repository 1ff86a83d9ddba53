namespace Idf.Reader
{
    /// <summary>
    /// Placement state of a component; MCAD and ECAD also say which tool controls its placement.
    /// </summary>
    public enum PlacementStatus
    {
        //
        // Summary:
        //     Component is Placed
        PLACED,
        //
        // Summary:
        //     Component is Unplaced
        UNPLACED,
        //
        // Summary:
        //     (MCAD) Only MCAD determines that part's placement
        MCAD,

        //
        // Summary:
        //     (ECAD) Only ECAD determines that part's placement
        ECAD,

        //
        // Summary:
        //     A component an update adds; it stands placed (as a status the reader does not know is read)
        New = PLACED
    }
}
