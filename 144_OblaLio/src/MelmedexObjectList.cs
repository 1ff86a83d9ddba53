using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Provides a collection of IEvaluation instances
    /// </summary>
    public class MelmedexObjectList : List<IEvaluation>
    {
        /// <summary>
        /// Adds nothing to the base list, so it starts empty and accepts duplicates and null
        /// entries.
        /// </summary>
        public MelmedexObjectList() : base()
        {
        }
    }

}
