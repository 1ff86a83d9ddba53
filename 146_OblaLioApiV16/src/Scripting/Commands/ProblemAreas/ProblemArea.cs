using System.Collections.Generic;

namespace OblaLio.Api.V16.Scripting.Commands.ProblemAreas
{
    /// <summary>
    /// Represents a problem area.
    /// </summary>
    public class ProblemArea
    {
        //Stores the doc objects to report issue with
        private readonly IList<IDocObject> _docObjects;

        /// <summary>
        /// Checks if the problem area is excluded.
        /// </summary>
        public bool Excluded { get; set; }

        /// <summary>
        /// Checks if none of the doc objects of the problem area has been deleted.
        /// </summary>
        public bool Alive
        {
            // A problem area with no doc objects counts as alive, because the loop never finds a
            // deleted one.
            get
            {
                foreach (var docObject in DocObjects)
                {
                    if (docObject.IsDeleted)
                        return false;
                }
                return true;
            }
            // The empty private setter ignores writes; Alive is always computed from DocObjects.
            private set { }
        }
        
        /// <summary>
        /// Checks if the problem area has been fixed.
        /// </summary>
        public bool Fixed { get; set; }

        /// <summary>
        /// Gets the doc objects related to this problem area.
        /// </summary>
        public IList<IDocObject> DocObjects { get { return _docObjects; } }

        /// <summary>
        /// Create a new instance of a ProblemArea.
        /// </summary>
        public ProblemArea(IList<IDocObject> objects)
        {
            // The list passed in is stored as is, so derived classes that add doc objects fill the
            // caller's list.
            _docObjects = objects;
            Fixed = false;
        }
    }
}
