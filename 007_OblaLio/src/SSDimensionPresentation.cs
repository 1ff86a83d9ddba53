/*
 * Builds and evaluates dimension presentations tied to a super sketch. Create makes a new
 * SSDimensionPresentationDef under the parent's definition and evaluates it in the parent's
 * context; when sketching in a component it works on the masters and maps the result back to an
 * equivalent occurrence. The evaluation takes its plane from the dimension's super sketch plane
 * and hides itself when a curve in the proxy's dimension selections is hidden. It sizes leader
 * arrows from user settings scaled by the super sketch context. CreateSSDimensionPresentation is
 * an open-time step that replaces presentations under a datum with super sketch ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using static OblaLio.Presentation;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using static OblaLio.UserInterface.Session;

namespace OblaLio
{
    public class SSDimensionPresentation : DimensionPresentation, ISSDimensionPresentation
    {
        /// <summary>
        /// Returns null rather than throwing in these cases: the dimension or its target moniker
        /// carries an inter-document relationship, no master parent is found, or no target moniker
        /// is found. Null arguments throw, and so does a parent that cannot hold dimension
        /// presentations.
        /// </summary>
        public static new IDimensionPresentation Create(
            IEvaluation parent,
            IDimension dimension,
            IMoniker<IAnnotationView> viewMonikerA,
            IMoniker<IAnnotationView> viewMonikerB)
        {
            Argument.IsNotNull(
                nameof(parent),
                (object) parent);
            Argument.IsNotNull(
                nameof(dimension),
                (object) dimension);
            if (dimension.Moniker.InterDocRelationship != null)
            {
                return null;
            }
            if (!CanHaveDimensionPresentations(
                parent))
            {
                throw new NotImplementedException("Parent " + parent + " is not supposed to have dimension presentations as children");
            }
            // The transform is only set when sketching in a component and the parent is a
            // transform occurrence. In that case the def is built against the master parent and
            // master dimension, and the evaluation is later mapped back through the same
            // transform; otherwise both steps are skipped.
            var transform = SketchHelper.IsSketchingInComponent()
                ? parent as ITransformOcc : null;
            if (transform != null)
            {
                parent = Occurrence.GetMaster(parent);
                dimension = Occurrence.GetMaster(dimension);
            }
            if (parent == null)
            {
                return null;
            }
            // Moniker of the dimension as seen from the parent's context; the new def stores this
            // moniker, not the dimension object.
            var targetMoniker = dimension.GetTargetMoniker(parent.Context);
            if (targetMoniker == null || targetMoniker.InterDocRelationship != null)
            {
                return null;
            }
            // Terminator position and creation color come from the dimension's detail settings.
            // EnforceDimensionLine becomes true when the setting is on and null when it is off,
            // and oneLeaderTerminator is passed as null.
            var settings = DetailSettingsHelper.GetSettings((IEvaluation) dimension);
            var newDef = new SSDimensionPresentationDef(
                parent.Definition,
                targetMoniker,
                viewMonikerA,
                viewMonikerB,
                settings.DefaultLeaderTerminatorPosition,
                settings.EnforceDimensionLine
                    ? true
                    : (bool?) null,
                new bool?());
            // The cast to IHasMasterColor is unchecked, so the created evaluation must implement
            // it. The color is set before the evaluation is mapped to an occurrence.
            var newEv = ((ISSDimensionPresentationDef) newDef).GetEvaluation(parent.Context);
            ((IHasMasterColor)newEv).MasterOverrideColor = settings.AnnotationCreationColor;
            if (transform != null)
            {
                newEv = transform.GetEquivalentOccurrence(newEv);
            }
            return newEv;
        }
        
        protected internal SSDimensionPresentation(
            IEvalContext context,
            ISSDimensionPresentationDef def) : base(context, def)
        {}

        /// <summary>
        /// Wraps this evaluation as the original of a new occurrence; the instance must be an
        /// ITransformInstance or the cast throws.
        /// </summary>
        public override IOccurrence CreateOccurrence(
            IInstance instance)
        {
            return new SSDimensionPresentationOcc(
                (ITransformInstance) instance,
                this);
        }

        /// <summary>
        /// Gets the plane the evaluation lies in.
        /// May return null.
        /// </summary>
        public override IPlane Plane => DefinitionPlane;

        /// <summary>
        /// Gets the plane of the definition. For a planar evaluation, the plane
        /// of the evaluation will be the transformed plane of the definition,
        /// and both should be non-null.
        /// May return null.
        /// </summary>
        public override IPlane DefinitionPlane => Dimension.SuperSketchPlane;

        /// <summary>
        /// Divides 1 by the dimension scale that the super sketch context reports for this
        /// presentation. The arrow getters multiply user-set sizes by this value.
        /// </summary>
        private double SuperSketchScale =>
            1 / OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionScale(this);

        /// <summary>
        /// Get visibility based on child dimensions
        /// </summary>
        public new bool GetVisibleOverride
        {
            // Returns false as soon as one selection's curve, or failing that the curve's parent,
            // implements IHasVisibility and is not visible. Selections where neither implements it
            // are skipped, and with no proxy or no selections the result is true.
            get
            {
                var proxy = Dimension.SuperSketchDimensionProxy;
                if (proxy != null)
                {
                    foreach (var child in proxy.DimensionSelections)
                    {
                        if ((child.CurveEval as IHasVisibility
                             ?? child.CurveEval?.Parent as IHasVisibility) is { } eval &&
                            !eval.IsVisible())
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Checks three cases in order. First, when the context resizes dimensions, there is no
        /// override and the user settings give an arrow length, that length times SuperSketchScale
        /// is returned. Next, with no override, Dimension and TwoSided shapes get the arrow length
        /// and any other shape gets the circle size. Otherwise the override times the
        /// transform-to-model scale is returned. For example, a user length of 3 with
        /// SuperSketchScale 0.5 gives 1.5.
        /// </summary>
        public override double Arrow1EffectiveLength
        {
            get
            {
                if (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchResizeDimensions &&
                    Arrow1OverrideLength == null &&
                    Design.GetDesign(Context).RootPart.DetailSettings?.UserSettings.LeaderArrowLength is
                        { } val)
                {
                    return val * SuperSketchScale;
                }

                if (Arrow1OverrideLength == null)
                {
                    return Arrow1EffectiveShape is LeaderTerminatorShape.Dimension or LeaderTerminatorShape.TwoSided
                        ? DetailSettingsHelper.GetSettings(this).LeaderArrowLength
                        : DetailSettingsHelper.GetSettings(this).LeaderCircleSize;
                }

                return Arrow1OverrideLength.Value * Annotations.Annotation.GetTransformToModelScale(this);
            }
        }

        /// <summary>
        /// Same order as the length, except that without an override the detail settings' arrow
        /// width is used for every shape.
        /// </summary>
        public override double Arrow1EffectiveWidth
        {
            get
            {
                if (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchResizeDimensions &&
                    Arrow1OverrideWidth == null &&
                    Design.GetDesign(Context).RootPart.DetailSettings?.UserSettings.LeaderArrowWidth is
                        { } val)
                {
                    return val * SuperSketchScale;
                }

                return Arrow1OverrideWidth == null
                    ? DetailSettingsHelper.GetSettings(this).LeaderArrowWidth
                    : Arrow1OverrideWidth.Value * Annotations.Annotation.GetTransformToModelScale(this);
            }
        }

        /// <summary>
        /// Mirrors Arrow1EffectiveLength for the second terminator, reading Arrow2OverrideLength
        /// and Arrow2EffectiveShape.
        /// </summary>
        public override double Arrow2EffectiveLength
        {
            get
            {
                if (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchResizeDimensions &&
                    Arrow2OverrideLength == null &&
                    Design.GetDesign(Context).RootPart.DetailSettings?.UserSettings.LeaderArrowLength is
                        { } val)
                {
                    return val * SuperSketchScale;
                }

                if (Arrow2OverrideLength == null)
                {
                    return Arrow2EffectiveShape is LeaderTerminatorShape.Dimension or LeaderTerminatorShape.TwoSided
                        ? DetailSettingsHelper.GetSettings(this).LeaderArrowLength
                        : DetailSettingsHelper.GetSettings(this).LeaderCircleSize;
                }

                return Arrow2OverrideLength.Value * Annotations.Annotation.GetTransformToModelScale(this);
            }
        }

        /// <summary>
        /// Mirrors Arrow1EffectiveWidth for the second terminator.
        /// </summary>
        public override double Arrow2EffectiveWidth
        {
            get
            {
                if (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchResizeDimensions &&
                    Arrow2OverrideWidth == null &&
                    Design.GetDesign(Context).RootPart.DetailSettings?.UserSettings.LeaderArrowWidth is
                        { } val)
                {
                    return val * SuperSketchScale;
                }

                return Arrow2OverrideWidth == null
                    ? DetailSettingsHelper.GetSettings(this).LeaderArrowWidth
                    : Arrow2OverrideWidth.Value * Annotations.Annotation.GetTransformToModelScale(this);
            }
        }

        /// <summary>
        /// Upgrade step on open. It only applies to files last saved at release 520 or earlier,
        /// with the license enabled, that are OblaLio files and hold sketch curve containers. It
        /// converts every other presentation under a datum.
        /// </summary>
        public static void CreateSSDimensionPresentation(
            IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal,
            IDocument doc,
            DocumentObsoleteFields obsoleteFields,
            IDocPackage docPackage,
            bool isLightweight,
            BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if ((int) lastSavedVersion > 520 ||
                !License.Instance.IsSuperSketcherEnabled)
            {
                return;
            }
            if (doc == null)
            {
                return;
            }
            string path = docPackage != null ? docPackage.Path : string.Empty;
            var filename = string.IsNullOrEmpty(path)
                ? string.Empty
                : System.IO.Path.GetFileName(path);
            if (!FileName.IsOblaLioFile(
                filename,
                false))
            {
                return;
            }
            // Only documents that already hold a sketch curve container def are converted.
            var scDefs = doc.Definitions.OfType<IDCMSketchCurveContainerDef>().ToList();
            if (CollectionHelper.IsEmpty(scDefs))
            {
                return;
            }
            //Get every dimension presentation def that:
            //1) has a parent datum def
            //2) is not already a super sketch def
            var dimensionPresentations = doc.Definitions.OfType<IDimensionPresentationDef>()
                .ToList().Cast<DimensionPresentationDef>().ToList();
            // Works from a list snapshot, so the loop does not depend on the defs it adds and
            // deletes. The earlier Cast throws InvalidCastException if any presentation def is not
            // a DimensionPresentationDef.
            foreach (var dimPres in dimensionPresentations)
            {
                if (dimPres is SSDimensionPresentationDef)
                {
                    continue;
                }
                var datum = dimPres.GetParent<IDatumDef>();
                if (datum != null)
                {
                    // Builds the copy under the datum with backup set to true, and its constructor
                    // moves the old def's notes across. The old def is then deleted, so the new
                    // def takes its place.
                    new SSDimensionPresentationDef(
                        datum,
                        dimPres,
                        true);
                    dimPres.Delete();
                }
            }
        }
    }
}
