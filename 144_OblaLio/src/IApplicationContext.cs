using System;
using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// What the main program offers the rest of the program through <see cref="Session.ApplicationContext"/>:
    /// the super sketch state, headless mode, the configuration file, the selected groups and the file drop filter.
    /// </summary>
    public interface IApplicationContext
    {
        /// <summary>
        /// The super sketch state.
        /// </summary>
        ISuperSketchContext SuperSketchContext { get; }

        /// <summary>
        /// True when the program runs without its main window shown.
        /// </summary>
        bool IsHeadless { get; }

        /// <summary>
        /// The path of the user's configuration file.
        /// </summary>
        string ConfigurationFilePath { get; }

        /// <summary>
        /// The ribbon tab shown first.
        /// </summary>
        string DefaultTabName { get; set; }

        /// <summary>
        /// True hides the annotation plane.
        /// </summary>
        bool HideAnnotationPlane { get; set; }

        /// <summary>
        /// The filter that files dropped on a window must match; null when none is set.
        /// </summary>
        string DragDropFileFilter { get; }

        /// <summary>
        /// The selected groups.
        /// </summary>
        ICollection<IEvaluation> SelectedGroups { get; set; }

        /// <summary>
        /// The selected groups changed.
        /// </summary>
        event EventHandler<ICollection<IEvaluation>> SelectedGroupChanged;

        /// <summary>
        /// Shows the main window's properties again.
        /// </summary>
        void RefreshMainFormProperties();

        /// <summary>
        /// Sets the filter that files dropped on a window must match.
        /// </summary>
        void SetDragDropFilePreSelection(string fileFilter);
    }
}
