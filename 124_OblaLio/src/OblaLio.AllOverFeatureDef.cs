using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
/// <DocRef type="general">
/// <para>This class implements the interface <see cref="IAllOverFeatureDef"/> and inherits from <see cref="FeatureDef"/>.</para>
/// </DocRef>
/// <groupname>DefinitionsManipulation</groupname>
[Serializable]
public class AllOverFeatureDef : FeatureDef, IAllOverFeatureDef
{
/// <summary>
/// Passes an empty face list because this feature names no faces of its own; it covers the whole
/// part.
/// </summary>
internal AllOverFeatureDef(IPartDef parent)
: base(parent, System.Array.Empty<INominalFace>())
{
}
protected AllOverFeatureDef(AllOverFeatureDef other)
: base(other)
{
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
/// an <c>IAllOverFeature</c> interface.</para>
/// </remarks>
/// <param name="context">The context in which the definition is to be evaluated.</param>
/// <returns>The <c>IEvaluation</c> interface to the <c>Evaluation</c> object.</returns>
public new IAllOverFeature GetEvaluation(IEvalContext context)
{
// The cast holds because CreateEvaluation below always builds an AllOverFeature.
return (IAllOverFeature)base.GetEvaluation(context);
}
public sealed override IEvaluation CreateEvaluation(IEvalContext context)
{
return new AllOverFeature(context, this);
}
public sealed override IDefinition Clone()
{
// The copy constructor carries no state beyond what the base copies, so this clone is complete.
return new AllOverFeatureDef(this);
}
#region Serialization
protected internal AllOverFeatureDef(IDeserializationProxy proxy): base(proxy)
{
}

public new void GetObjectData(SerializationInfo info, StreamingContext context)
{
base.GetObjectData(info, context);
// Records the type as AllOverFeatureDef_v1, so restoring goes through that type and then
// SetObjectData.
DeserializationProxy.SetType(info, typeof(AllOverFeatureDef_v1));
}
internal void SetObjectData(AllOverFeatureDef_v1 data)
{
// The saved data holds nothing beyond the base fields, so restoring only logs the definition.
DefinitionLogger<AllOverFeatureDef>.OnDefinitionEncountered();
}
#endregion
}
}
