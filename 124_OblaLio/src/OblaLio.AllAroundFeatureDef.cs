using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
/// <DocRef type="general">
/// <para>This class implements the interface <see cref="IAllAroundFeatureDef"/> and inherits from <see cref="FeatureDef"/>.</para>
/// </DocRef>
/// <groupname>DefinitionsManipulation</groupname>
[Serializable]
public class AllAroundFeatureDef : FeatureDef, IAllAroundFeatureDef
{
List<IMoniker<INominalEdge>> nominalEdgesMonikers;
/// <summary>
/// Keeps each edge's moniker rather than the edge itself, so the reference can be saved and
/// resolved again later.
/// </summary>
internal AllAroundFeatureDef(IPartDef parent, ICollection<INominalEdge> nominalEdges): base(parent, System.Array.Empty<INominalFace>())
{
nominalEdgesMonikers = new List<IMoniker<INominalEdge>>();
foreach (INominalEdge edge in nominalEdges)
{
nominalEdgesMonikers.Add(edge.Moniker);
}
}
internal AllAroundFeatureDef(IPartDef parent, ICollection<IMoniker<INominalEdge>> nominalEdgesMonikers)
: base(parent, System.Array.Empty<INominalFace>())
{
// Copies the caller's collection, so later changes to it do not reach this definition.
this.nominalEdgesMonikers = new List<IMoniker<INominalEdge>>(nominalEdgesMonikers);
}

protected AllAroundFeatureDef(AllAroundFeatureDef other)
: base(other)
{
// Gives the clone its own list; sharing the list would let one copy change the other's edges.
this.nominalEdgesMonikers = new List<IMoniker<INominalEdge>>(other.nominalEdgesMonikers);
}
/// <summary>
/// Yields one moniker at a time, so callers cannot cast the result back to the list and change it.
/// </summary>
public IEnumerable<IMoniker<INominalEdge>> NominalEdgesMonikers
{
get
{
foreach (IMoniker<INominalEdge> edge in nominalEdgesMonikers)
{
yield return edge;
}
}
}
/// <overloads>
/// <summary>
/// Gets an evaluation object for this definition.
/// </summary>
/// </overloads>
///
/// <summary>
/// Gets an evaluation object for this definition.
/// </summary>
/// <remarks>
/// <para>This method is overriden for the purpose of covariant returns. The method retrieves
/// an <c>IAllAroundFeature</c> interface.</para>
/// </remarks>
/// <param name="context">The context in which the definition is to be evaluated.</param>
/// <returns>The <c>IEvaluation</c> interface to the <c>Evaluation</c> object.</returns>
public new IAllAroundFeature GetEvaluation(IEvalContext context)
{
// The cast holds because CreateEvaluation below always builds an AllAroundFeature.
return (IAllAroundFeature)base.GetEvaluation(context);
}
public sealed override IEvaluation CreateEvaluation(IEvalContext context)
{
return new AllAroundFeature(context, this);
}
public sealed override IDefinition Clone()
{
return new AllAroundFeatureDef(this);
}
#region Serialization
protected internal AllAroundFeatureDef(IDeserializationProxy proxy): base(proxy) {}

public new void GetObjectData(SerializationInfo info, StreamingContext context)
{
base.GetObjectData(info, context);
// Saved as an array under "nominalEdgesMonikers"; AllAroundFeatureDef_v1 must read the same name
// when restoring.
info.AddValue("nominalEdgesMonikers", nominalEdgesMonikers.ToArray());
DeserializationProxy.SetType(info, typeof(AllAroundFeatureDef_v1));
}

internal void SetObjectData(AllAroundFeatureDef_v1 data)
{
// Builds a fresh list from the restored data, so the definition owns its copy of the monikers.
nominalEdgesMonikers = new List<IMoniker<INominalEdge>>(data.nominalEdgesMonikers);
DefinitionLogger<AllAroundFeatureDef>.OnDefinitionEncountered();
}
#endregion Serialization
}
}
