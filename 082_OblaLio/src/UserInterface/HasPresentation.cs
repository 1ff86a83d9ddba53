using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Provides default implementation of IHasPresentation which optionally
    /// maintains its state from another instance.
    /// </summary>
    /// <remarks>
    /// The HasPresentation class, and the IHasPresentation interface, were added to 
    /// provide an easy, generic mechanism to get presentation properties (the properties
    /// CurrentLayer, SelectedLayer, SelectedColor and SelectedFillStyle). Derived classes
    /// dispatch to the listed instance in the case they have a master (otherwise
    /// they maintain them locally). When CurrentLayer or SelectedLayer are changed, and the new value actually 
    /// differs from the old, the LayerChanged events are raised. When SelectedColor changes, SelectedColorChanged is raised.
    /// </remarks>
    public abstract class HasPresentation : DisposableWithNotify, IHasPresentation, INominalBodyCreationContext, IHasVisualOverrideProvider
    {
        private readonly IPresentation pres;
        private ILayer currentLayer;
        private ILayer selectedLayer;
        private Color selectedColor;
        private FillStyle? selectedFillStyle;

        public abstract IHasVisualOverride VisualOverrides
        {
            get;
        }

        /// <summary>
        /// Picks the layer new objects should go into. The current layer is kept while it exists,
        /// is not deleted and is visible under VisualOverrides; otherwise the first other visible
        /// layer of pres is returned. If no layer qualifies, the current layer is returned
        /// unchanged, even when it is null or deleted.
        /// </summary>
        private ILayer BestLayer(IPresentation pres)
        {
            Argument.IsNotNull("pres", pres);
            ILayer newLayer = this.currentLayer;
            if (this.currentLayer == null
                || this.currentLayer.IsDeleted
                || !AppearanceHelper.IsVisible(this.currentLayer, VisualOverrides))
            {
                foreach (ILayer layer in pres.Layers)
                {
                    // The current layer is skipped explicitly so an invisible current layer is
                    // never handed back as the replacement.
                    if (layer != this.currentLayer && AppearanceHelper.IsVisible(layer, VisualOverrides))
                    {
                        return layer;
                    }
                }
            }
            return newLayer;
        }

        /// <summary>
        /// Creates an IHasPresentatation that draws from another.
        /// </summary>
        /// <remarks>
        /// The IHasPresentation being created uses the properties CurrentLayer, 
        /// SelectedLayer, SelectedColor and SelectedFillStyle from another instance. If any one of these
        /// properties changes in the master, it is reported as changing in this instance.
        /// </remarks>
        protected HasPresentation(HasPresentation master)
        {
            // A slave instance keeps no presentation or layer state of its own; every property
            // reads and writes through the master. The pres field stays null, so only the master
            // path may be used.
            this.master = master;
            // Forwarding the master's change events makes a change made through any instance
            // sharing the master show up as a change on this instance too.
            master.CurrentLayerChanged += new EventHandler(master_CurrentLayerChanged);
            // The slave cannot outlive its master, so it disposes itself as soon as the master is
            // disposed.
            master.Disposed += new EventHandler(master_Disposed);
            master.SelectedColorChanged += new EventHandler(master_selectedColorChanged);
            master.SelectedFillStyleChanged += new EventHandler(master_selectedFillStyleChanged);
            master.SelectedLayerChanged += new EventHandler(master_selectedLayerChanged);
        }

        void master_CurrentLayerChanged(object sender, EventArgs e)
        {
            OnCurrentLayerChanged(e);
        }

        void master_Disposed(object sender, EventArgs e)
        {
            Dispose();
        }

        void master_selectedColorChanged(object sender, EventArgs e)
        {
            OnSelectedColorChanged(e);
        }
        void master_selectedFillStyleChanged(object sender, EventArgs e)
        {
            OnSelectedFillStyleChanged(e);
        }

        void master_selectedLayerChanged(object sender, EventArgs e)
        {
            OnSelectedLayerChanged(e);
        }

        /// <summary>
        /// Creates an IHasPresentatation that maintains its own state.
        /// </summary>
        protected HasPresentation(IPresentation pres)
        {
            // A standalone instance owns the layer, colour and fill style state. Color.Empty and a
            // null fill style mean "nothing chosen", which CreationColor and CreationFillStyle
            // report as null.
            Argument.IsNotNull("pres", pres);
            this.pres = pres;
            this.selectedColor = Color.Empty;
            this.selectedFillStyle = null;
            // After each session update, layers may have been deleted. The current layer is
            // repaired first so that the selected layer, if it also needs repair, falls back to
            // the already repaired current layer. The IsDisposed check stops a late callback from
            // touching an instance that has already been disposed.
            Session.Current.HandleUpdated(this, (a, b) =>
            {
                if (IsDisposed)
                {
                    return;
                }
                if (this.currentLayer == null || this.currentLayer.IsDeleted)
                {
                    CurrentLayer = BestLayer(pres);
                }
                if (this.selectedLayer == null || this.selectedLayer.IsDeleted)
                {
                    SelectedLayer = this.currentLayer;
                }
            });
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing from the master removes its references to this instance, so a disposed
            // slave is no longer reached through the master's events. Each removal uses a new
            // delegate that is equal to the one added, because the target and method match.
            base.Dispose(disposing);
            if (disposing && this.master != null)
            {
                master.CurrentLayerChanged -= new EventHandler(master_CurrentLayerChanged);
                master.Disposed -= new EventHandler(master_Disposed);
                master.SelectedColorChanged -= new EventHandler(master_selectedColorChanged);
                master.SelectedFillStyleChanged -= new EventHandler(master_selectedFillStyleChanged);
                master.SelectedLayerChanged -= new EventHandler(master_selectedLayerChanged);
            }
        }

        private readonly HasPresentation master;
        public IHasPresentation Master
        {
            get { return master;}
        }

        public IPresentation Presentation
        {
            get
            {
                if (this.master != null)
                {
                    return master.Presentation;
                }
                return pres;
            }
        }

        /// <summary>
        /// Gets or sets the layer into which objects will be created.
        /// </summary>
        public ILayer CurrentLayer
        {
            // A read can change state and raise CurrentLayerChanged: a missing, deleted or
            // invisible layer is replaced through the setter before it is returned.
            get
            {
                if (this.master != null)
                {
                    return this.master.CurrentLayer;
                }
                if (this.currentLayer == null
                    || this.currentLayer.IsDeleted
                    || !AppearanceHelper.IsVisible(this.currentLayer, VisualOverrides))
                {
                    CurrentLayer = BestLayer(pres);
                }
                return this.currentLayer;
            }

            set
            {
                if (this.master != null)
                {
                    this.master.CurrentLayer = value;
                    return;
                }
                // Assigning the same reference raises no event, so handlers run only on a real
                // change.
                if (value == this.currentLayer)
                {
                    return;
                }
                this.currentLayer = value;
                OnCurrentLayerChanged(EventArgs.Empty);
            }
        }


        /// <summary>
        /// Occurs when the CurrentLayer property is changed.
        /// </summary>
        /// <remarks>
        /// Note that this event is not raised when a new instance is constructed.
        /// </remarks>
        public event EventHandler CurrentLayerChanged;

        /// <summary>
        /// Raises the CurrentLayerChanged event.
        /// </summary>
        protected virtual void OnCurrentLayerChanged(EventArgs e)
        {
            if (CurrentLayerChanged != null)
            {
                CurrentLayerChanged(this, e);
            }
        }

        /// <summary>
        /// Gets or sets the layer into which selected objects will be placed when they are moved.
        /// </summary>
        public ILayer SelectedLayer
        {
            // A missing or deleted selected layer falls back to CurrentLayer. That read may in
            // turn repair the current layer, so a single get can raise both layer events.
            get
            {
                if (this.master != null)
                {
                    return this.master.SelectedLayer;
                }
                if (this.selectedLayer == null || this.selectedLayer.IsDeleted)
                {
                    SelectedLayer = this.CurrentLayer;
                }
                return this.selectedLayer;
            }

            set
            {
                if (this.master != null)
                {
                    this.master.SelectedLayer = value;
                    return;
                }
                if (value == this.selectedLayer)
                {
                    return;
                }
                this.selectedLayer = value;
                OnSelectedLayerChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs when the SelectedLayer property is changed.
        /// </summary>
        /// <remarks>
        /// Note that this event is not raised when a new instance is constructed.
        /// </remarks>
        public event EventHandler SelectedLayerChanged;

        /// <summary>
        /// Raises the SelectedLayerChanged event.
        /// </summary>
        protected virtual void OnSelectedLayerChanged(EventArgs e)
        {
            if (SelectedLayerChanged != null)
            {
                SelectedLayerChanged(this, e);
            }
        }


        /// <summary>
        /// Gets or sets the color used for selected objects.
        /// </summary>
        public Color SelectedColor
        {
            get
            {
                if (this.master != null)
                {
                    return this.master.SelectedColor;
                }
                return this.selectedColor;
            }

            set
            {
                if (this.master != null)
                {
                    this.master.SelectedColor = value;
                    return;
                }
                // Setting Color.Empty returns the instance to the "no colour chosen" state.
                if (value == this.selectedColor)
                {
                    return;
                }
                this.selectedColor = value;
                OnSelectedColorChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs when the SelectedColor property is changed.
        /// </summary>
        public event EventHandler SelectedColorChanged;

        /// <summary>
        /// Raises the SelectedColorChanged event.
        /// </summary>
        protected virtual void OnSelectedColorChanged(EventArgs e)
        {
            if (SelectedColorChanged != null)
            {
                SelectedColorChanged(this, e);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="FillStyle"/> used for selected objects.
        /// </summary>
        public FillStyle? SelectedFillStyle
        {
            get
            {
                if (this.master != null)
                {
                    return this.master.SelectedFillStyle;
                }
                return this.selectedFillStyle;
            }

            set
            {
                if (this.master != null)
                {
                    this.master.SelectedFillStyle = value;
                    return;
                }
                if (value == this.selectedFillStyle)
                {
                    return;
                }
                this.selectedFillStyle = value;
                OnSelectedFillStyleChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs when the SelectedFillStyle property is changed.
        /// </summary>
        public event EventHandler SelectedFillStyleChanged;

        /// <summary>
        /// Raises the SelectedFillStyleChanged event.
        /// </summary>
        protected virtual void OnSelectedFillStyleChanged(EventArgs e)
        {
            if (SelectedFillStyleChanged != null)
            {
                SelectedFillStyleChanged(this, e);
            }
        }

        /// <summary>
        /// Uses the raw fields rather than the repairing getters, so it raises no events and can
        /// return null or a deleted layer. The selected layer takes priority over the current
        /// layer.
        /// </summary>
        public ILayer CreationLayer
        {
            get
            {
                if (this.master != null)
                {
                    return this.master.CreationLayer;
                }

                return this.selectedLayer ?? this.currentLayer;
            }
        }
        public Color? CreationColor
        {
            get
            {
                if (this.master != null)
                {
                    return this.master.CreationColor;
                }

                // Color.Empty maps to null, meaning no colour override for created bodies.
                return this.selectedColor == Color.Empty ? null : (Color?)this.selectedColor;
            }
        }
        public FillStyle? CreationFillStyle
        {
            get
            {
                if (this.master != null)
                {
                    return this.master.CreationFillStyle;
                }

                // Both Unfilled and null map to null, so neither applies a fill style to created
                // bodies.
                return this.selectedFillStyle == FillStyle.Unfilled ? null : this.selectedFillStyle;
            }
        }
    }
}
