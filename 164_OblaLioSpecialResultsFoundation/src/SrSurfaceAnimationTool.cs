/*
 * Drives an engine-side surface animation tool through one shared instance that creates a wrapper
 * object on demand and forwards every setting to it. The wrapper exists only while the tool is
 * shown. Show creates it and turns off the result display. Hide, Dispose and ResetTool hide and
 * dispose the wrapper, then drop it. Visibility is read from the wrapper's on state, so the
 * setters and the start and stop calls do nothing unless a wrapper exists and is on. Stored field
 * values are not reapplied when a new wrapper is created.
 */
using System;
using ApolloAdapter;
using ApolloEngineManaged;
using ApolloGraphics = ApolloAdapter.ApolloGraphics;

namespace OblaLio.SpecialResultsFoundation
{
    public class SrSurfaceAnimationTool : SrVisualizationToolBase, VisualizationTool.ISurfaceAnimationTool
    {
        /// <summary>
        /// Created on the first read of Instance and kept for the life of the process.
        /// </summary>
        private static SrSurfaceAnimationTool instance;

        /// <summary>
        /// Null whenever the tool is hidden or reset, so the next ToolWrapper read builds a new
        /// wrapper.
        /// </summary>
        private SurfaceAnimationToolWrapper toolWrapper;

        private bool trueScale;

        private bool animateForwardBack;

        private float frequency;

        private float scale;

        private bool colorsOn;

        private bool animateColors;


        public static SrSurfaceAnimationTool Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SrSurfaceAnimationTool();
                }
                return instance;
            }
        }

        /// <summary>
        /// Reading this property creates the wrapper as a side effect, so code that must not create
        /// one, such as Visible, uses the field instead.
        /// </summary>
        private SurfaceAnimationToolWrapper ToolWrapper
        {
            get
            {
                if (toolWrapper == null)
                {
                    toolWrapper = new SurfaceAnimationToolWrapper(ApolloInputManager.GetInputManager(null));
                }
                return toolWrapper;
            }
        }

        private bool IsResultsDeformation
        {
            get
            {
                ApolloAdapter.IApolloResultMetadata uiResult = ApolloGraphics.Instance.UiResult;
                // A missing UI result yields false rather than failing.
                return uiResult != null && uiResult.Type == ApolloAdapter.ResultType.Deformation;
            }
        }

        public bool IsAnimating
        {
            get
            {
                // Checking Visible first means a hidden tool reports false without creating a
                // wrapper.
                if (!Visible)
                {
                    return false;
                }
                return ToolWrapper.IsAnimating;
            }
        }

        public bool TrueScale
        {
            get
            {
                return trueScale;
            }

            set
            {
                // A write while hidden is dropped entirely: the field keeps its old value, so the
                // getter does not show the ignored value.
                if (!Visible)
                {
                    return;
                }

                ToolWrapper.TrueScale = trueScale = value;
            }
        }

        public bool AnimateForwardBack
        {
            get
            {
                return animateForwardBack;
            }

            set
            {
                if (!Visible)
                {
                    return;
                }
                animateForwardBack = value;
                // For example, true selects ForwardBack and false selects Forward.
                ToolWrapper.AnimationType = animateForwardBack ? AnimationType.ForwardBack : AnimationType.Forward;
            }
        }

        public float Frequency
        {
            get
            {
                return frequency;
            }

            set
            {
                if (!Visible)
                {
                    return;
                }
                ToolWrapper.Frequency = frequency = value;
            }
        }

        public float Scale
        {
            get
            {
                return scale;
            }

            set
            {
                if (!Visible)
                {
                    return;
                }
                ToolWrapper.Scale = scale = value;
            }
        }

        public bool ColorsOn
        {
            get
            {
                return colorsOn;
            }

            set
            {
                if (!Visible)
                {
                    return;
                }
                ToolWrapper.ColorsOn = colorsOn = value;
            }
        }

        public bool AnimateColors
        {
            get
            {
                return animateColors;
            }

            set
            {
                if (!Visible)
                {
                    return;
                }
                ToolWrapper.AnimateColors = animateColors = value;
            }
        }

        public override bool Visible
        {
            get
            {
                // Reads the field, not ToolWrapper, so asking for visibility never creates a
                // wrapper. Any value the base class stores is not consulted.
                return toolWrapper != null && toolWrapper.IsOn;
            }
            set
            {
                base.Visible = value;
            }
        }

        protected override void Show()
        {
            // An early return keeps a second Show from showing the wrapper again.
            if (Visible)
            {
                return;
            }
            ToolWrapper.Show();
            // Result display is switched off once the animation tool is on.
            SrResult.Instance.Visible = false;
        }

        protected override void Hide()
        {
            if (!Visible)
            {
                return;
            }
            // Hiding disposes the wrapper rather than only hiding it, so the next Show starts from
            // a new one.
            ResetTool();
        }

        public override void Dispose()
        {
            ResetTool();
        }

        public override void ResetTool()
        {
            DisposeToolWrapper();
        }

        private void DisposeToolWrapper()
        {
            // A repeated call does nothing, because the field is already null.
            if (toolWrapper != null)
            {
                // The wrapper is hidden before disposal only when it is still on.
                if (toolWrapper.IsOn)
                {
                    toolWrapper.Hide();
                }
                toolWrapper.Dispose();
                toolWrapper = null;
            }
        }

        public void StartAnimation()
        {
            // Start and stop requests are ignored while the tool is hidden.
            if (!Visible)
            {
                return;
            }
            ToolWrapper.StartAnimation();
        }

        public void StopAnimation()
        {
            if (!Visible)
            {
                return;
            }
            ToolWrapper.StopAnimation();
        }
    }
}
