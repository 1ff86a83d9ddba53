using System.Xml.Serialization;

namespace OblaLio
{
    public enum MultiViewProjection
    {
        /// <summary>
        /// Default is 0, which means neither first-angle nor third-angle has been chosen
        /// explicitly.
        /// </summary>
        Default = 0,
        FirstAngle = 1,
        ThirdAngle = 2,
        /// <summary>
        /// The projected views walk the cycle of orientations the other way round (an extra view on
        /// the left).
        /// </summary>
        ExtraLeft = 3,
        None = Default,
        /// <summary>
        /// A window of a single view (a drawing sheet) has no projection standard.
        /// </summary>
        Single = Default,
        /// <summary>
        /// First-angle projection with parametric view icons; it takes the first-angle views
        /// (046 DesignWindow).
        /// </summary>
        FirstAngleWithParametricIcons = 4,
        // The options page's spellings of the projection angles; the second and fourth angles take new numbers.
        First = FirstAngle,
        Third = ThirdAngle,
        Second = 5,
        Fourth = 6,
    }
}
