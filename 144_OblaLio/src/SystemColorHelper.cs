namespace OblaLio
{
    /// <summary>
    /// The system colours as WPF brushes, for WPF content hosted in the program's forms (such as
    /// the time-varying boundary condition chart).
    /// </summary>
    internal static class SystemColorHelper
    {
        internal static class SystemColorsHelper
        {
            /// <summary>
            /// The brush of text on controls (a SolidColorBrush).
            /// </summary>
            public static System.Windows.Media.Brush ControlText
            {
                get { return System.Windows.SystemColors.ControlTextBrush; }
            }

            /// <summary>
            /// The brush of a control's face (a SolidColorBrush).
            /// </summary>
            public static System.Windows.Media.Brush Control
            {
                get { return System.Windows.SystemColors.ControlBrush; }
            }
        }
    }
}
