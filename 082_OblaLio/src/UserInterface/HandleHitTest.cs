namespace OblaLio.UserInterface
{
    /// <summary>
    /// Describes the type of hit that was found in a HandleLocator's Hit test.
    /// </summary>
    public enum HandleHitTest
    {
        /// <summary>
        /// Nothing hit
        /// </summary>
        Empty,

        /// <summary>
        /// Translate handle
        /// </summary>
        TranslateHandleAxis,

        /// <summary>
        /// Translate handle up to
        /// </summary>
        TranslateHandleUpTo,

        /// <summary>
        /// Translate handle ruler
        /// </summary>
        TranslateHandleRuler,

        /// <summary>
        /// Translate handle symmetry
        /// </summary>
        TranslateHandleSymmetry,

        // The move gizmo's spellings (GraphicsScene.HitTestMoveGizmo): its arrow, up-to, ruler and
        // mirror lines.
        None = Empty,
        Translate = TranslateHandleAxis,
        Orient = TranslateHandleUpTo,
        Offset = TranslateHandleRuler,
        MoveToOtherAxis = TranslateHandleSymmetry,
        // The results handles' spellings (Disco SpecialResultsTranslateHandle/RotateHandle): Hit, the
        // gizmo drawn as hit; the measure, flip and cursor handles of the minimal move gizmo. New
        // numbers after TranslateHandleSymmetry.
        Hit = 5,
        MeasureHandle = 6,
        FlipHandle = 7,
        CursorHandle = 8,
        // The direction handle's spelling of its drag (144 DirectionHandle): the translate arrow.
        Move = TranslateHandleAxis,
        // The results rotate handle's spelling: the minimal move gizmo drawn with its line hit; the next
        // free number.
        Line = 9,
        // The translate handle's spellings (144 TranslateHandle), after the commands it runs for each
        // part of the gizmo: Arrow the ruler (CreateRulerDimension), Symmetry the mirror line
        // (MoveToolMoveSymmetric), Axis the up-to line (ToolGuideUpTo).
        Arrow = TranslateHandleRuler,
        Symmetry = TranslateHandleSymmetry,
        Axis = TranslateHandleUpTo,
        // The results translate handle's spellings (Live SpecialResultsTranslateHandle) of the same
        // three gizmo parts: ruler, mirror line, up-to target.
        PointGizmoMoveRuler = TranslateHandleRuler,
        PointGizmoMoveSymetric = TranslateHandleSymmetry,
        PointGizmoMoveTarget = TranslateHandleUpTo
    }
}
