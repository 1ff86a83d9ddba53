using System;
using System.Drawing;
using OblaLio.Sketch;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Context that has presentation and selection information.
    /// </summary>
    public interface IHasPresentation : INominalBodyCreationContext, IHasVisualOverrideProvider
    {
        /// <summary>
        /// the part or window the presentation originates at.
        /// </summary>
        IHasPresentation Master
        {
            // May point back to this same presentation when it is its own origin.
            get;
        }

        /// <summary>
        /// MasterPresentation in case of DesignContext and the presentation of the window in case of an ActiveSketch
        /// </summary>
        IPresentation Presentation
        {
            get;
        }

        /// <summary>
        /// The current layer on which objects will be created
        /// </summary>
        ILayer CurrentLayer
        {
            // Setting it raises CurrentLayerChanged.
            get; set;
        }

        /// <summary>
        /// Fires if current layer is changed
        /// </summary>
        event EventHandler CurrentLayerChanged;

        /// <summary>
        /// The layer of the current selection
        /// </summary>
        ILayer SelectedLayer
        {
            // Setting it raises SelectedLayerChanged.
            get; set;
        }

        /// <summary>
        /// Fires if selected layer is changed
        /// </summary>
        event EventHandler SelectedLayerChanged;

        /// <summary>
        /// The color of the current selection
        /// </summary>
        Color SelectedColor
        {
            // Setting it raises SelectedColorChanged.
            get; set;
        }

        /// <summary>
        /// Fires if selected color is changed
        /// </summary>
        event EventHandler SelectedColorChanged;

        /// <summary>
        /// The fill style of the current selection
        /// </summary>
        FillStyle? SelectedFillStyle
        {
            // Null stands for no single fill style.
            get; set;
        }

        /// <summary>
        /// Fires if selected fill style is changed
        /// </summary>
        event EventHandler SelectedFillStyleChanged;

        /// <summary>
        /// The <see cref="ILayer"/> to use with newly created bodies and cached sections
        /// </summary>
        ILayer CreationLayer { get; }

        /// <summary>
        /// The <see cref="Color"/> to use with newly created bodies and cached sections
        /// </summary>
        Color? CreationColor { get; }

        /// <summary>
        /// The <see cref="FillStyle"/> to use with newly created bodies and cached sections
        /// </summary>
        FillStyle? CreationFillStyle { get; }
    }
}
