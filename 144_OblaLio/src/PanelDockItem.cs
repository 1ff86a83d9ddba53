using System.Drawing;
using DevComponents.DotNetBar;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Abstract class representing a dock item for a panel in the UI.
    /// Provides basic functionality to manage dock item activation and language updates.
    /// </summary>
    abstract class PanelDockItem : DockContainerItem, ISupportLanguageChange
    {
        /// <summary>
        /// Set only by Initialize; callers can use it to tell whether the visual setup has run.
        /// </summary>
        protected bool initialized = false;
        
        /// <summary>
        /// Gets the title text for the dock item.
        /// </summary>
        protected abstract string TitleText { get; }

        /// <summary>
        /// Constructs a new PanelDockItem with the specified internal name.
        /// </summary>
        /// <param name="internalName">The internal name of the dock item.</param>
        protected PanelDockItem(string internalName)
            : base(internalName)
        {
        }

        /// <summary>
        /// Initializes the dock item's visual properties and state.
        /// </summary>
        public void Initialize()
        {
            // Sets the DotNetBar style by its numeric value.
            Style = (eDotNetBarStyle)9;
            Text = TitleText;
            DefaultFloatingSize = new Size(300, 300);
            initialized = true;
        }

        bool allowActivation = true;
        
        /// <summary>
        /// Gets or sets a value indicating whether the dock item can be activated.
        /// </summary>
        public bool AllowActivation
        {
            get => allowActivation;
            set => allowActivation = value;
        }

        /// <summary>
        /// Gets extra padding associated with the control covered by this item.
        /// </summary>
        protected override Size ExtraControlPadding
        {
            get { return new Size(0, 0); }
        }
        
        /// <summary>
        /// Called when the mouse enters the dock item.
        /// </summary>
        public override void InternalMouseEnter()
        {
            base.InternalMouseEnter();
        }

        /// <summary>
        /// Activates the dock containing this dock item.
        /// </summary>
        public void Activate()
        {
            // Activation goes through the main form's docking manager.
            MainForm.MainFormManager.DockingManager.ActivateDockItem(this);
        }

        /// <summary>
        /// Gets the currently active interaction window.
        /// </summary>
        protected IInteractionWindow Window
        {
            // Resolved on every access, so it returns whichever window is active at that moment.
            get { return InteractionWindow.ActiveWindow; }
        }

        /// <summary>
        /// Updates the language for the dock item and its contents that support language change.
        /// </summary>
        public virtual void UpdateLanguage()
        {
            string title = TitleText;
            // An empty or null title leaves the current text in place.
            if (!string.IsNullOrEmpty(title))
                Text = title;

            (Control as ISupportLanguageChange)?.UpdateLanguage();
        }
    }
}
