/*
 * Builds the optional text line of a feature control frame symbol and supplies its layout and
 * tooltips. The constructor decides once, from the parent symbol's master and slave links, whether
 * the line is shown. When it is, the constructor fills the text from the parent's feature control
 * frame with a between or from-to label, a face count such as "3X", and a simultaneous or separate
 * requirements note. Origin places the text relative to the symbol and caches the result, while
 * Width and Height come from the text. IsValid and
 * TryFindValidFeatureControlFrameSymbolElementHandle check that this handle is still the text of
 * the parent's presentation.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using System;
using System.Linq;
using Annotations = OblaLio.Annotations;
using System.Collections.Generic;
using OblaLio.Properties;

namespace OblaLio
{
    public class FeatureControlFrameSymbolTextHandle : FeatureControlFrameSymbolElementHandle, IFeatureControlFrameSymbolTextHandle
    {
        /// <summary>
        /// Created and filled by the constructor; Origin later moves it by setting Text.Origin.
        /// </summary>
        private IText text;
        /// <summary>
        /// Fixed by the constructor; when false, the text is left empty and Origin stays at
        /// Point3D.Origin.
        /// </summary>
        private bool isVisible;
        /// <summary>
        /// Resource strings read once by the static constructor; the two tooltip formats receive a
        /// start label and an end label as format arguments.
        /// </summary>
        private static string tooltipBetween;
        private static string tooltipFromTo;
        private static string tooltipTitleCompositeFeature;
        /// <summary>
        /// Cache for Origin; it stays null until the first read and is never reset afterwards.
        /// </summary>
        private Point3D? origin;

        static FeatureControlFrameSymbolTextHandle()
        {
            tooltipBetween = OblaLio.Properties.Resources.TooltipBetween;
            tooltipFromTo = OblaLio.Properties.Resources.TooltipFromTo;
            tooltipTitleCompositeFeature = OblaLio.Properties.Resources.TooltipTitleCompositeFeature;
        }

        public FeatureControlFrameSymbolTextHandle(IFeatureControlFrameSymbol parent)
            : base(parent)
        {
            text = Annotations.Text.MakeText(this, false, true);
            text.SetFontProperties(new FontProperties(Parent.TextProperties));

            IAnnotation parentMaster = null;
            // If the parent has slaves, the && stops before TryGetMaster, so parentMaster stays
            // null and the line stays hidden. Only a parent with neither slaves nor a master is
            // visible at once.
            if (Parent.Slaves.Count() == 0 && !Parent.TryGetMaster(out parentMaster))
                isVisible = true;

            if (!isVisible && parentMaster != null)
            {
                // The last slave examined decides the result unless a datum feature symbol appears
                // first. For example, with master slaves [X, Parent] the line is visible, with
                // [Parent, X] it is hidden, and any IDatumFeatureSymbol hides it. A master with no
                // slaves leaves it hidden.
                foreach (IAnnotation slave in parentMaster.Slaves)
                {
                    if (slave is IDatumFeatureSymbol)
                    {
                        isVisible = false;
                        break;
                    }
                    isVisible = slave == Parent;
                }
            }

            // Hidden handles get no label and no requirements note.
            if (!isVisible)
                return;
            IFeatureControlFrame frame = Parent.FeatureControlFrame;
            if (frame == null)
                return;

            // The cases are tried in order and only the first match inserts a label: designated
            // extremities, then a between feature, then several nominal faces.
            IDesignatedExtremity start, end;
            if (frame.TryGetDesignatedExtremities(out start, out end))
            {
                string betweenText = start.Label + GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.BETWEEN) + end.Label;
                text.InsertText(1, betweenText);
            }
            else if (frame.Feature is IBetweenFeature)
            {
                IBetweenFeature betweenFeature = frame.Feature as IBetweenFeature;
                // From "A" and To "B" give "A", the FROM_TO glyph, then "B" when a second
                // tolerance value exists, and the BETWEEN glyph otherwise.
                string betweenText = betweenFeature.FromLabel +
                    (frame.ToleranceValue.Value2.HasValue ? GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.FROM_TO) : GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.BETWEEN)) + betweenFeature.ToLabel;
                text.InsertText(1, betweenText);
            }
            else if (frame.NominalFaces.Count > 1 && !(frame.Feature is IAllAroundFeature) && !(frame.Feature is IAllOverFeature))
            {
                List<INominalFace> nominalFaces = new List<INominalFace>(frame.NominalFaces);
                var gcs = frame.GeometricCharacteristicSymbol;
                // Symmetry on exactly two faces that share a median plane gets no count. Three
                // profile faces give "3X", and three symmetry faces give "3X" followed by the
                // encircled symbol.
                if (gcs.IsProfile() || gcs.IsRunout() || (gcs == GeometricCharacteristicSymbol.SYMMETRY && (nominalFaces.Count != 2 || !nominalFaces[0].HasMedianPlaneWith(nominalFaces[1]))))
                {
                    string numText = nominalFaces.Count.ToString() + "X";
                    if (gcs == GeometricCharacteristicSymbol.SYMMETRY)
                        numText += GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.CircleEncircledLtrItalicC);
                    text.InsertText(1, numText);
                }
                else if (gcs == GeometricCharacteristicSymbol.CONCENTRICITY)
                {
                    // Every face must have cylinder geometry; otherwise concentricity adds
                    // nothing.
                    if (frame.NominalFaces.All(f => f.GetGeometry<ICylinder>() != null))
                    {
                        string numText = nominalFaces.Count.ToString() + "X ";
                        numText += OblaLio.Properties.Resources.CoaxialFeatures;
                        text.InsertText(1, numText);
                    }
                }
            }
            // The note goes at position -1, after any label already inserted, with a space in
            // between only when the text is not empty. The ISO1101 standard uses the
            // separate-requirements wording.
            if (frame.SpecialSimultaneousRequirements)
            {
                string simulText = (frame.Standard == GDTStandard.ISO1101) ? OblaLio.Properties.Resources.SeparateRequirements : OblaLio.Properties.Resources.SimultaneousRequirements;
                if (text.SimpleString.Length > 0)
                    simulText = " " + simulText;
                text.InsertText(-1, simulText);
            }
        }

        public override bool Equals(object obj)
        {
            // Another handle type is never equal, even if the base comparison would match.
            if (!(obj is FeatureControlFrameSymbolTextHandle))
                return false;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new FeatureControlFrameSymbolTextHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext));
        }

        public IText Text
        {
            get
            {
                return text;
            }
        }

        public bool IsVisible
        {
            get
            {
                return isVisible; 
            }
        }

        public override Point3D Origin
        {
            get
            {
                // The value is worked out once. For a visible line with text height 2, the origin
                // is Point3D.Origin moved -3 along Direction.DirY, and the text is moved there
                // too.
                if (!origin.HasValue)
                {
                    if (!isVisible)
                        origin = Point3D.Origin;
                    else
                    {
                        double yDisplacement = -1.5 * Text.Height;
                        origin = Point3D.Origin + yDisplacement * Direction.DirY;
                        Text.Origin = origin.Value;
                    }
                }
                return origin.Value;
            }
        }

        public override double Width
        {
            get
            {
                return Text.Width;
            }
        }

        public override double Height
        {
            get
            {
                // Unlike Width, Height reports 0 when the parent has no feature control frame.
                if (Parent.FeatureControlFrame == null)
                    return 0;
                return Text.Height;
            }
        }

        public override bool TryFindValidFeatureControlFrameSymbolElementHandle<T>(out T validFeatureControlFrameSymbolElementHandle)
        {
            validFeatureControlFrameSymbolElementHandle = default(T);
            // For a deleted parent, the out value stays default(T).
            if (Parent.IsDeleted)
                return false;
            if (IsValid)
            {
                validFeatureControlFrameSymbolElementHandle = this as T;
                return true;
            }
            // A stale handle is replaced by the text handle currently on the parent presentation.
            // It reports false when that is null or T does not match.
            validFeatureControlFrameSymbolElementHandle = Parent.Presentation.Text as T;
            return validFeatureControlFrameSymbolElementHandle != null;
        }

        public override string Tooltip
        {
            get
            {
                // Mirrors the first two label cases of the constructor, worded through the
                // resource formats. Other cases pass null details to GetToolTip.
                IFeatureControlFrame frame = Parent.FeatureControlFrame;
                if (frame == null)
                    return null;
                IDesignatedExtremity start, end;
                string detailsTextRaw = null;
                if (frame.TryGetDesignatedExtremities(out start, out end))
                {
                    detailsTextRaw = string.Format(tooltipBetween, start.Label, end.Label);
                }
                else if (frame.Feature is IBetweenFeature)
                {
                    IBetweenFeature betweenFeature = frame.Feature as IBetweenFeature;
                    if (frame.ToleranceValue.Value2.HasValue)
                        detailsTextRaw = string.Format(tooltipFromTo, betweenFeature.FromLabel, betweenFeature.ToLabel);
                    else
                        detailsTextRaw = string.Format(tooltipBetween, betweenFeature.FromLabel, betweenFeature.ToLabel);
                }
                return GetToolTip(detailsTextRaw);
            }
        }

        public override string TooltipTitle
        {
            get
            {
                return GetToolTip(tooltipTitleCompositeFeature);
            }
        }

        public bool IsValid
        {
            get
            {
                // A handle is valid only while its parent is not deleted and the parent's
                // presentation text is this handle.
                if (Parent.IsDeleted)
                    return false;
                return Parent.Presentation.Text == this;
            }
        }
        
        public IEvaluation Evaluation
        {
            get
            {
                return this;
            }
        }

    }
}
