namespace OblaLio.Commands
{
    /// <summary>
    /// How a recorded show-section step replays (ShowSectionCommandInitializer.MethodId): from the
    /// toolbar (the section or sketch command with a selection), at a section plane, at the last
    /// section plane position, each also into sketch mode, or as a conversion between sketch,
    /// section and 3D. 0 is no method chosen.
    /// </summary>
    internal enum MethodIds
    {
        InvokeToolbarMethod = 1,
        InvokeToolbarCheckMethod = 2,
        InvokeSectionPlaneMethod = 3,
        InvokeSectionPlaneMethodMakeSketch = 4,
        UseLastSectionPlanePosition = 5,
        UseLastSectionPlanePositionMakeSketch = 6,
        ConvertSketchMakeSketch = 7
    }
}
