/*
 * A ribbon button that switches between Yes and No when clicked, shows the bitmap set for its
 * current state, and raises StateChanged with the new state after each click. The three bitmaps
 * and the state can be set in any order, because every setter refreshes the image. Mixed can be
 * reached only through State, and setting State never raises StateChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio
{
    [DefaultEvent("StateChanged")]
    public class LayerPropertyButton : ButtonItem
    {
        private PropertyState state;
        private Bitmap yesImage;
        private Bitmap noImage;
        private Bitmap mixedImage;

        public event LayerStateChangedEventHandler StateChanged;

        public LayerPropertyButton()
        {
            Name = "layerPropertyButton";
            CanCustomize = false;
            InitializeButton();
            Click += LayerPropertyButton_Click;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Click -= LayerPropertyButton_Click;

            base.Dispose(disposing);
        }

        private void InitializeButton()
        {
            GlobalItem = false;
            // The field already holds Yes, but Image is still null, so the guard in the setter
            // lets UpdateImage run.
            State = PropertyState.Yes;
            Tag = UICommandFormatAttributes.NoKeyTipsValidation;
            UpdateImage();
        }

        private static void LayerPropertyButton_Click(object sender, EventArgs e)
        {
            var button = sender as LayerPropertyButton;
            if (button == null)
                return;

            // Mixed falls to the else branch, so a click on a mixed button always makes it Yes.
            if (button.state == PropertyState.Yes)
                button.state = PropertyState.No;
            else
                button.state = PropertyState.Yes;

            button.UpdateImage();
            // The event comes after UpdateImage, so handlers see the image that matches the new
            // state.
            button.StateChanged?.Invoke(button, new LayerStateChangedEventArgs(button.state));
        }

        public PropertyState State
        {
            get { return state; }
            set
            {
                // This skips only when nothing would change; a null Image forces a refresh even
                // when the state is the same.
                if (state == value && Image != null)
                    return;

                state = value;
                UpdateImage();
            }
        }

        private void UpdateImage()
        {
            switch (state)
            {
                case PropertyState.Yes:
                    Image = yesImage;
                    break;
                case PropertyState.No:
                    Image = noImage;
                    break;
                case PropertyState.Mixed:
                    Image = mixedImage;
                    break;
            }
        }

        public Bitmap YesImage
        {
            get { return yesImage; }
            set
            {
                yesImage = value;
                UpdateImage();
            }
        }

        public Bitmap NoImage
        {
            get { return noImage; }
            set
            {
                noImage = value;
                UpdateImage();
            }
        }

        public Bitmap MixedImage
        {
            get { return mixedImage; }
            set
            {
                mixedImage = value;
                UpdateImage();
            }
        }

        public enum PropertyState
        {
            Yes = 0,
            No = 1,
            Mixed = 2
        }
    }
}
