namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tool to overlap faces created by fix small faces
    /// </summary>
    internal class FixOverlapFacesTool : BaseFixTool<FixOverlapFacesHandler>
    {
        /// <summary>
        /// constructs the tool and its handler
        /// </summary>
        public FixOverlapFacesTool(IInteractionWindow window) : base(window)
        {

        }
    }
}
