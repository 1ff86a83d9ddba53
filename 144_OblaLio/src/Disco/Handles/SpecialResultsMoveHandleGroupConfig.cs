/*
 * Describes which translate, rotate, plane, scale, auxiliary and option handles a special-results
 * handle group should show, along with the callbacks and hint strings that go with them. Each
 * static preset is an expression-bodied property, so every access builds a new instance and a
 * caller can change it without affecting later uses. Flags a preset does not set stay false,
 * callbacks stay null and Type keeps its default value. None of the presets enable the auxiliary
 * or option flags or set any callback.
 */
using OblaLio.UserInterface;
using System;
using OblaLio.Properties;
using DragEventHandler = OblaLio.UserInterface.DragEventHandler;

namespace OblaLio.Disco.Handles
{
    /// <summary>
    /// Callers take a preset and then set the callbacks they need.
    /// </summary>
    internal class SpecialResultsMoveHandleGroupConfig
    {
        /// <summary>
        /// Turns on all three axis moves, all three rotations and all three planes, with no scale,
        /// no Type and no hint.
        /// </summary>
        public static SpecialResultsMoveHandleGroupConfig AllTransformHandlesOn =>
            new SpecialResultsMoveHandleGroupConfig
            {
                DirXOn = true,
                DirYOn = true,
                DirZOn = true,
                RotXOn = true,
                RotYOn = true,
                RotZOn = true,
                PlaneYZOn = true,
                PlaneXYOn = true,
                PlaneZXOn = true,
            };

        /// <summary>
        /// Limits motion to the XY plane: moves along X and Y, rotation about Z and the XY plane
        /// handle.
        /// </summary>
        public static SpecialResultsMoveHandleGroupConfig XYonly => new SpecialResultsMoveHandleGroupConfig
        {
            DirXOn = true,
            DirYOn = true,
            RotZOn = true,
            PlaneXYOn = true,
        };

        /// <summary>
        /// Matches AllTransformHandlesOn with scaling added, and sets the streamline type and
        /// options hint.
        /// </summary>
        public static SpecialResultsMoveHandleGroupConfig SrStreamlines =>
            new SpecialResultsMoveHandleGroupConfig
            {
                Type = SpecialResultsHandleType.Streamline,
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

        /// <summary>
        /// Omits all rotations but keeps the moves, planes and scaling.
        /// </summary>
        public static SpecialResultsMoveHandleGroupConfig SrParticles => 
            new SpecialResultsMoveHandleGroupConfig
            {
                Type = SpecialResultsHandleType.ParticleEmitter,
                DirXOn = true,
                DirYOn = true,
                DirZOn = true,
                PlaneYZOn = true,
                PlaneXYOn = true,
                PlaneZXOn = true,
                ScaleOn = true,
                OptionsHint = Resources.ParticleEmitterHandleOptions
            };

        /// <summary>
        /// Has the same handles as the streamline preset but leaves OptionsHint null.
        /// </summary>
        public static SpecialResultsMoveHandleGroupConfig SrLIC =>
            new SpecialResultsMoveHandleGroupConfig
            {
                Type = SpecialResultsHandleType.LIC,
                DirXOn = true,
                DirYOn = true,
                DirZOn = true,
                PlaneYZOn = true,
                PlaneXYOn = true,
                PlaneZXOn = true,
                RotXOn = true,
                RotYOn = true,
                RotZOn = true,
                ScaleOn = true
            };

        /// <summary>
        /// Allows only the three axis moves, with no planes, rotations or scaling.
        /// </summary>
        public static SpecialResultsMoveHandleGroupConfig SrFarFieldPlot =>
            new SpecialResultsMoveHandleGroupConfig
            {
                Type = SpecialResultsHandleType.FarFieldPlot,
                DirXOn = true,
                DirYOn = true,
                DirZOn = true,
                OptionsHint = Resources.FarFieldPlotHandleOptions
            };

        public SpecialResultsHandleType Type { get; set; }

        public bool DirXOn { get; set; }
        public bool DirYOn { get; set; }
        public bool DirZOn { get; set; }
        public bool RotXOn { get; set; }
        public bool RotYOn { get; set; }
        public bool RotZOn { get; set; }
        public bool PlaneXYOn { get; set; }
        public bool PlaneYZOn { get; set; }
        public bool PlaneZXOn { get; set; }
        public bool ScaleOn { get; set; }
        /// <summary>
        /// The auxiliary flags pair with AuxXHint, AuxYHint and AuxZHint and the Aux callbacks
        /// below.
        /// </summary>
        public bool AuxXOn { get; set; }
        public bool AuxYOn { get; set; }
        public bool AuxZOn { get; set; }
        public bool OptionOn { get; set; }

        /// <summary>
        /// Every callback is null unless a caller assigns it.
        /// </summary>
        public EventHandler MouseUp { get; set; }

        public EventHandler HandleDragStarted { get; set; }
        public EventHandler HandleBeforeDragged { get; set; }
        public DragEventHandler HandleDragged { get; set; }
        public EventHandler HandleMouseOperationCompleted { get; set; }
        public EventHandler HandleMouseOperationAborted { get; set; }

        public EventHandler AuxHandleDragStarted { get; set; }
        public DragEventHandler AuxHandleDragged { get; set; }
        public EventHandler AuxHandleMouseOperationCompleted { get; set; }
        public EventHandler AuxHandleMouseOperationAborted { get; set; }

        /// <summary>
        /// Parameterless actions for the options handle, kept apart from the EventHandler callbacks
        /// used by the move and auxiliary handles.
        /// </summary>
        public Action OptionsMouseEnterAction { get; set; }
        public Action OptionsMouseDownAction { get; set; }
        public Action OptionsMouseUpAction { get; set; }

        public string AuxXHint { get; set; }
        public string AuxYHint { get; set; }
        public string AuxZHint { get; set; }
        public string OptionsHint { get; set; }
    }
}
