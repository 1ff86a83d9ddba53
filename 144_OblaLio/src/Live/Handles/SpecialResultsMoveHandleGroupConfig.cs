using OblaLio.Properties;
using OblaLio.UserInterface;
using OblaLio.VisualizationTool;
using System;

namespace OblaLio.Live.Handles
{
    /// <summary>
    /// Configuration of <see cref="BoundBoxTransforHandleGroup"/> for special results' editable objects
    /// </summary>
    internal class SpecialResultsMoveHandleGroupConfig
    {
        /// <summary>
        /// All transform handles are on - 3 straight moves, 3 rotations, 3 planes
        /// </summary>
        public static SpecialResultsMoveHandleGroupConfig AllTransformHandlesOn
        {
            // Each read returns a new instance, so callers can change the result without affecting
            // other users of the preset.
            get
            {
                return new SpecialResultsMoveHandleGroupConfig()
                {
                    DirXOn = true,
                    DirYOn = true,
                    DirZOn = true,
                    RotXOn = true,
                    RotYOn = true,
                    RotZOn = true,
                    PlaneYZOn = true,
                    PlaneXYOn = true,
                    PlaneZXOn = true
                };
            }
        }

        /// <summary>
        /// Only XY dir and rotation and XY plane on - should be used for editable objects
        /// that are directionally mono-sided
        /// </summary>
        public static SpecialResultsMoveHandleGroupConfig XYonly
        {
            get
            {
                // Any property not set here stays at its default. Z move, X and Y rotation, the YZ
                // and ZX planes, and scale are off, and Type keeps its default value.
                return new SpecialResultsMoveHandleGroupConfig()
                {
                    DirXOn = true,
                    DirYOn = true,
                    RotZOn = true,
                    PlaneXYOn = true
                };
            }
        }

        /// <summary>
        /// Streamline setup with 3 straight moves, 3 rotations, 3 planes + scale
        /// </summary>
        public static SpecialResultsMoveHandleGroupConfig SrStreamlines
        {
            get
            {
                // Streamlines turns on every move, rotation and plane handle plus scale, and adds
                // an options hint. The auxiliary and option flags stay false.
                return new SpecialResultsMoveHandleGroupConfig()
                {
                    Type = VisualizationToolType.Streamline,
                    DirXOn = true,
                    DirYOn = true,
                    DirZOn = true,
                    RotXOn = true,
                    RotYOn = true,
                    RotZOn = true,
                    PlaneYZOn = true,
                    PlaneXYOn = true,
                    PlaneZXOn = true,
                    ScaleOn = true,
                    OptionsHint = Resources.StreamlineHandleOptions
                };
            }
        }

        /// <summary>
        /// Particle setup with 3 straight moves, 3 planes + scale
        /// </summary>
        public static SpecialResultsMoveHandleGroupConfig SrParticles
        {
            get
            {
                // Particles leaves all rotation handles off. Moves, planes and scale are on.
                return new SpecialResultsMoveHandleGroupConfig()
                {
                    Type = VisualizationToolType.Particle,
                    DirXOn = true,
                    DirYOn = true,
                    DirZOn = true,
                    PlaneYZOn = true,
                    PlaneXYOn = true,
                    PlaneZXOn = true,
                    ScaleOn = true,
                    OptionsHint = Resources.ParticleEmitterHandleOptions
                };
            }

        }

        /// <summary>
        /// LIC setup with 3 straight moves, 3 rotations, 3 planes + scale
        /// </summary>
        public static SpecialResultsMoveHandleGroupConfig SrLIC
        {
            get
            {
                // Unlike the streamline and particle presets, LIC sets no OptionsHint, so it stays
                // null.
                return new SpecialResultsMoveHandleGroupConfig()
                {
                    Type = VisualizationToolType.LIC,
                    DirXOn = true,
                    DirYOn = true,
                    DirZOn = true,
                    PlaneYZOn = true,
                    PlaneXYOn = true,
                    PlaneZXOn = true,
                    RotXOn = true,
                    RotYOn = true,
                    RotZOn = true,
                    ScaleOn = true,
                };
            }

        }

        /// <summary>
        /// Propagator's type for custom options and hints
        /// </summary>
        public VisualizationToolType Type { get; set; }

        /// <summary>
        /// X straight move handle is on
        /// </summary>
        public bool DirXOn { get; set; }

        /// <summary>
        /// Y straight move handle is on
        /// </summary>
        public bool DirYOn { get; set; }

        /// <summary>
        /// Z straight move handle is on
        /// </summary>
        public bool DirZOn { get; set; }

        /// <summary>
        /// X rotation handle is on
        /// </summary>
        public bool RotXOn { get; set; }

        /// <summary>
        /// Y rotation handle is on
        /// </summary>
        public bool RotYOn { get; set; }

        /// <summary>
        /// Z rotation handle is on
        /// </summary>
        public bool RotZOn { get; set; }

        /// <summary>
        /// XY plane move handle is on
        /// </summary>
        public bool PlaneXYOn { get; set; }

        /// <summary>
        /// YZ plane move handle is on
        /// </summary>
        public bool PlaneYZOn { get; set; }

        /// <summary>
        /// ZX plane move handle is on
        /// </summary>
        public bool PlaneZXOn { get; set; }

        /// <summary>
        /// Propagator's scale handle is on
        /// </summary>
        public bool ScaleOn { get; set; }

        /// <summary>
        /// Propagator's auxiliary handle is on - move a box along X
        /// </summary>
        public bool AuxXOn { get; set; }

        /// <summary>
        /// Propagator's auxiliary handle is on - move a box along Y
        /// </summary>
        public bool AuxYOn { get; set; }

        /// <summary>
        /// Propagator's auxiliary handle is on - move a box along Z
        /// </summary>
        public bool AuxZOn { get; set; }

        /// <summary>
        /// Propagator's auxiliary handle is on - an options button
        /// </summary>
        public bool OptionOn { get; set; }

        /// <summary>
        /// Handlers for <see cref="BoundBoxTransforHandleGroup"/>
        /// </summary>
        public EventHandler MouseUp { get; set; }

        /// <summary>
        /// Handlers for <see cref="BoundBoxTransforHandleGroup"/>
        /// </summary>
        public EventHandler HandleDragStarted { get; set; }

        /// <summary>
        /// Handlers for <see cref="BoundBoxTransforHandleGroup"/>
        /// </summary>
        public EventHandler HandleBeforeDragged { get; set; }

        /// <summary>
        /// Handlers for <see cref="BoundBoxTransforHandleGroup"/>
        /// </summary>
        public DragEventHandler HandleDragged { get; set; }

        /// <summary>
        /// Handlers for <see cref="BoundBoxTransforHandleGroup"/>
        /// </summary>
        public EventHandler HandleMouseOperationCompleted { get; set; }

        /// <summary>
        /// Handlers for <see cref="BoundBoxTransforHandleGroup"/>
        /// </summary>
        public EventHandler HandleMouseOperationAborted { get; set; }

        /// <summary>
        /// Handlers for <see cref="BoundBoxTransforHandleGroup"/> for Aux handles
        /// </summary>
        public EventHandler AuxHandleDragStarted { get; set; }

        /// <summary>
        /// Handlers for <see cref="BoundBoxTransforHandleGroup"/> for Aux handles
        /// </summary>
        public DragEventHandler AuxHandleDragged { get; set; }

        /// <summary>
        /// Handlers for <see cref="BoundBoxTransforHandleGroup"/> for Aux handles
        /// </summary>
        public EventHandler AuxHandleMouseOperationCompleted { get; set; }

        /// <summary>
        /// Handlers for <see cref="BoundBoxTransforHandleGroup"/> for Aux handles
        /// </summary>
        public EventHandler AuxHandleMouseOperationAborted { get; set; }

        /// <summary>
        /// Handlers for <see cref="BoundBoxTransforHandleGroup"/> for Options handle
        /// </summary>
        public Action OptionsMouseEnterAction { get; set; }

        /// <summary>
        /// Handlers for <see cref="BoundBoxTransforHandleGroup"/> for Options handle
        /// </summary>
        public Action OptionsMouseDownAction { get; set; }

        /// <summary>
        /// Handlers for <see cref="BoundBoxTransforHandleGroup"/> for Options handle
        /// </summary>
        public Action OptionsMouseUpAction { get; set; }

        /// <summary>
        /// Hints for auxiliary handles
        /// </summary>
        public string AuxXHint { get; set; }

        /// <summary>
        /// Hints for auxiliary handles
        /// </summary>
        public string AuxYHint { get; set; }

        /// <summary>
        /// Hints for auxiliary handles
        /// </summary>
        public string AuxZHint { get; set; }

        /// <summary>
        /// Hints for auxiliary handle
        /// </summary>
        public string OptionsHint { get; set; }
    }
}
