using System;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.Section;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Cross section info needed in Drawings 
    /// </summary>
    /// <uniqueId>15653a4c-28f1-4289-a46e-a472a2d75e83</uniqueId>
    public class ImplicitCrossSectionInfo :
        ImplicitEvaluation<IViewCrossSectionInfo>,
        IViewCrossSectionInfo,
        IsSkipCrossCutProvider
    {
        /// <summary>
        /// Supplies the cross-section state this per-view info forwards to; hatch, skip and version
        /// queries all read through it.
        /// </summary>
        ICrossSectionInfo source;
        /// <summary>
        /// Caches body intersections per body. Weak keys let bodies be collected without this table
        /// keeping them alive.
        /// </summary>
        WeakDictionary<INominalBody, ICrossSectionBodyIntersection> intersectionTable =
            new WeakDictionary<INominalBody, ICrossSectionBodyIntersection>(CompactionPolicy.Automatic, 100);

        public ImplicitCrossSectionInfo(IDrawingView parent, ICrossSectionInfo sourceInfo)
            : base(parent)
        {
            source = sourceInfo;
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>
            (IEvalContext sourceContext)
        {
            return new ImplicitCrossSectionInfoMoniker<TEvaluation>
                (Parent.GetTargetMoniker(sourceContext), source.Moniker);
        }

        public ICrossSectionInfo Source => source;

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // ImplicitCrossSectionInfo is only for rendering.  It has no definition
            // object.  It cannot be selected.  It does not need an occurrence.
            return null;
        }

        //----------------------------
        // IViewCrossSectionInfo

        public IMoniker<IViewCrossSectionInfo> Moniker
            => GetMoniker<IViewCrossSectionInfo>(Context);

        public IMoniker<IViewCrossSectionInfo> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IViewCrossSectionInfo>(sourceContext);
        }

        //----------------------------
        // ICrossSectionInfo

        IMoniker<ICrossSectionInfo> ICrossSectionInfo.Moniker
            => GetMoniker<ICrossSectionInfo>(Context);

        IMoniker<ICrossSectionInfo> ICrossSectionInfo.GetTargetMoniker(IEvalContext sourceContext)
            => GetMoniker<ICrossSectionInfo>(sourceContext);

        IMoniker<ICrossSectionInfo> IHasMoniker<ICrossSectionInfo>.Moniker
            => GetMoniker<ICrossSectionInfo>(Context);

        IMoniker<ICrossSectionInfo> IHasMoniker<ICrossSectionInfo>.GetTargetMoniker(IEvalContext sourceContext)
            => GetMoniker<ICrossSectionInfo>(sourceContext);

        public ICrossSectionInfoDef Definition => null;

        public new IDrawingView Parent
        {
            get
            {
                return (IDrawingView)base.Parent;
            }

            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public ICrossSection Subject
        {
            get
            {
                return source.Subject;
            }

            set
            {
                source.Subject = value;
            }
        }

        public bool IsTotalSection { get { return source.IsTotalSection; } }

        public bool IsAreaSection { get { return source.IsAreaSection; } }

        public bool? SideFlip
        {
            get
            {
                return source.SideFlip;
            }

            set
            {
                source.SideFlip = value;
            }
        }

        public ObjectId RenderingUpdateState => source.RenderingUpdateState;

        public System.Collections.Generic.IDictionary<INominalBody, IHatchCosmetics> VersionedHatchCosmeticsTable
        {
            get
            {
                return source.VersionedHatchCosmeticsTable;
            }
        }

        public System.Collections.Generic.IDictionary<INominalBody, IHatchCosmetics> UnversionedHatchCosmeticsTable
        {
            get
            {
                return source.UnversionedHatchCosmeticsTable;
            }
        }

        /// <summary>
        /// Gets the section plane in the coordinate system of the containing drawing.
        /// </summary>
        /// <param name="modelPlane">returned value: section plane in drawing coordinates</param>
        /// <param name="flip">returned value: calculated flip state</param>
        /// <returns>True if the section plane information was available, false otherwise.</returns>
        bool TryGetSectionPlaneAndInwardFlip(out IPlane modelPlane, out bool flip)
        {
            // Only planar cross sections have a section plane; any other subject makes every
            // plane-based query fail.
            var baseCrossSection = Subject as IBasePlanarCrossSection;
            if (baseCrossSection == null)
            {
                return TryGetHelper.Failed(out modelPlane, out flip);
            }

            IDrawingView thisDrawingView = Parent;
            // Assumes the view's parent is an IPlanarEvaluation; any other parent throws an
            // InvalidCastException here.
            Direction drawingViewPlaneNormal = ((IPlanarEvaluation)thisDrawingView.Parent).Plane.DirZ;

            modelPlane = baseCrossSection.SectionPlane;
            if (modelPlane == null)
            {
                return TryGetHelper.Failed(out modelPlane, out flip);
            }

            // Fall-back to this orientation if there is no AlignedPrincipalView
            Matrix modelPlaneToDrawing = thisDrawingView.TransformToSheet;

            IDrawingView alignedView = thisDrawingView.AlignedPrincipalView;
            if (alignedView != null)
            {
                modelPlaneToDrawing = alignedView.TransformToSheet;
            }

            // The flip is true only when the transformed plane normal points along the view normal
            // by more than the angle tolerance. A dot product of exactly zero (perpendicular), or
            // a tiny positive value, counts as no flip.
            if (Vector.Dot(modelPlaneToDrawing * modelPlane.DirZ, drawingViewPlaneNormal) > Accuracy.AngleAccuracy)
            {
                flip = true;
            }
            else
            {
                flip = false;
            }
            return true;
        }

        /// <summary>
        /// Gets the section plane in the coordinate system of the containing drawing,
        /// and ensures it satisfies a specific relationship to the drawing.
        /// </summary>
        /// <param name="modelPlane">returned value: section plane in drawing coordinates</param>
        /// <returns></returns>
        public bool TryGetInwardSectionPlane(out IPlane modelPlane)
        {
            bool flip;
            if (!TryGetSectionPlaneAndInwardFlip(out modelPlane, out flip)) return false;

            // Negating DirY while keeping DirX reverses the plane normal (DirX × DirY), so the
            // section faces the other way in the same location.
            if (flip) modelPlane = new Plane(modelPlane.Origin, modelPlane.DirX, -modelPlane.DirY);

            return true;
        }

        /// <summary>
        /// Gets the section plane in the coordinate system of the containing drawing,
        /// and ensures it satisfies a specific relationship to the drawing.
        /// </summary>
        /// <param name="modelPlane">returned value: section plane in drawing coordinates</param>
        /// <returns></returns>
        public bool TryGetOutwardSectionPlane(out IPlane modelPlane)
        {
            bool flip;
            if (!TryGetSectionPlaneAndInwardFlip(out modelPlane, out flip)) return false;

            // This is the opposite of the inward case: the plane is reversed exactly when the
            // inward version keeps it. The two methods therefore always return opposite normals.
            if (!flip) modelPlane = new Plane(modelPlane.Origin, modelPlane.DirX, -modelPlane.DirY);

            return true;
        }

        /// <summary>
        /// Tests whether a rendering bounding box could be excluded from the view by simple tests.
        /// The box is tested against the section, so the quicker test for exclusion from the view
        /// itself is a separate test.  The tests here are intended to be quick and not exact,
        /// so they can make coarse approximations to the section.
        /// </summary>
        /// <param name="box">a box in the model space</param>
        /// <returns>true if the box is guaranteed not to intersect the section, false otherwise</returns>
        public bool QuickRejectInModelSpace(Box box)
        {
            // An empty box contains nothing, so it cannot touch the section.
            if (box.IsEmpty) return true;

            IPlane modelPlane;
            // Without a plane nothing can be proved, so the box is kept (false means "may
            // intersect").
            if (!TryGetOutwardSectionPlane(out modelPlane)) return false;

            // An area section is tested against the plane alone. A volume section is tested
            // against the half-space on the plane's outward side.
            return
                IsAreaSection ?
                PlanarSection.QuickRejectArea(box, modelPlane) :
                PlanarSection.QuickRejectVolume(box, modelPlane);
        }

        /// <summary>
        /// Get the intersection of the cross-section with the body
        /// </summary>
        /// <param name="body">the body of interest (assumed to be in the model space)</param>
        /// <param name="bodyIntersection">returns the computed intersection</param>
        /// <returns>true if intersection occurred</returns>
        public bool TryGetCrossSectionBodyIntersection(
            INominalBody body,
            out ICrossSectionBodyIntersection bodyIntersection)
        {
            return CrossSectionInfoHelper.TryGetCrossSectionBodyIntersection
                (this, intersectionTable, body, out bodyIntersection);
        }

        /// <summary>
        /// Get the cosmetics for a section body from the body and the task data
        /// </summary>
        /// <param name="body">the body</param>
        /// <param name="bodySection">returns the cosmetics for the section body</param>
        /// <returns>whether the cosmetics were found</returns>
        public bool TryGetBodySection(INominalBody body, out IBodySection bodySection)
        {
            return CrossSectionInfoHelper.TryGetBodySection(this, body, out bodySection);
        }

        public bool ShouldDisplayHatchFilling(INominalBody nomBody)
        {
            return source.ShouldDisplayHatchFilling(nomBody);
        }

        // IsSkipCrossCutProvider
        public bool IsSkipCrossCut(INominalBody nomBodyOcc, IPart part, IComponent[] path, IPart rootPart)
        {
            // Throws a NullReferenceException if the source does not implement
            // IsSkipCrossCutProvider.
            return (source as IsSkipCrossCutProvider).IsSkipCrossCut(nomBodyOcc, part, path, rootPart);
        }

        public bool ExcludeBodyFromSectioning(INominalBody nomBody)
        {
            return source.ExcludeBodyFromSectioning(nomBody);
        }

        public int DefaultHatchAlgorithmVersion
        {
            get { return source.DefaultHatchAlgorithmVersion; }
        }

        public BuildVersion.MajorReleaseVersions CreatedInVersion
        {
            get
            {
                return ((IVersionedEvaluation)source).CreatedInVersion;
            }
        }

        public new void RecordUpdateState(IUpdateState state)
        {
            // The source's update state is added as well, so that a change to the shared section
            // invalidates this view's rendering.
            base.RecordUpdateState(state);
            if (source != null)
            {
                state.AddState(source.UpdateState);
            }
        }

        protected override StringFormat StringFormat
        {
            get
            {
                try
                {
                    var format = base.StringFormat;
                    // Any failure while formatting the source falls back to the base format, so
                    // ToString itself never throws from here.
                    format.AddProperty("source", source == null ? " -- null source -- " : StringHelper.SafeToString(source));
                    return format;
                }
                catch (Exception)
                {
                    return base.StringFormat;
                }
            }
        }

        public bool QuickReject(IDesignBody desBody)
        {
            // Each early true below means that there is nothing to render, so the body is
            // rejected.
            if (desBody == null) return true;

            IDesignBody desBodyMaster, rootPartDesBodyMaster;
            IBodyDisplay bodyDisplay;
            if (!DrawingViewRenderingHelper.GetBodyDisplay(desBody, Parent,
                out bodyDisplay, out desBodyMaster, out rootPartDesBodyMaster)) return true;
            if (bodyDisplay.IsEmpty) return true;

            // The display box is in master space; it is mapped into root-part master space before
            // it is tested against the section.
            Box desBodyBoxInRootPartMasterSpace = TransformOcc.GetTransformFromMaster(desBodyMaster) * bodyDisplay.BoundingBox;
            if (desBodyBoxInRootPartMasterSpace.IsEmpty) return true;
            if (QuickReject(desBody, desBodyBoxInRootPartMasterSpace)) return true;

            return false;
        }

        public bool QuickReject(IDesignBody desBody, Box desBodyBoxInRootPartMasterSpace)
        {
            if (desBody == null || desBodyBoxInRootPartMasterSpace.IsEmpty) return true;

            INominalBody nomBody = desBody as INominalBody;
            if (nomBody == null)
            {
                // Return false only to be conservative.
                return false;
            }

            // A body excluded from sectioning is drawn whole, so it is never rejected on the
            // section test.
            if (ExcludeBodyFromSectioning(nomBody)) return false;

            return QuickRejectInModelSpace(desBodyBoxInRootPartMasterSpace);
        }
    }
}
