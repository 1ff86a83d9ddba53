using RalvoLio.ViewModels.Options;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RalvoLio.Controls.Options
{
    /// <summary>
    /// Interaction logic for ToolOptionsValidatingTextboxControl.xaml.  This is a potential control
    /// that doesn't depend on the toolkit at all.  It only references the melmedex.wpf.viewmodels.immersive.dll.  This
    /// can be copied out of the toolkit directories and used by any WPF project.
    /// </summary>
    public partial class ToolOptionsValidatingTextboxControl : UserControl, IWeakEventListener
    {
        #region Declarations

        /// <summary>
        /// Set by the template's TextBox when it loads. It stays null until then, and until it is
        /// set a validation request leaves IsValid unchanged.
        /// </summary>
        TextBox textBox;

        /// <summary>
        /// The constructor registers as a weak event handler for the validatetext event raised by the validatable datacontext
        /// </summary>
        public ToolOptionsValidatingTextboxControl()
        {
            InitializeComponent();
            // The weak registration follows the DataContext, so it is moved here on every change
            // rather than made once in the constructor.
            DataContextChanged += UserControl_DataContextChanged;
        }

        #endregion

        #region ViewModel

        /// <summary>
        /// This is null when the DataContext is not a validating view model, so every use checks
        /// for null first.
        /// </summary>
        private IToolOptionsValidatingInputViewModel ViewModel => DataContext as IToolOptionsValidatingInputViewModel;

        /// <summary>
        /// Moves the weak event registration for the validatetext event from the old datacontext to the new one
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var newViewModel = e.NewValue as IToolOptionsValidatingInputViewModel;
            var oldViewModel = e.OldValue as IToolOptionsValidatingInputViewModel;

            // Unregister the oldDataContext's weak event handler
            if (oldViewModel != null)
            {
                // The old view model is removed first. Without this, a control that was rebound
                // would still answer validation requests from its earlier view model.
                ValidationEventManager.RemoveListener(oldViewModel, this);
            }

            // Register the newDataContext's weak event handler
            if (newViewModel != null)
            {
                ValidationEventManager.AddListener(newViewModel, this);
            }
        }

        #endregion

        #region IWeakEventListener Interface

        /// <summary>
        /// Add own handling for the ValidationEventManager events
        /// </summary>
        /// <param name="managerType">The manager type</param>
        /// <param name="source">The source of the event</param>
        /// <param name="e">Event arguments</param>
        /// <returns>Whether the event was handled</returns>
        public bool ReceiveWeakEvent(Type managerType, object source, EventArgs e)
        {
            // Only ValidateText events that carry ValidationEventArgs are handled. Anything else
            // returns false.
            var viewModel = source as IToolOptionsValidatingInputViewModel;
            var args = e as ValidationEventArgs;
            if (viewModel != null && args != null)
            {
                if (textBox != null)
                {
                    var bindingExpr = textBox.GetBindingExpression(TextBox.TextProperty);
                    // The binding uses UpdateSourceTrigger=Explicit, so typed text reaches the
                    // view model only here. HasError is read only after the push, because
                    // ValidatesOnExceptions records a setter exception as a binding error.
                    bindingExpr.UpdateSource();
                    // IsValid is combined with AND, so several controls listening to one view
                    // model can each turn the result false but never turn it back to true.
                    args.IsValid = args.IsValid && !bindingExpr.HasError;
                }
                return true;
            }

            // event was not handled by this control
            return false;
        }

        #endregion

        #region Events

        private void textBox_Loaded(object sender, RoutedEventArgs e)
        {
            // The TextBox sits inside a DataTemplate, so it cannot be reached by name. It is
            // captured here when it loads.
            textBox = sender as TextBox;
        }

        private void textBox_MouseEnter(object sender, MouseEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.Previewing = true;
            }
        }

        private void textBox_MouseLeave(object sender, MouseEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.Previewing = false;
            }
        }

        #endregion
    }

    /// <summary>
    /// Helper class used to extend ValidationEvent supply
    /// </summary>
    internal class ValidationEventManager : WeakEventManager
    {
        /// <summary>
        /// Return the static current instance, or create a new one.
        /// </summary>
        public static ValidationEventManager CurrentManager
        {
            get
            {
                // One manager exists per manager type. It is created lazily and stored with
                // SetCurrentManager, so later calls find the same instance.
                Type managerType = typeof(ValidationEventManager);
                ValidationEventManager manager = GetCurrentManager(managerType) as ValidationEventManager;

                // at first use, create and register a new manager
                if (manager == null)
                {
                    manager = new ValidationEventManager();
                    SetCurrentManager(managerType, manager);
                }

                return manager;
            }
        }

        /// <summary>
        /// An association between the source and its listener through the custom event manager.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="listener">The listener.</param>
        public static void AddListener(IToolOptionsValidatingInputViewModel source, IWeakEventListener listener)
        {
            CurrentManager.ProtectedAddListener(source, listener);
        }

        /// <summary>
        /// Removes an association between the source and its listener through the custom event manager.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="listener">The listener.</param>
        public static void RemoveListener(IToolOptionsValidatingInputViewModel source, IWeakEventListener listener)
        {
            CurrentManager.ProtectedRemoveListener(source, listener);
        }

        // Register listener for validate text event
        protected override void StartListening(object source)
        {
            ((IToolOptionsValidatingInputViewModel)source).ValidateText += DeliverEvent;
        }

        // Unregister listener for validate text event
        protected override void StopListening(object source)
        {
            ((IToolOptionsValidatingInputViewModel)source).ValidateText -= DeliverEvent;
        }
    }
}
