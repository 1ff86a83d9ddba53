/*
 * Makes the text of a text block selectable with the mouse and copyable to the clipboard. A single
 * left press anchors a selection, each move repaints the range, and release or leaving the control
 * fixes the text and raises TextSelectedCallback. Double click or Ctrl+A selects everything.
 * Selection is shown only by painting TextElement.Background: DefaultBackgroundBrush over all
 * content, then SelectedTextBackgroundBrush over the chosen range. While text is selected the
 * control holds mouse capture, and a left press outside it or a loss of capture clears the
 * selection and detaches those handlers. The protected helpers take plain values, so the mouse and
 * key logic can be driven without real input events.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using Melmedex.Toolkit.Common.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.Primitives
{
    public class MelmedexSelectableTextBlock : MelmedexTextBlock
    {
        /// <summary>
        /// Carries the selected text; Text is null when a selection is cleared by an outside click
        /// or a loss of capture.
        /// </summary>
        public class TextSelectedEventArgs : EventArgs
        {
            public string Text { get; set; }
        }

        public delegate void TextSelectedHandler(object sender, TextSelectedEventArgs e);

        /// <summary>
        /// Raised when a selection is fixed (release, leave, select all) and when it is cleared,
        /// but not on the moves in between.
        /// </summary>
        public event TextSelectedHandler TextSelectedCallback;

        public static readonly RoutedCommand CopySelectedTextCommand;

        /// <summary>
        /// Read-only registration, so only this class can set the value through the private setter.
        /// </summary>
        private static readonly DependencyPropertyKey IsMouseOverWhenCapturedPropertyKey;

        public static readonly DependencyProperty IsMouseOverWhenCapturedProperty;
        
        /// <summary>
        /// True only while the mouse is captured and the latest hit test at the pointer landed on
        /// this control itself; it is reset to false whenever the capture handlers are torn down.
        /// </summary>
        public bool IsMouseOverWhenCaptured
        {
            get => (bool)GetValue(IsMouseOverWhenCapturedProperty);
            private set => SetValue(IsMouseOverWhenCapturedPropertyKey, value);
        }

        /// <summary>
        /// Painted over the whole content to erase an earlier highlight before a new one is drawn,
        /// and when a selection is cleared.
        /// </summary>
        public static readonly DependencyProperty DefaultBackgroundBrushProperty;

        public Brush DefaultBackgroundBrush
        {
            get => (Brush)GetValue(DefaultBackgroundBrushProperty);
            set => SetValue(DefaultBackgroundBrushProperty, value);
        }

        public static readonly DependencyProperty SelectedTextBackgroundBrushProperty;

        public Brush SelectedTextBackgroundBrush
        {
            get => (Brush)GetValue(SelectedTextBackgroundBrushProperty);
            set => SetValue(SelectedTextBackgroundBrushProperty, value);
        }

        /// <summary>
        /// Anchor taken at the press; _endSelectPosition follows the pointer and is recomputed on
        /// each update.
        /// </summary>
        private TextPointer _startSelectPosition;

        private TextPointer _endSelectPosition;

        /// <summary>
        /// Text of the last fixed selection; null or empty means nothing is selected, which
        /// disables the copy command and Ctrl+C.
        /// </summary>
        private string _selectedText;

        /// <summary>
        /// True from a single left press until release or leave; while true, updates repaint the
        /// highlight without fixing the text.
        /// </summary>
        private bool _selecting;

        /// <summary>
        /// While a context menu is open, the mouse helpers ignore input and capture loss does not
        /// clear the selection, so the right click that opened the menu keeps it.
        /// </summary>
        private bool _contextMenuOpen;

        /// <summary>
        /// True when the selection spans the whole content; it stops a further double click or
        /// Ctrl+A from running select all again.
        /// </summary>
        private bool _selectedAllText;

        /// <summary>
        /// The handler instances are kept so the same instances can be removed later; null means
        /// the handler is not attached.
        /// </summary>
        private MouseButtonEventHandler _captureOutsideClickHandler;

        private MouseEventHandler _lostMouseCaptureHandler;

        static MelmedexSelectableTextBlock()
        {
            CopySelectedTextCommand = new RoutedCommand("CopySelectedText", typeof(MelmedexSelectableTextBlock));

            IsMouseOverWhenCapturedPropertyKey = DependencyProperty.RegisterReadOnly("IsMouseOverWhenCaptured",
                                                                                     typeof(bool),
                                                                                     typeof(MelmedexSelectableTextBlock),
                                                                                     new FrameworkPropertyMetadata(false));

            IsMouseOverWhenCapturedProperty = IsMouseOverWhenCapturedPropertyKey.DependencyProperty;

            DefaultBackgroundBrushProperty = DependencyProperty.Register("DefaultBackgroundBrush",
                                                                         typeof(Brush),
                                                                         typeof(MelmedexSelectableTextBlock),
                                                                         new FrameworkPropertyMetadata(null));

            SelectedTextBackgroundBrushProperty = DependencyProperty.Register("SelectedTextBackgroundBrush",
                                                                              typeof(Brush),
                                                                              typeof(MelmedexSelectableTextBlock),
                                                                              new PropertyMetadata(null));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexSelectableTextBlock), new FrameworkPropertyMetadata(typeof(MelmedexSelectableTextBlock)));
        }

        public MelmedexSelectableTextBlock()
        {
            // The binding is per instance, and CanExecute is true only when _selectedText holds
            // text.
            CommandBindings.Add(new CommandBinding(CopySelectedTextCommand,
                                                   new ExecutedRoutedEventHandler(CopySelectedTextCommandExecuted),
                                                   new CanExecuteRoutedEventHandler(CanExecuteCopySelectedTextCommand)));
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            OnMouseDownHelper(e.GetPosition(this), e.ChangedButton, e.LeftButton, e.ClickCount);
        }

        protected void OnMouseDownHelper(Point mouseDownPoint, MouseButton changedButton, MouseButtonState mouseButtonState, int clickCount)
        {
            // Trace of a double click: the first press (count 1) starts a drag, and its release
            // fixes an empty selection and releases capture; the second press (count 2) runs
            // SelectAllText, which clears _selecting so the following release changes nothing.
            if (clickCount == 2 && !_contextMenuOpen && !_selectedAllText && changedButton == MouseButton.Left && mouseButtonState == MouseButtonState.Pressed)
            {
                SelectAllText();
            }
            else if (clickCount == 1 && !_contextMenuOpen && changedButton == MouseButton.Left && mouseButtonState == MouseButtonState.Pressed)
            {
                _selecting = true;
                // Any earlier highlight is erased before the new anchor is taken.
                var selectRange = new TextRange(this.ContentStart, this.ContentEnd);
                selectRange.ApplyPropertyValue(TextElement.BackgroundProperty, this.DefaultBackgroundBrush);
                _startSelectPosition = GetPositionFromPoint(mouseDownPoint, true);
            }
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);
            OnMouseUpHelper(e.GetPosition(this), e.ChangedButton, e.LeftButton);
        }

        protected void OnMouseUpHelper(Point mouseUpPoint, MouseButton changedButton, MouseButtonState mouseButtonState)
        {
            if (_selecting && !_contextMenuOpen && changedButton == MouseButton.Left && mouseButtonState == MouseButtonState.Released)
            {
                _selecting = false;
                UpdateSelectedText(mouseUpPoint);
            }

            // Focus is taken on every mouse up so that Ctrl+A and Ctrl+C reach OnKeyDown.
            Focus();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            OnMouseMoveHelper(e.GetPosition(this), IsMouseCaptured);
        }

        protected void OnMouseMoveHelper(Point mouseMovePoint, bool isMouseCaptured)
        {
            // During a drag each move repaints the range, but _selecting stays true so the
            // selected text is not fixed yet.
            if (_selecting && !_contextMenuOpen)
            {
                UpdateSelectedText(mouseMovePoint);
            }

            // Only recomputed while captured; otherwise the value stays as it was last set.
            if (isMouseCaptured)
            {
                var isMouseOverWhenCaptured = false;
                // The result callback stops at the first visual hit and only counts it when it is
                // this control, so a hit on a child element does not count as over.
                VisualTreeHelper.HitTest(this,
                                         d => HitTestFilterBehavior.Continue,
                                         ht =>
                                         {
                                             if (ht.VisualHit == this)
                                             {
                                                 isMouseOverWhenCaptured = true;
                                             }

                                             return HitTestResultBehavior.Stop;
                                         },
                                         new PointHitTestParameters(mouseMovePoint));

                IsMouseOverWhenCaptured = isMouseOverWhenCaptured;
            }
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            OnMouseLeaveHelper(e.GetPosition(this));
        }

        protected void OnMouseLeaveHelper(Point mouseLeavePoint)
        {
            // Leaving the control ends the drag at the leave point, fixing the selection as if the
            // button had been released there.
            if (_selecting && !_contextMenuOpen)
            {
                _selecting = false;
                UpdateSelectedText(mouseLeavePoint);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            OnKeyDownHelper(e.Key, Keyboard.Modifiers.HasFlag(ModifierKeys.Control));
        }

        protected void OnKeyDownHelper(Key keyPressed, bool isCtrlKeyPressed)
        {
            // Ctrl+A selects everything unless everything is already selected; Ctrl+C copies only
            // when a non-empty selection exists.
            if (!_selectedAllText & isCtrlKeyPressed && keyPressed == Key.A)
            {
                SelectAllText();
            }
            else if (!String.IsNullOrEmpty(_selectedText) & isCtrlKeyPressed && keyPressed == Key.C)
            {
                Clipboard.SetText(_selectedText);
            }            
        }

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            OnContextMenuOpeningHelper();
            base.OnContextMenuOpening(e);
        }

        protected void OnContextMenuOpeningHelper()
        {
            // Suspends selection handling until OnContextMenuClosingHelper clears the flag.
            _contextMenuOpen = true;
        }

        protected override void OnContextMenuClosing(ContextMenuEventArgs e)
        {
            base.OnContextMenuClosing(e);
            OnContextMenuClosingHelper();
        }

        protected void OnContextMenuClosingHelper()
        {
            // if text is selected, capture mouse and attach event handler to detect when selecting text again or clicking away so we can disable copy command
            if (!String.IsNullOrEmpty(_selectedText))
            {
                // Capture loss while the menu was open removed the outside-click handler, so it is
                // attached again here; the lost-capture handler is left as it was.
                Mouse.Capture(this, CaptureMode.SubTree);
                _captureOutsideClickHandler = new MouseButtonEventHandler(PreviewMouseDownOutsideCapturedElementHandler);
                AddHandler(Mouse.PreviewMouseDownOutsideCapturedElementEvent, _captureOutsideClickHandler, true);
            }

            _contextMenuOpen = false;
        }

        private void CopySelectedTextCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Copies the last fixed selection; CanExecuteCopySelectedTextCommand gates this on a
            // non-empty selection.
            Clipboard.SetText(_selectedText);
        }

        private void CanExecuteCopySelectedTextCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = !String.IsNullOrEmpty(_selectedText);
        }

        private void UpdateSelectedText(Point mouseMovePoint)
        {
            // The whole content is reset to the default brush first, so only the range between
            // anchor and current point stays highlighted.
            _endSelectPosition = GetPositionFromPoint(mouseMovePoint, true);

            var selectRange = new TextRange(this.ContentStart, this.ContentEnd);
            selectRange.ApplyPropertyValue(TextElement.BackgroundProperty, this.DefaultBackgroundBrush);

            selectRange = new TextRange(_startSelectPosition, _endSelectPosition);
            selectRange.ApplyPropertyValue(TextElement.BackgroundProperty, this.SelectedTextBackgroundBrush);

            // Only a finished drag (release or leave) fixes the text; moves during a drag stop
            // after repainting.
            if (!_selecting)
            {
                _selectedText = selectRange.Text;
                TextSelectedCallback?.Invoke(this, new TextSelectedEventArgs() { Text = _selectedText });

                // A drag that runs exactly from ContentStart to ContentEnd counts as select all,
                // just like a double click.
                _selectedAllText = _startSelectPosition.CompareTo(this.ContentStart) == 0 && _endSelectPosition.CompareTo(this.ContentEnd) == 0;

                // if text selected, capture mouse and attach event handlers to detect when selecting text again or clicking away so we can disable copy command
                if (!String.IsNullOrEmpty(_selectedText))
                {
                    Mouse.Capture(this, CaptureMode.SubTree);
                    _captureOutsideClickHandler = new MouseButtonEventHandler(PreviewMouseDownOutsideCapturedElementHandler);
                    _lostMouseCaptureHandler = new MouseEventHandler(LostMouseCaptureEventHandler);
                    // Registered with handledEventsToo set, so they run even when another element
                    // already handled the event.
                    AddHandler(Mouse.PreviewMouseDownOutsideCapturedElementEvent, _captureOutsideClickHandler, true);
                    AddHandler(Mouse.LostMouseCaptureEvent, _lostMouseCaptureHandler, true);
                }
                // if no text selected, release mouse capture and remove our mouse handlers
                else
                {
                    // An empty range, such as a click without a drag where start and end coincide,
                    // releases capture and detaches both handlers.
                    ReleaseMouseCapture();
                    if (_captureOutsideClickHandler != null)
                    {
                        RemoveHandler(Mouse.PreviewMouseDownOutsideCapturedElementEvent, _captureOutsideClickHandler);
                        _captureOutsideClickHandler = null;
                    }
                    if (_lostMouseCaptureHandler != null)
                    {
                        RemoveHandler(Mouse.LostMouseCaptureEvent, _lostMouseCaptureHandler);
                        _lostMouseCaptureHandler = null;
                    }
                    IsMouseOverWhenCaptured = false;
                }
            }
        }

        private void SelectAllText()
        {
            // Clearing _selecting keeps the release after a double click from running
            // UpdateSelectedText over this selection.
            _selecting = false;

            var selectRange = new TextRange(this.ContentStart, this.ContentEnd);
            selectRange.ApplyPropertyValue(TextElement.BackgroundProperty, this.SelectedTextBackgroundBrush);

            _selectedText = selectRange.Text;
            TextSelectedCallback?.Invoke(this, new TextSelectedEventArgs() { Text = _selectedText });

            _selectedAllText = true;

            // Capture and both handlers are added only when not already present, so repeated calls
            // do not register duplicates.
            if (!IsMouseCaptured)
            {
                Mouse.Capture(this, CaptureMode.SubTree);
            }

            if (_captureOutsideClickHandler == null)
            {
                _captureOutsideClickHandler = new MouseButtonEventHandler(PreviewMouseDownOutsideCapturedElementHandler);
                AddHandler(Mouse.PreviewMouseDownOutsideCapturedElementEvent, _captureOutsideClickHandler, true);
            }

            if (_lostMouseCaptureHandler == null)
            {
                _lostMouseCaptureHandler = new MouseEventHandler(LostMouseCaptureEventHandler);
                AddHandler(Mouse.LostMouseCaptureEvent, _lostMouseCaptureHandler, true);
            }
        }
        
        private void PreviewMouseDownOutsideCapturedElementHandler(object sender, MouseButtonEventArgs e)
        {
            // Only a left press outside clears the selection; other buttons pressed outside leave
            // it and its capture in place.
            if (!String.IsNullOrEmpty(_selectedText) && e.ChangedButton == MouseButton.Left)
            {
                var selectRange = new TextRange(this.ContentStart, this.ContentEnd);
                selectRange.ApplyPropertyValue(TextElement.BackgroundProperty, this.DefaultBackgroundBrush);

                // The text is cleared before capture is released, so if the lost-capture handler
                // runs it finds no text and does not clear again.
                _selectedText = null;
                TextSelectedCallback?.Invoke(this, new TextSelectedEventArgs() { Text = _selectedText });

                _selectedAllText = false;

                ReleaseMouseCapture();
                if (_captureOutsideClickHandler != null)
                {
                    RemoveHandler(Mouse.PreviewMouseDownOutsideCapturedElementEvent, _captureOutsideClickHandler);
                    _captureOutsideClickHandler = null;
                }
                if (_lostMouseCaptureHandler != null)
                {
                    RemoveHandler(Mouse.LostMouseCaptureEvent, _lostMouseCaptureHandler);
                    _lostMouseCaptureHandler = null;
                }
                IsMouseOverWhenCaptured = false;
            }
        }

        private void LostMouseCaptureEventHandler(object sender, MouseEventArgs e)
        {
            // lostMouseCapture called when right clicking on menu, skip handling this as we'll clear if the menu completly closes
            if (!String.IsNullOrEmpty(_selectedText) && !_contextMenuOpen)
            {
                var selectRange = new TextRange(this.ContentStart, this.ContentEnd);
                selectRange.ApplyPropertyValue(TextElement.BackgroundProperty, this.DefaultBackgroundBrush);

                _selectedText = null;
                TextSelectedCallback?.Invoke(this, new TextSelectedEventArgs() { Text = _selectedText });

                _selectedAllText = false;

                // The lost-capture handler is only detached after it actually cleared a selection;
                // while a menu is open it stays attached, so a later loss after the menu closes
                // still clears.
                if (_lostMouseCaptureHandler != null)
                {
                    RemoveHandler(Mouse.LostMouseCaptureEvent, _lostMouseCaptureHandler);
                    _lostMouseCaptureHandler = null;
                }
            }

            // The outside-click handler is detached on every capture loss, including the one when
            // a context menu opens.
            if (_captureOutsideClickHandler != null)
            {
                RemoveHandler(Mouse.PreviewMouseDownOutsideCapturedElementEvent, _captureOutsideClickHandler);
                _captureOutsideClickHandler = null;
            }

            IsMouseOverWhenCaptured = false;
        }
    }
}
