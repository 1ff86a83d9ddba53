/// <summary>
/// How soon a WpfImage runs a refresh or a call queued on its dispatcher: Immediate runs before
/// anything else, Normal with ordinary work, Low after input, RenderIdle once the frame is drawn
/// and the dispatcher is idle.
/// </summary>
public enum RefreshPriority
{
    Immediate,
    Normal,
    Low,
    RenderIdle
}
