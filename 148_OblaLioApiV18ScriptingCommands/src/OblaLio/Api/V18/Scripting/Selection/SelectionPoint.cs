using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Api.V18.Scripting.Selection
{
    /// <summary>
    /// A selection of one document object at a point on it, given by its parameters (u for an edge
    /// or curve, u and v for a face), as V17's SelectionPoint writes it: the V18 sketch constraint
    /// commands take the object and read its parameters.
    /// </summary>
    public sealed class SelectionPoint : ISelection, OblaLio.IScriptSelectionBase
    {
        private readonly IDocObject _docObject;
        private readonly double?[] _params;

        private SelectionPoint(IDocObject docObject, double?[] parameters)
        {
            _docObject = docObject;
            _params = parameters;
        }

        /// <summary>
        /// A selection point on the object, at the parameters given (none, u, or u and v); a
        /// missing or deleted object throws.
        /// </summary>
        public static SelectionPoint Create(IDocObject obj, params double[] parameters)
        {
            if (obj == null || obj.IsDeleted)
                throw new EmptySelectionException();
            return new SelectionPoint(obj, parameters.Select(p => (double?)p).ToArray());
        }

        /// <summary>
        /// The point on the object at the parameters (as V17's selection points give it): a curve
        /// point's own position, a curve or edge evaluated at u, a face at u and v; the origin when
        /// the object has no geometry there or its parameters are not given.
        /// </summary>
        public OblaLio.Api.V18.Geometry.Point Point
        {
            get
            {
                IEvaluation evaluation = DocObjectGeneral.Unwrap("docObject", _docObject);
                if (evaluation is OblaLio.Sketch.ICurvePoint curvePoint)
                    return OblaLio.Api.V18.Geometry.Point.Wrap(curvePoint.Point);

                if (!(evaluation is IGeometric geometric) || !geometric.TryGetGeometry(out OblaLio.Geometry.IGeometry geometry))
                    return default(OblaLio.Api.V18.Geometry.Point);

                if (geometry is OblaLio.Geometry.ICurve curve && _params.Length >= 1 && _params[0].HasValue)
                    return OblaLio.Api.V18.Geometry.Point.Wrap(curve.Evaluate(_params[0].Value).Point);

                if (geometry is OblaLio.Geometry.ISurface surface && _params.Length >= 2 && _params[0].HasValue && _params[1].HasValue)
                    return OblaLio.Api.V18.Geometry.Point.Wrap(surface.Evaluate(new OblaLio.Geometry.ParamUV(_params[0].Value, _params[1].Value)).Point);

                return default(OblaLio.Api.V18.Geometry.Point);
            }
        }

        /// <summary>
        /// A selection point is not filtered: it gives no selection.
        /// </summary>
        public ISelection Filter<T>()
        {
            return null;
        }

        /// <summary>
        /// The one selected object.
        /// </summary>
        public ICollection<IDocObject> Items
        {
            get { return new List<IDocObject> { _docObject }; }
        }

        /// <summary>
        /// The selected object, when it is of the type given.
        /// </summary>
        public ICollection<T> GetItems<T>()
        {
            return Items.OfType<T>().ToList();
        }

        /// <summary>
        /// The parameters of the point on the object.
        /// </summary>
        public double?[] GetParams()
        {
            return _params;
        }

        /// <summary>
        /// True only when every parameter is set (as V17's selection point says it).
        /// </summary>
        public bool HasPoint
        {
            get { return _params.All(p => p.HasValue); }
        }

        /// <summary>
        /// False when the object has been deleted.
        /// </summary>
        public bool IsValid()
        {
            return !_docObject.IsDeleted;
        }

        /// <summary>
        /// Makes the object the active window's selection.
        /// </summary>
        public void SetActive()
        {
            ScriptHelper.ExecuteScriptOnMainThread(() => (InteractionWindow.ActiveWindow.RootContext as IHasSelection)
                .Selection = SelectionMethods.GetEvaluations(this));
        }

        /// <summary>
        /// Adds the object to the active window's selection, once.
        /// </summary>
        public void AddToActive()
        {
            ScriptHelper.ExecuteScriptOnMainThread(() =>
            {
                var union = new HashSet<IEvaluation>((InteractionWindow.ActiveWindow.RootContext as IHasSelection).Selection);
                union.UnionWith(SelectionMethods.GetEvaluations(this));
                (InteractionWindow.ActiveWindow.RootContext as IHasSelection).Selection = union;
            });
        }
    }
}
