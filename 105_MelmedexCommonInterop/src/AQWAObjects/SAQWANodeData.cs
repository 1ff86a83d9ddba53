/*
 * Groups one node's body index and ID, result-position type, supported results, node ID and index
 * within its body.
 */
namespace Melmedex.Common.Interop.AQWAObjects;

public struct SAQWANodeData
{
    public uint BodyIndex;

    public KAQWATypeOfResultPostn NodeType;

    public KAQWASupportedResults SupportedResultsAtNode;

          public uint AQWANodeID;

          public uint IndexInBody;
    public uint BodyID;

};
