namespace OblaLio
{
    using Matrix = Geometry.Matrix;
    using System;

    #region Public Classes

    
    /// <summary>
    /// A car Grid object.
    /// </summary>
    public class CarGrid : Evaluation, ICarGrid
    {
        
        /// <summary>
        /// The initial-built reference frame.
        /// </summary>
        /// <remarks>
        /// As this example is simple, will match the car definition.
        /// </remarks>
        public static readonly Geometry.IFrame InitialCarGridFrame = Geometry.Frame.World;

        #region Public Methods
        
        /// <summary>
        /// Create a new instance of a car Grid as a child of the part.
        /// </summary>
        /// <param name="parent">
        /// The parent <see cref="IPart"/> of this car Grid.
        /// </param>
        /// <returns>
        /// An evaluation of a car Grid added to the specified parent.
        /// </returns>
        public static ICarGrid Create(IPart parent)
        {
            Argument.IsNotNull("parent", parent);

            // The new definition is attached under the parent's definition. The evaluation is then
            // fetched in the parent's context, so the returned grid lives in the same context as
            // the parent. The parent must not be null, because both of its properties are read
            // here.
            CarGridDef def = new CarGridDef(parent.Definition);
            return def.GetEvaluation(parent.Context);
        }


        #endregion

        #region Internal and protected members

        
        /// <summary>
        /// Create a new car Grid evaluation.
        /// </summary>
        /// <param name="context">The <see cref="IEvalContext"/> in which this
        /// evaluation and all its invariant children,
        /// occurrences, and evaluations-of-occurrences must reside. Required.
        /// </param>
        /// <param name="def">The car Grid <see cref="ICarGridDef"/>, from which
        /// this evaluation will be created. Required.
        /// </param>
        protected internal CarGrid(IEvalContext context, ICarGridDef def) : base(context, def)
        {
        }

        #endregion

        #region Public Methods

        
        /// <summary>
        /// Get the target moniker relative to the specified evaluation context.
        /// </summary>
        /// <param name="sourceContext">
        /// Source context to make the monikers relative to.
        /// </param>
        /// <returns>
        /// The target's moniker.
        /// </returns>
        /// <remarks>
        /// Only used internally by OblaLio.  It does not typically do what the
        /// user expects it to do.
        /// </remarks>
        public IMoniker<ICarGrid> GetTargetMoniker(IEvalContext sourceContext)
        {
            // The moniker is made relative to the caller's context, unlike Moniker, which uses
            // this grid's own context.
            return this.GetMoniker<ICarGrid>(sourceContext);
        }


        #endregion

        #region Public Properties

        
        /// <summary>
        /// Gets the moniker of this <see cref="ICarGrid"/>.
        /// </summary>
        public IMoniker<ICarGrid> Moniker
        {
            get
            {
                return this.GetMoniker<ICarGrid>(this.Context);
            }
        }


        /// <summary>
        /// Gets the definition used to evaluate this car Grid.
        /// </summary>
        public new ICarGridDef Definition
        {
            get
            {
                // The constructor only accepts an ICarGridDef, so this cast holds for definitions
                // supplied through it.
                return (ICarGridDef)base.Definition;
            }
        }

        
        /// <summary>
        /// Get or set the parent <see cref="IEvaluation"/>.
        /// </summary>
        /// <remarks>
        /// Enclosing Evaluation can only be changed in a PlainEvalContext. Will throw an
        /// exception if the value passed in does not have the same evaluation context
        /// as the car Grid.
        /// </remarks>
        public new IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        #endregion

        #region Internal and protected members

        
        /// <summary>
        /// Create an occurrence for this car Grid.
        /// </summary>
        /// <param name="instance">The <see cref="IInstance"/> this occurrence will see.  Required.
        /// </param>
        /// <remarks>
        /// Only used internally by OblaLio.
        /// </remarks>
        public override sealed IOccurrence CreateOccurrence(IInstance instance)
        {
            // Occurrences need a transform placement. Passing any other kind of IInstance throws
            // InvalidCastException.
            return new CarGridOcc((ITransformInstance)instance, this);
        }


        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="state">For internal use only</param>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        #endregion

        #region Layered implementation

        /// <summary>
        /// Must be cached since Layer implementations are supposed to not behave like General
        /// Evaluations. This is for performance.
        /// </summary>
        private ILayer cachedLayer;

        /// <summary>
        /// Gets or sets the <see cref="ILayer"/> assigned to this car Grid.
        /// </summary>
        public ILayer Layer
        {
            get
            {
                // The cached layer is passed back in and replaced on every read, so callers never
                // see a stale layer without a call to the helper.
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                // The field keeps whatever the helper returns, not necessarily the value that was
                // passed in.
                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }

        /// <summary>
        /// Gets whether the layer assignment of this car Grid is read-only.
        /// </summary>
        public bool IsLayerReadOnly
        {
            get
            {
                // Layer assignment is always writable, even though line style, line weight and
                // locking cannot be set directly.
                return false;
            }
        }

        /// <summary>
        /// Locking is not supported. The grid always reports itself unlocked, and any attempt to
        /// set the flag throws.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return false;
            }
            set
            {
                throw Error.NotSupportedException(this);
            }
        }

        /// <summary>
        /// Gets the inheritable line style.  The line style is derived from the
        /// layer if not explicitly set.
        /// </summary>
        public ILineStyle LineStyle
        {
            get
            {
                // Line style always comes from the current layer, and there is no per-object
                // value. Each read goes through Layer, which refreshes the cached layer first.
                return Layer.LineStyle;
            }
            set
            {
                throw Error.NotSupportedException(this);
            }
        }

        /// <summary>
        /// Gets the inheritable line weight.  The line weight is derived from the
        /// layer if not explicitly set.
        /// </summary>
        public LineWeight LineWeight
        {
            get
            {
                // Line weight follows the layer in the same way as line style, and its setter
                // likewise throws.
                return Layer.LineWeight;
            }
            set
            {
                throw Error.NotSupportedException(this);
            }
        }


        /// <summary>
        /// Gets or sets the override color for this car Grid.
        /// </summary>
        public System.Drawing.Color? MasterOverrideColor
        {
            get
            {
                // The override colour is kept on the shared definition, so every evaluation and
                // occurrence of that definition reads and writes the same value. The cast throws
                // if the definition does not implement IHasMasterColorDef.
                return ((IHasMasterColorDef)this.Definition).MasterOverrideColor;
            }
            set
            {
                ((IHasMasterColorDef)this.Definition).MasterOverrideColor = value;
            }
        }


        #endregion

        #region DataState

        /// <summary>
        /// Must be cached since DataState implementations are supposed to not behave
        /// like General Evaluations. This is for performance.
        /// </summary>
        private CachedDataState cachedDataState;

        /// <summary>
        /// Ensures that the data state object is up-to-date.
        /// </summary>
        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }


        /// <summary>
        /// Ensure that this object is in an up-to-date state.
        /// </summary>
        /// <remarks>
        /// Update is called before any data is accessed.
        /// </remarks>
        public new void Update()
        {
            base.Update();
        }

        #endregion
    
        public Geometry.IFrame Frame
        {
            get
            {
                // Always the shared static world frame, whatever the parent or the placement.
                // Occurrences add their own transform on top of this, so this value must stay
                // expressed in the containing part's frame.
                return InitialCarGridFrame;
            }
        }
    }
    


    /// <summary>
    /// An instanced car Grid.
    /// </summary>
    public class CarGridOcc : LayeredTransformOcc, ICarGridOcc
    {
        
        /// <summary>
        /// Create a new instance of a <see cref="CarGridOcc"/>.
        /// </summary>
        /// <param name="instance">
        /// The <see cref="ITransformInstance"/> that defines this car Grid and is the
        /// parent of this occurrence.
        /// </param>
        /// <param name="original">
        /// The <see cref="CarGrid"/> with which this occurrence was created.
        /// </param>
        public CarGridOcc(ITransformInstance instance, ICarGrid original) 
            : base(instance, original)
        {
        }
         
        /// <summary>
        /// Gets the original of this occurrence, which should always be a car Grid.
        /// </summary>
        public ICarGrid Original
        {
            get
            {
                return (ICarGrid)base.Original;
            }
        }

        /// <summary>
        /// Gets the master occurrence of this occurrence.
        /// </summary>
        /// <remarks>
        /// This may be the original, but may not be, if a new document was opened
        /// after closing a document with the same monikers.
        /// </remarks>
        public new ICarGrid Master
        {
            get
            {
                // The master may differ from Original, so Frame is built from the master's frame,
                // not the original's.
                return (ICarGrid)base.Master;
            }
        }


        #region Public Methods

        /// <summary>
        /// Get the target moniker relative to the specified evaluation context.
        /// </summary>
        /// <param name="sourceContext">
        /// Source context to make the monikers relative to.
        /// </param>
        /// <returns>
        /// The target's moniker.
        /// </returns>
        public IMoniker<ICarGrid> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ICarGrid>(sourceContext);
        }


        #endregion

        #region Public Properties

        
        /// <summary>
        /// Gets the moniker of this <see cref="ICarGrid"/>.
        /// </summary>
        public IMoniker<ICarGrid> Moniker
        {
            get
            {
                return this.GetMoniker<ICarGrid>(this.Context);
            }
        }


        /// <summary>
        /// Gets the definition used to evaluate this car Grid.
        /// </summary>
        public new ICarGridDef Definition
        {
            get
            {
                return (ICarGridDef)base.Definition;
            }
        }


        /// <summary>
        /// Get the parent <see cref="IEvaluation"/>.
        /// </summary>
        /// <remarks>
        /// The parent of an occurrence cannot be changed; setting it throws.
        /// </remarks>
        public new IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
            set
            {
                // An occurrence's parent is fixed by the instance that placed it, so it is never
                // reassigned here.
                throw Occurrence.ErrorNotSupported;
            }
        }
        #endregion

        #region Internal and protected members

        
        /// <summary>
        /// Create an occurrence for this car Grid.
        /// </summary>
        /// <param name="instance">The <see cref="IInstance"/> this occurrence will see.  Required.
        /// </param>
        /// <remarks>
        /// Only used internally by OblaLio.
        /// </remarks>
        public override sealed IOccurrence CreateOccurrence(IInstance instance)
        {
            // An occurrence can itself be placed again. The new occurrence wraps this occurrence
            // as its original, so its Frame composes both placements.
            return new CarGridOcc((ITransformInstance)instance, this);
        }
        #endregion    

        /// <summary>
        /// Return the frame of this car Grid.
        /// </summary>
        /// <remarks>
        /// This implementation simply transforms the master frame
        /// (so the master car definition must
        /// be in the frame of the containing part).
        /// </remarks>
        public Geometry.IFrame Frame
        {
            get
            {
                Geometry.IFrame result = Master.Frame;
                // Placement is applied on top of the master frame. If TransformFromMaster is a
                // pure translation by (10, 0, 0), the master's world frame comes back with its
                // origin at (10, 0, 0) and its axes unchanged. A null master frame stays null
                // instead of being transformed.
                return result == null ? null : result.CreateTransformedCopy(TransformFromMaster);
            }
        }
    }
    #endregion
}
