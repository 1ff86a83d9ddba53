using System.Collections.Generic;
using System.Threading;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// What the program asks about custom objects, answered by the add-in that declares their
    /// type.
    /// </summary>
    public interface ICustomObjectForwarder
    {
        bool IsAddInLoaded(ICustomObjectDef customDef);
        bool IsAlive(ICustomObjectDef customDef);
        bool SupportsAsync(ICustomObjectDef customDef);
        bool ShowInDesignTree(ICustomObjectDef customDef);
        ICollection<IEvaluation> GetDeterminants(ICustomObject custom);
        bool Update(ICustomObject custom);
        void UpdateAsync(ICustomObject custom, CancellationToken token);
        void UpdateWrapperData(ICustomObject custom);
        void Refresh();
        void OldUpdate(ICustomObject custom);
        bool TryGetTransformFrame(ICustomObject custom, out IFrame frame, out Transformations transformations);
        bool TryGetPositionOrigin(ICustomObject custom, out Point3D origin);
        void Transform(ICustomObject custom, Matrix trans, bool final);
        bool TryGetTransformPath(ICustomObject custom, out ITrimmedCurve trimmedCurve);
        IDictionary<string, object> GetValidationData(ICustomObject custom);
        bool Validate(ICustomObject custom, string name, object value);
        int GetPickBoxFilter(ICustomObject custom);
        ICustomObject Copy(ICustomObject custom);
        Decoration GetDecoration(string customType);
    }
}
