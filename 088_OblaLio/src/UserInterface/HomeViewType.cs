namespace OblaLio.UserInterface
{
    /// <summary>
    /// Used in model views to describe the home view type
    /// </summary>
    public enum HomeViewType
    {
        /// <summary>
        /// The default home view has the view direction setup based on the depth between the top and bottom of the model bounding box
        /// and compensates for planar sketches and/or center of model objects.
        /// If the bounding box was flat, as in a plane in xz, then the y axis would be perpendicular to the plane. If the x axis dimension 
        /// were greater than the z dimension, the new home view direction would by default be set to -y. With the default view, the resulting
        /// view direction is not based on which view is currently active.  Looking at a xy plane from a bottom view, the new home view would 
        /// be oriented so you would also be staring at the xy plane.
        /// </summary>
        Default,
        HomeView = Default,
        /// <summary>
        /// The custom home view type has the home view set to the current view.  
        /// The setting does not change if the model changes or the window changes.
        /// </summary>
        Custom,
        /// <summary>
        /// The drawing window's spelling of Default.
        /// </summary>
        DefaultView = Default,
        /// <summary>
        /// The design window's spelling of Default: the home views are the window's initial projections.
        /// </summary>
        Initial = Default
    }
}
