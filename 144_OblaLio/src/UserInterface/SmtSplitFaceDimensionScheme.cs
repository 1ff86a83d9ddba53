/*
 * Adds one extra length dimension to the split-face dimension scheme, measured between two points
 * for a two-point split. CreateDimensionForCurve creates it on the first call and gives its text
 * focus. Later calls move its target and rebuild its geometry from the new base point. Final edits
 * to that dimension go to the public ValueChanged delegate instead of the base SetValue, while
 * other dimensions keep the base behaviour. RemoveDimensions drops the reference, so the next call
 * builds a new dimension.
 */
using RalvoLio.ViewModels;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using System;

namespace OblaLio.UserInterface
{
    internal class SmtSplitFaceDimensionScheme : SplitFaceDimensionScheme
    {
        public EventHandler<ValueChangedEventArgs<double>> ValueChanged;
        TrimmedCurveDimension lengthDimension;

        public SmtSplitFaceDimensionScheme(ISupportSplitFaceDimensionScheme splitFaceHandler, RootUIObject rootObject) :
          base(splitFaceHandler, rootObject)
        {
        }

        public TrimmedCurveDimension LengthDimension
        {
            get { return lengthDimension; }
        }

        public override bool IsEnteringDimension()
        {
            // If the user is typing into the length dimension's text, this counts as entering a
            // dimension even when no base dimension is being edited.
            if (lengthDimension != null)
            {
                if (lengthDimension.DimensionText != null)
                {
                    if (lengthDimension.DimensionText.IsInKeyPress)
                    {
                        return true;
                    }
                }
            }
            return base.IsEnteringDimension();
        }

        public override void RemoveDimensions()
        {
            // Clearing the field first means the next CreateDimensionForCurve call creates and
            // focuses a new dimension instead of updating a removed one.
            lengthDimension = null;
            base.RemoveDimensions();
        }

        protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
        {
            // Incomplete and preview results are dropped for every dimension, so only a finished
            // edit reaches either ValueChanged or the base SetValue.
            if (e.Result == SnapEditFormResult.STATUS_INCOMPLETE || e.Result == SnapEditFormResult.STATUS_PREVIEW) return;
            if (sender == lengthDimension)
            {
                if (ValueChanged != null) ValueChanged(sender, e);
            }
            else
            {
                base.SetValue(sender, e);
            }
        }

        public bool CreateDimensionForCurve(RootUIObject rootUIObject, INominalFace nomFace, Point3D basePoint, Point3D targetPoint)
        {
            // A face whose surface has no frame gets no dimension, and false tells the caller that
            // nothing was created or changed.
            if (!(nomFace.ModelerFace.Surface is IHasFrame)) return false;

            if (lengthDimension == null)
            {
                lengthDimension = new TrimmedCurveDimension(rootUIObject, 1, basePoint, targetPoint);
                AddDimension(lengthDimension);
                rootUIObject.SetFocus(lengthDimension.DimensionText);
            }
            else
            {
                // An existing dimension keeps its text and focus; only its target point and
                // geometry are replaced.
                lengthDimension.TargetPoint = targetPoint;
                lengthDimension.Geometry = new ShortestDistanceUIDimensionGeometry(basePoint);
            }

            // Returns true once the dimension has been created or updated.
            return true;
        }
    }
}
