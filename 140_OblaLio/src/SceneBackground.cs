using System;
using System.Xml.Serialization;
using System.Drawing;

namespace OblaLio
{
    public enum SceneBackground
    {
        /// <summary>
        /// Color is 0 and is therefore the default background.
        /// </summary>
        Color = 0,
        Gradient = 1,
        Environment = 2,
        Automatic = 3,
        Solid = Color,
        /// <summary>
        /// The light background (the display code tests for it by name); stored by name, so it has its own value.
        /// </summary>
        Light = 4,
        BackgroundGradient = Gradient,
        // A local background that follows the global setting.
        Default = 5,
        // The cockpit theme's name for the gradient background (run bottom to top by a vertical GradientType).
        BottomToTopGradient = Gradient,
    }
}
