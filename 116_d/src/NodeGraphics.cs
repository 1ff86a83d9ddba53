/// <summary>
/// The graphics the PDF writer keeps for a scene node, by the node's resource name (Writer.m_ResTable).
/// </summary>
internal class NodeGraphics
{
}
