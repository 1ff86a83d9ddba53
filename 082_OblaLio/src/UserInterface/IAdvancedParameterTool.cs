using OblaLio;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// An interface that allows the AdvancedParameterMeasure and AdvancedParameterModify commands
    /// to provide their custom behavior.
    /// </summary>
    public interface IAdvancedParameterTool
    {
        /// <summary>
        /// Script text run to measure the parameter.
        /// </summary>
        string MeasureScript { get; set; }

        /// <summary>
        /// Script text run to modify the parameter.
        /// </summary>
        string ModifyScript { get; set; }
    }
}
