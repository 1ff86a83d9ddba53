using System;
using System.Windows;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.Guides.Behaviors
{
    /// <summary>
    /// Kept by an element whose <see cref="MelmedexControlGuides.IsKeyboardListenerProperty"/> is set: while guides
    /// are showing, Escape clears the active topic when the element exits on Escape.
    /// </summary>
    public class MelmedexControlGuideKeyboardBehavior : IDisposable
    {
        private FrameworkElement _element;

        public MelmedexControlGuideKeyboardBehavior(FrameworkElement element)
        {
            _element = element;
            _element.PreviewKeyDown += OnPreviewKeyDown;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape && MelmedexControlGuides.GetIsShowingGuides(_element) && MelmedexControlGuides.GetExitOnEscapePressed(_element))
            {
                MelmedexControlGuides.ClearActiveTopic(_element);
                e.Handled = true;
            }
        }

        public void Dispose()
        {
            if (_element != null)
            {
                _element.PreviewKeyDown -= OnPreviewKeyDown;
                _element = null;
            }
        }
    }
}
