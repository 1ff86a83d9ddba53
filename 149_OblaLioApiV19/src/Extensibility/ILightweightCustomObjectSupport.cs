/*
 * Internal contract for an add-in that handles lightweight custom objects. It lists the type names
 * it supports and answers transform queries, where each Try method returns a bool and fills an out
 * frame, path, target point or measurement curve. Transform takes a matrix and a final flag.
 * Unlike ICustomObjectSupport, it has no update, copy or validation members.
 */
using OblaLio.Api.V19.Geometry;
using System.Collections.Generic;

namespace OblaLio.Api.V19.Extensibility
{
    internal interface ILightweightCustomObjectSupport
    {
        ICollection<string> LightweightCustomTypes { get; }
        bool AdjustTransformToWindow(LightweightCustomObject custom);
        bool TryGetTransformFrame(LightweightCustomObject custom, out Frame frame, out Transformations transformations);
        void BeginTransform(LightweightCustomObject custom);
        void Transform(LightweightCustomObject custom, Matrix trans, bool final);
        bool TryGetTransformPath(LightweightCustomObject custom, out ITrimmedCurve trimmedCurve);
        bool TryGetTransformTargetPoint(LightweightCustomObject custom, out Point point);
        bool TryGetMeasurementReference(LightweightCustomObject custom, out ITrimmedCurve trimmedCurve);
    }
}
