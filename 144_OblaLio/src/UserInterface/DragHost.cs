using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    #region LiveDrag objects

    /// <summary>
    /// Interface to be implemented by objects to be notified of Drag and Drop occurrences.
    /// </summary>
    public interface IDragHost : ICustomRender
    {
        /// <summary>
        /// Snap providers used while dragging, and whether snapping goes through the snap manager.
        /// </summary>
        ICollection<ISnapProvider> SnapProviders { get; }
        OblaLio.Sketch.ICurvePoint SingleDraggedCurvePoint { get; }
        bool UsesSnapManager { get; }
        
        bool RemoveDragHandles();

        /// <summary>
        /// Sets up draggers according to the cursorRay direction
        /// Only one dragger is active at a time
        /// </summary>
        /// <param name="cursorRay">Ray to determine which dragger should be active</param>
        void SetupDraggers(ILine cursorRay);


        /// <summary>
        /// Drags the responsible handle according to cursorRay
        /// </summary>
        /// <param name="cursorRay"></param>
        /// <returns>NULL if not Drag event or returns a list of all history events for dragging</returns>
        List<ICommand> Drag(ILine cursorRay);

        /// <summary>
        /// Checks if the dragger is attached to a change
        /// </summary>
        bool IsActive { get; }

        /// <summary>
        /// True if the view provider forces all views to be locked during a drag
        /// </summary>
        bool AllViewsLocked { get; }

        /// <summary>
        /// Used to update dimensions when dragging
        /// </summary>
        void UpdateDimensions();

        /// <summary>
        /// Adds the dimensions visited during the drag to the current set.
        /// </summary>
        void AddVisitedDimensions();

        /// <summary>
        /// Set right dimensions according to selected entities
        /// </summary>
        /// <param name="cartesian">True if cartesian component length, otherwise length</param>
        void SetupDimensions(bool cartesian);
    }

    /// <summary>
    /// Interface for being able to drag objects
    /// </summary>
    public interface IDragger
    {
        /// <summary>
        /// Entities this dragger moves. NoMultiDrag keeps it out of multi-object drags.
        /// </summary>
        ICollection<IEvaluation> HandledEntities { get; }
        bool NoMultiDrag { get; }
        /// <summary>
        /// Returns the history command for one drag step along the ray.
        /// </summary>
        ICommand Drag(ILine ray);
        bool UsesSnapManager { get; }        
    }

    #endregion 
}
