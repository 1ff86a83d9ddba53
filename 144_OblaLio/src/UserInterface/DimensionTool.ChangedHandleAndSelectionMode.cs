using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Inference;
using OblaLio.Numeric;
using OblaLio.Ribbon.V23;
using int64 = System.Int64;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Allows decoupling dimension creation by different paths from the user
    /// interface control thats owns them.
    /// </summary>
    public interface DimensionChangedHandle
    {
        /// <summary>
        /// Receives the new dimension value from whichever path made the change.
        /// </summary>
        void DimensionChanged(object sender, ValueChangedEventArgs<double> e);
    }

    /// <summary>
    /// Operational mode of the dimension tool.  Determines the "scope" of the tool's
    /// updates.
    /// </summary>
    public enum DimensionToolSelectionMode
    {
        /// <summary>
        /// Normal limits updates to the selection, while Bodies widens them to whole bodies.
        /// </summary>
        Normal,
        Bodies,
    }
}
