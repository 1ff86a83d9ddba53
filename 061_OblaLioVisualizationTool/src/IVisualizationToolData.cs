using OblaLio.Geometry;

namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Stores data related only to a visualization tool and its handle group.
    /// Does not store any information about the Sim or what path the tool was created from,
    /// it simply stores all the data required for a visualization tool to have smooth two way
    /// data communication with its handle group.
    /// 
    /// This data does not depend on a VisOptions stub at any point.
    /// </summary>
    public interface IVisualizationToolData {
        /// <summary>
        /// Information about the tool's current position
        /// </summary>
        IFrame Frame { get; set; }

        /// <summary>
        /// Stored visibility; proxies apply it through SetVisibleFromData.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Marks the data of the tool that is currently active.
        /// </summary>
        bool IsActive { get; set; }

        /// <summary>
        /// Deletes this tool data's .Frame object.
        /// </summary>
        void Delete();

        /// <returns>
        /// true if this data is valid (not deleted)
        /// </returns>
        bool IsAlive();
    }
}
