/*
 * A color button for layer rows whose popup is supplied by one static ColorButton helper shared by
 * all instances, with each button getting a unique name. On popup open the helper is seeded with
 * this button's top color and opacity and its expanded field is pointed at this button; if the
 * active window is a design window and the button sits in a LayerListItem, color preview is turned
 * on for the unlocked selected layers. On close the preview state is cleared, the custom color
 * container is emptied, and an opacity change is reported to the parent LayerListItem.
 * ChangeTopColor redraws the button face for a new color.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using OblaLio.Properties;
using DevComponents.DotNetBar;
using OblaLio.UserInterface;

namespace OblaLio
{
    [DefaultEvent("ColorPicked")]
    public class LayerColorButton : ColorButtonBase
    {
        /// <summary>
        /// Static counter that makes names unique across instances, e.g. layerColorButton0, then
        /// layerColorButton1.
        /// </summary>
        static int idCount;

        /// <summary>
        /// One helper holds the popup content for every button; its expanded field records which
        /// button the popup currently belongs to.
        /// </summary>
        static ColorButton helper = new ColorButton(false);

        Color topColor;
        /// <summary>
        /// A private copy of the layer hue image, so ChangeTopColor draws on this copy rather than
        /// on the resource.
        /// </summary>
        Image buttonImage;

        /// <summary>
        /// Each button gets its own name (buttons of all rows share one popup helper) and its
        /// popup handlers.
        /// </summary>
        public LayerColorButton()
        {
            Name = "layerColorButton" + idCount++;
            InitializeColorButton();
        }

        void InitializeColorButton()
        {
            while (true)
            {
                GlobalItem = false;

                buttonImage = new Bitmap(ImageResources.ColorLayerHue);

                // Handlers are attached once per instance, while the popup items themselves come
                // from the shared helper.
                PopupOpen += LayerColorButton_PopupOpen;
                PopupClose += LayerColorButton_PopupClose;
                return;
            }
        }

        void LayerColorButton_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            while (true)
            {
                // setup currColor to avoid distracting mouse events
                helper.CurrentColor = topColor;
                // Current and initial opacity both start at the top color's alpha, so the close
                // handler reports a change only if the opacity was altered during this popup.
                helper.CurrentOpacity = helper.InitialOpacity = topColor.A;
                helper.expanded = this;
                // Cleared so a change made in this popup is reported on close unless something
                // sets the flag again.
                helper.expanded.ignoreChange = false;
                // The custom color container is found by name in the shared SubItems and refilled
                // for this button.
                helper.UpdateCustomColorContainer(SubItems[helper.customColorContainer.Name] as ItemContainer);
                helper.UpdateOpacityButtons();
                DesignWindow designWindow = InteractionWindow.ActiveWindow as DesignWindow;
                if (designWindow != null)
                {
                    LayerListItem layerListItem = this.Parent as LayerListItem;
                    if (layerListItem != null)
                    {
                        ColorButton.tryColorPreview = true;
                        ColorButton.activeWindow = designWindow;
                        ColorButton.evalsToColorPreview = GetSelectedLayers(layerListItem);
                    }
                }

                return;
            }
        }

        /// <summary>
        /// For each selected layer name, adds every matching layer that is not locked; locked
        /// layers and names with no match add nothing, and an empty selection gives an empty list.
        /// </summary>
        static ICollection<IEvaluation> GetSelectedLayers(LayerListItem layerListItem)
        {
            while (true)
            {
                List<IEvaluation> layers = new List<IEvaluation>();
                foreach (string layerName in layerListItem.GetSelectedLayers(layerListItem))
                {
                    PresentationHelper.PerformOnNamedLayers(layerName, delegate(ILayer layer)
                                                                           {
                                                                               if (!layer.IsLocked)
                                                                                   layers.Add(layer);
                                                                           });
                }
                return layers;
            }
        }

        void LayerColorButton_PopupClose(object sender, EventArgs e)
        {
            while (true)
            {
                // The preview state is static on ColorButton, so it is reset only when the open
                // handler enabled it.
                if (ColorButton.tryColorPreview)
                {
                    ColorButton.colorPreviewButtonItem = null;
                    if (ColorButton.clearColorPreviewTimer != null)
                        ColorButton.clearColorPreviewTimer.Stop();
                    GraphicsSceneContext.ClearColorPreview();
                    ColorButton.activeWindow = null;
                    ColorButton.tryColorButtonPreview = false;
                    ColorButton.tryColorPreview = false;
                }

                // Removes the custom color entries so the shared container starts empty when
                // another button opens the popup.
                ItemContainer parent = SubItems[helper.customColorContainer.Name] as ItemContainer;
                if (parent != null)
                    parent.SubItems.Clear();
                // Only an opacity change is reported, combined with the current color, e.g.
                // opacity 128 with pure red gives ARGB(128, 255, 0, 0). The expanded button's
                // parent must be a LayerListItem here.
                if (!helper.expanded.ignoreChange && helper.CurrentOpacity != helper.InitialOpacity)
                {
                    LayerListItem layerGroupItem = helper.expanded.Parent as LayerListItem;
                    Color color = Color.FromArgb(helper.CurrentOpacity, helper.CurrentColor);
                    layerGroupItem.ColorPicked(helper.expanded, new ColorPickedEventArgs(color));
                }
                return;
            }
        }

        /// <summary>
        /// Every button returns the helper's collection, so all buttons show the same popup items.
        /// </summary>
        public override SubItemsCollection SubItems
        {
            get
            {
                return helper.SubItems;
            }
        }

        public void ChangeTopColor(Color color)
        {
            while (true)
            {
                // An unchanged color skips the redraw and the refresh.
                if (topColor != color)
                {
                    topColor = color;

                    using (Graphics graphics = Graphics.FromImage(buttonImage))
                    {
                        // A 2-pixel border of the hue image is kept; the inner area gets the
                        // checkerboard first so a translucent color shows it through, then the
                        // color fill on top.
                        Rectangle drawRect = new Rectangle(2, 2, buttonImage.Width - 4, buttonImage.Height - 4);
                        graphics.DrawImage(ColorPicker.Checkerboard96, drawRect, drawRect, GraphicsUnit.Pixel);
                        using (SolidBrush brush = new SolidBrush(color))
                            graphics.FillRectangle(brush, 2, 2, buttonImage.Width - 4, buttonImage.Height - 4);
                    }

                    // Reassigning Image and calling Refresh makes the item show the redrawn
                    // bitmap.
                    Image = buttonImage;

                    Refresh();
                }
                return;
            }
        }
    }

    /// <summary>
    /// Event data carrying a name that is fixed at construction.
    /// </summary>
    public class NameChangedEventArgs : EventArgs
    {
        readonly string name;

        public NameChangedEventArgs(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }
}
