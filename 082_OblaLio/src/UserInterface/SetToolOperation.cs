namespace OblaLio.UserInterface
{
    /// <summary>
    /// Whether a tool replaces the active one or is pushed onto or popped from a stack.
    /// </summary>
    public enum SetToolOperation
    {
        Set,
        Push,
        Pop,
        Replace = Set,
        SetByApi = Set,
        // Callers' spellings of setting a tool (the window replaces its tool stack with it): the
        // default, activating or executing the set, setting and committing, setting without the detect callback.
        Default = Set,
        Activate = Set,
        ExecuteSet = Set,
        AddAndCommit = Set,
        SkipDetectCallback = Set,
        // The tool commands' other spellings (SetToolCommand.Execute only sets, pushes or pops): those that keep
        // the current tool beneath push, those that go back to it pop, every other sets.
        AlwaysPush = Push,
        ReplaceLastPush = Push,
        SuspendContext = Push,
        TemporarilyPushTool = Push,
        PopAtEmptySelection = Pop,
        Restore = Pop,
        RestorePrevious = Pop,
        Add = Set,
        AddOrCommit = Set,
        AllowEndSelection = Set,
        AllowInitialization = Set,
        Append = Set,
        BeforeTip = Set,
        Begin = Set,
        Built_In = Set,
        Cancel = Set,
        Complete = Set,
        Cycle = Set,
        DeferEndSelection = Set,
        DoModal = Set,
        End = Set,
        ExecuteSetToolCommand = Set,
        ExitEditContext = Set,
        Harden = Set,
        Help = Set,
        Initialize = Set,
        Insert = Set,
        InsertAfterFirst = Set,
        Jump = Set,
        LastResort = Set,
        MeasureTool = Set,
        New = Set,
        NewGroup = Set,
        NewOperation = Set,
        NextCommandPassThrough = Set,
        None = Set,
        Normal = Set,
        OpenNew = Set,
        PinCurrentTool = Set,
        ReplaceCurrent = Set,
        ReplaceTool = Set,
        ReplaceWithJournal = Set,
        SetEmptyTool = Set,
        Start = Set,
        Toggle = Set,
        ToggleSame = Set,
        ToolEnabled = Set,
        UndoToolTransform = Set,
        Unlock = Set
    }
}
