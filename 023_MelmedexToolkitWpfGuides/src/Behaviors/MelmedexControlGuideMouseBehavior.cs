using System;
using System.Windows;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.Guides.Behaviors
{
    /// <summary>
    /// Kept by an element whose <see cref="MelmedexControlGuides.IsMouseListenerProperty"/> is set: while guides
    /// are showing, the element under the mouse becomes the one whose topic the element presents.
    /// </summary>
    public class MelmedexControlGuideMouseBehavior : IDisposable
    {
        private FrameworkElement _element;

        public MelmedexControlGuideMouseBehavior(FrameworkElement element)
        {
            _element = element;
            _element.PreviewMouseMove += OnPreviewMouseMove;
        }

        private void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (MelmedexControlGuides.GetIsShowingGuides(_element) && e.OriginalSource is DependencyObject source)
            {
                MelmedexControlGuides.SetActiveTopicFromElement(_element, source);
            }
        }

        public void Dispose()
        {
            if (_element != null)
            {
                _element.PreviewMouseMove -= OnPreviewMouseMove;
                _element = null;
            }
        }
    }
}
