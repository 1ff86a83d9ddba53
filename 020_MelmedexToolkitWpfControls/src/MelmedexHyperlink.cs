/*
 * Hyperlink that copies its IsMouseOver state into a Previewing dependency property and carries a
 * HyperlinkTreatment value for styles to read. Every constructor registers the same mouse-over
 * callback, so Previewing follows the pointer whichever overload creates the link, and the static
 * constructor makes the default style lookup use this type.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;

namespace Melmedex.Toolkit.Wpf.Controls
{
    public class MelmedexHyperlink : Hyperlink
    {
        /// <summary>
        /// Defaults to false; the IsMouseOver callback writes it on each change, so setting it by
        /// hand holds only until the pointer next enters or leaves.
        /// </summary>
        public static readonly DependencyProperty PreviewingProperty = DependencyProperty.Register("Previewing", typeof(bool), typeof(MelmedexHyperlink), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty HyperlinkTreatmentProperty = DependencyProperty.Register("HyperlinkTreatment", typeof(MelmedexHyperlinkTreatment), typeof(MelmedexHyperlink), new FrameworkPropertyMetadata(MelmedexHyperlinkTreatment.Default));

        static MelmedexHyperlink()
        {
            // With this key, a theme style targeting MelmedexHyperlink is used in place of the
            // base Hyperlink style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHyperlink), new FrameworkPropertyMetadata(typeof(MelmedexHyperlink)));
        }

        public MelmedexHyperlink()
        {
            AddIsMouseOverPropertyChangedCallback();
        }

        public MelmedexHyperlink(Inline childInline)
            : base(childInline)
        {
            AddIsMouseOverPropertyChangedCallback();
        }

        public MelmedexHyperlink(Inline childInline, TextPointer insertionPosition)
            : base(childInline, insertionPosition)
        {
            AddIsMouseOverPropertyChangedCallback();
        }

        public MelmedexHyperlink(TextPointer start, TextPointer end)
            : base(start, end)
        {
            AddIsMouseOverPropertyChangedCallback();
        }

        public bool Previewing
        {
            get
            {
                return (bool)GetValue(PreviewingProperty);
            }
            set
            {
                SetValue(PreviewingProperty, value);
            }
        }

        public MelmedexHyperlinkTreatment HyperlinkTreatment
        {
            get
            {
                return (MelmedexHyperlinkTreatment)GetValue(HyperlinkTreatmentProperty);
            }
            set
            {
                SetValue(HyperlinkTreatmentProperty, value);
            }
        }

        /// <summary>
        /// IsMouseOver has no overridable change hook on Hyperlink, so a descriptor callback copies
        /// it into Previewing. The callback is attached to this instance, detached when it is
        /// unloaded and attached again when it is loaded.
        /// </summary>
        private void AddIsMouseOverPropertyChangedCallback()
        {
            // When the descriptor is null no callback is attached, and Previewing never changes on
            // its own.
            DependencyPropertyDescriptor isMouseOverDescriptor = DependencyPropertyDescriptor.FromProperty(IsMouseOverProperty, typeof(MelmedexHyperlink));
            if (isMouseOverDescriptor != null)
            {
                EventHandler isMouseOverChanged = (s, e) => { Previewing = IsMouseOver; };
                isMouseOverDescriptor.AddValueChanged(this, isMouseOverChanged);
                // Removing before adding keeps a single registration: the first Loaded arrives
                // while the constructor's registration is still attached, and a later reload
                // follows an Unloaded removal.
                Loaded += (s, e) =>
                {
                    isMouseOverDescriptor.RemoveValueChanged(this, isMouseOverChanged);
                    isMouseOverDescriptor.AddValueChanged(this, isMouseOverChanged);
                };
                // Detaching on Unloaded stops the descriptor from calling back into a link that
                // has left the tree.
                Unloaded += (s, e) => isMouseOverDescriptor.RemoveValueChanged(this, isMouseOverChanged);
            }
        }
    }
}
