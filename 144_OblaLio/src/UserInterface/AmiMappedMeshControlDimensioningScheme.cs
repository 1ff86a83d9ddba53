using System;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    // The mapped mesh (face style) control's element size dimension: created by Update on the selected
    //  face and cleared out using Reset, as AmiSizeControlDimensioningScheme does for size controls.
    internal class AmiMappedMeshControlDimensioningScheme : DimensioningScheme
    {
        private UIDimension dimension;
        public EventHandler<ValueChangedEventArgs<double>> ValueChanged;
        private bool _setFocus = true;

        public AmiMappedMeshControlDimensioningScheme(RootUIObject rootObject)
            : base(rootObject)
        {
        }

        public void Reset()
        {
            RemoveAllDimensions();
        }

        public bool Update(IEvaluation eval, double dimensionValue, Point3D selectedPoint, bool isReadOnly, bool setFocus = true)
        {
            RemoveAllDimensions();
            if (eval == null)
            {
                return false;
            }

            _setFocus = setFocus;

            // A face style control is placed on its first face.
            IEvaluation elementEval = eval;
            if (eval is IAnalysisMeshFaceStyleControl)
            {
                elementEval = (eval as IAnalysisMeshFaceStyleControl).Faces.FirstOrDefault();
            }

            INominalFace nominalFace = elementEval == null ? null : elementEval.GetParentOrSelf<INominalFace>();
            IDesignFace designFace = nominalFace as IDesignFace;
            if (designFace == null)
            {
                return false;
            }

            IFace modelerFace = designFace.ModelerFace;
            if (modelerFace == null)
            {
                return false;
            }

            // The clicked point if it lies on the face, else the point of the face nearest its center of mass.
            Point3D dimensionTargetPoint = modelerFace.ContainsPoint(selectedPoint) ? selectedPoint : GetProjectedPointOnFace(modelerFace, modelerFace.GetCenterOfMass());

            Geometry.ILine normalToFaceLine = FaceGeometry.NormalLine(modelerFace, dimensionTargetPoint);
            Point3D dimensionLineToSketch = normalToFaceLine.Origin - normalToFaceLine.Direction.ArbitraryPerpendicular * dimensionValue;

            dimension = new AmiSizeControlDimension(rootObject, new ShortestDistanceUIDimensionGeometry(dimensionTargetPoint))
            {
                TargetPoint = dimensionLineToSketch,
                SelectableMode = UIDimension.SelectableModes.Selectable,
                DimensionType = UIDimension.UIDimensionTypes.Distance,
                IsCalloutDimension = false,
                SpecialValueInfo = new ElementSizeValueInfo(true),
                IsInformational = isReadOnly
            };
            AddDimension(dimension);

            return true;
        }

        /// <summary>
        /// Edits from the dimension are forwarded to ValueChanged.
        /// </summary>
        protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
        {
            if (ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }

        protected override void AddDimension(UIDimension dimension)
        {
            base.AddDimension(dimension);

            if (_setFocus)
                rootObject.SetFocus(dimension.DimensionText);
        }

        private Point3D GetProjectedPointOnFace(IFace face, Point3D center)
        {
            var surfEval = face.ProjectPoint(center);
            return surfEval == null ? center : surfEval.Point;
        }
    }
}
