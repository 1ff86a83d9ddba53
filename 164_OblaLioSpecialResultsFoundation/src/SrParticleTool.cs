/*
 * Adapts a particle visualization to the shared tool base by forwarding each setting to one engine
 * wrapper, which is either a plain particle wrapper or an emitter wrapper. Only the constructor,
 * ResetTool and the IsEmitter setter put a new wrapper in place, and they dispose any old one
 * first, so settings held by the old wrapper are not carried over. Emitter-only members reach the
 * wrapper through a cast and do nothing, or report zero, while the plain wrapper is in place.
 * Visibility flows through the base class setter into Show and Hide, which check the wrapper's
 * IsOn state.
 */
using ApolloAdapter;
using ApolloEngineManaged;
using OblaLio.Geometry;
using OblaLio.VisualizationTool;

namespace OblaLio.SpecialResultsFoundation
{
    public class SrParticleTool : SrVisualizationToolBase, IParticleTool
    {
        /// <summary>
        /// Holds either a ParticleToolWrapper or the derived ParticleEmitterToolWrapper; the
        /// runtime type, not isEmitter, decides whether the emitter members have any effect.
        /// </summary>
        ParticleToolWrapper toolWrapper;
        /// <summary>
        /// Mirrors the requested mode for the IsEmitter getter; ResetTool clears it when it swaps
        /// back to the plain wrapper.
        /// </summary>
        private bool isEmitter;

        /// <summary>
        /// Builds the wrapper that matches the requested mode, each bound to the shared input
        /// manager.
        /// </summary>
        public SrParticleTool(bool isEmitter)
        {
            this.isEmitter = isEmitter;

            if (isEmitter)
            {
                toolWrapper = new ParticleEmitterToolWrapper(ApolloInputManager.GetInputManager(), false);
            }
            else
            {
                toolWrapper = new ParticleToolWrapper(ApolloInputManager.GetInputManager());
            }
        }

        /// <summary>
        /// Always returns to a plain particle tool, whatever mode was in use, so an emitter needs
        /// IsEmitter set to true again after a reset.
        /// </summary>
        public override void ResetTool()
        {
            isEmitter = false;
            DisposeToolWrapper();
            toolWrapper = new ParticleToolWrapper(ApolloInputManager.GetInputManager());
        }

        public override void Dispose()
        {
            DisposeToolWrapper();
            base.Dispose();
        }

        /// <summary>
        /// Hides a visible wrapper before disposing it and then clears the field, so a second call
        /// stops at the null check.
        /// </summary>
        private void DisposeToolWrapper()
        {
            if (toolWrapper == null)
                return;

            if (toolWrapper.IsOn)
                toolWrapper.Hide();

            toolWrapper.Dispose();
            toolWrapper = null;
        }

        #region IParticleTool Members

        /// <summary>
        /// Setting false while the plain wrapper is in place, or true while the emitter is already
        /// in place, changes only the flag.
        /// </summary>
        public bool IsEmitter
        {
            get { return isEmitter; }
            set {
                isEmitter = value;

                // Setting true builds a new emitter only when the wrapper is not one already. The
                // old wrapper is disposed without being hidden first.
                if (value && toolWrapper != null && !(toolWrapper is ParticleEmitterToolWrapper))
                {
                    //change to emitter if needed
                    toolWrapper.Dispose();
                    toolWrapper = new ParticleEmitterToolWrapper(ApolloInputManager.GetInputManager(), false); 
                }
                else if (!value && toolWrapper is ParticleEmitterToolWrapper)
                {
                    //change to particle tool if needed
                    toolWrapper.Dispose();
                    toolWrapper = new ParticleToolWrapper(ApolloInputManager.GetInputManager()); 
                }
            }
        }

        /// <summary>
        /// Each forwarded setter compares with the wrapper's current value and skips the write when
        /// it is equal, so repeated assignments cause no engine update.
        /// </summary>
        public float DeltaT
        {
            get { return toolWrapper.DeltaT; }
            set
            {
                if (toolWrapper.DeltaT == value)
                    return;

                toolWrapper.DeltaT = value;
            }
        }

        public float MinGate
        {
            get { return toolWrapper.MinGate; }
            set
            {
                if (toolWrapper.MinGate == value)
                    return;

                toolWrapper.MinGate = value;
            }
        }

        public float MaxGate
        {
            get { return toolWrapper.MaxGate; }
            set
            {
                if (toolWrapper.MaxGate == value)
                    return;

                toolWrapper.MaxGate = value;
            }
        }

        public bool ColorOn
        {
            get { return toolWrapper.ColorOn; }
            set
            {
                if (toolWrapper.ColorOn == value)
                    return;

                toolWrapper.ColorOn = value;
            }
        }

        public float PlaneThickeness
        {
            get { return toolWrapper.PlaneThickeness; }
            set
            {
                if (toolWrapper.PlaneThickeness == value)
                    return;

                toolWrapper.PlaneThickeness = value;
            }
        }
        /// <summary>
        /// Reports the wrapper's own state rather than a stored flag; the setter goes through the
        /// base class, which raises the visibility events around Show or Hide.
        /// </summary>
        public override bool Visible
        {
            get { return toolWrapper.IsOn; }
            set
            {
                base.Visible = value;
            }
        }
        /// <summary>
        /// Returns early when the wrapper is already on, so repeated Show calls reach the engine
        /// only once.
        /// </summary>
        protected override void Show()
        {
            if (toolWrapper.IsOn)
                return;

            toolWrapper.Show();
        }

        protected override void Hide()
        {
            if (!toolWrapper.IsOn)
                return;

            toolWrapper.Hide();
        }

        public bool IsAnimating { get { return toolWrapper.IsAnimating; } }

        public int Size
        {
            get { return toolWrapper.Size; }
            set
            {
                if (toolWrapper.Size == value)
                    return;

                toolWrapper.Size = value;
            }
        }

        public float Transparency
        {
            get { return toolWrapper.Transparency; }
            set
            {
                if (toolWrapper.Transparency == value)
                    return;

                toolWrapper.Transparency = value;
            }
        }
        #endregion

        #region IEmitterTool Members

        /// <summary>
        /// Null while the plain wrapper is in place; each emitter member below checks it and then
        /// returns zero or does nothing.
        /// </summary>
        private ParticleEmitterToolWrapper Emitter { get { return toolWrapper as ParticleEmitterToolWrapper; } }
        public float EmitterRadius
        {
            get { return Emitter != null ? Emitter.EmitterRadius : 0; }
            set
            {
                if (Emitter == null)
                    return;

                if (Emitter.EmitterRadius == value)
                    return;

                Emitter.EmitterRadius = value;
            }
        }

        public int EmissionRate
        {
            get { return Emitter != null ? Emitter.EmissionRate : 0; }
            set
            {
                if (Emitter == null)
                    return;

                if (Emitter.EmissionRate == value)
                    return;

                Emitter.EmissionRate = value;
            }
        }

        public void ResetEmitter()
        {
            if (Emitter == null)
                return;

            Emitter.Reset();
        }

        /// <summary>
        /// Only the frame's origin is used and its axes are ignored; the frame must be non-null
        /// because Origin is read directly.
        /// </summary>
        public void SetPosition(IFrame frame)
        {
            SetPosition(frame.Origin.X, frame.Origin.Y, frame.Origin.Z);
        }

        /// <summary>
        /// Coordinates are narrowed to float before they reach the emitter, so any precision beyond
        /// single precision is lost.
        /// </summary>
        public void SetPosition(double x, double y, double z)
        {
            if (Emitter == null)
                return;

            Emitter.SetPosition((float)x,(float) y, (float)z);
        }

        #endregion
        #region IVisualizationAnimatable Members

        /// <summary>
        /// Forwarded without a mode check, so both wrapper kinds can animate.
        /// </summary>
        public void StartAnimation()
        {
            toolWrapper.StartAnimation();
        }

        public void StopAnimation()
        {
            toolWrapper.StopAnimation();
        }

        #endregion

    }
}
