using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A problem area that can be zoomed to, box selected, excluded from meshing and merged with
    /// others.
    /// </summary>
    public interface IProblemArea : IProblemAreaBase, System.ICloneable
    {
        /// <summary>
        /// A copy of this problem area (the fix handlers restore their undo states from copies).
        /// </summary>
        new IProblemArea Clone();

        /// <summary>
        /// For visuals, this returns the derived geometry of this problem area, that is, the 
        /// geometry our zoom system should include in its calculation of what's important to
        /// include in the view; must be solid model space because it's not context dependent
        /// </summary>
        Box ZoomBoundingBox { get; }
        
        /// <summary>
        /// Returns all the bodies belonging to this problem, irrespective of occurrence.
        /// </summary>
        ICollection<INominalBody> AllBodies { get; }
        
        /// <summary>
        /// Whether or not this problem should be considered available for Box Selection.
        /// </summary>
        bool ProvidesBoxSelection { get; }
        
        /// <summary>
        /// Tells whether the body is selected with the given box criteria.
        /// </summary>
        /// <param name="pickBoxInfo">contains info about the box</param>
        /// <returns>did this problem_area get selected</returns>
        bool IsBoxSelected(PickBoxInfo pickBoxInfo);

        /// <summary>
        /// An unnecessary problem doesn't effect the model adversely, but is excluded from
        /// meshing because of a rule we have.
        /// </summary>
        bool IsExcluded { get; set; }
        
        /// <summary>
        /// Whether this problem area can be merged with the other one.
        /// </summary>
        bool CanMerge(IProblemArea other);
    }
}
