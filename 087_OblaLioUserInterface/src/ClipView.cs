/*
 * Exposes a clip view as an evaluation object whose state lives in the host window: its center,
 * bounding box and transforms all read or write through Window, and its deleted state comes from
 * the parent. Transforming pushes the matrix to the window and then requests a full redraw of the
 * scenes. A parameterless moniker identifies the clip view, and three camera-proxy monikers follow
 * the same pattern. Their resolve and relationship members throw NotSupportedException, while
 * IsResolvable returns false and IsCanonical returns true.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    public class ClipView : ImplicitEvaluation<IClipView>, IClipView
    {
        public readonly IHostWindow Window;

        public ClipView(IEvaluation parent, IHostWindow window)
            : base(parent)
        {
            Window = window;
        }

        /// <summary>
        /// Does nothing; IsDeleted reports the parent's state instead.
        /// </summary>
        public override void Delete()
        {
        }

        public bool IsDeleted
        {
            get { return Parent.IsDeleted; }
        }

        public void Transform(Matrix trans)
        {
            // An identity matrix returns early, skipping both the window transform and the redraw.
            if (trans.IsIdentity)
                return;
            Window.TransformClipView(trans, true);
            // Runs after TransformClipView, so the redraw sees the moved clip view.
            Window.UpdateScenes(UpdateSceneType.RedrawAll, false, false);
        }

        /// <summary>
        /// Builds an axis-aligned cube of half-width ClipViewRadius around the clip frame origin:
        /// origin (1, 2, 3) with radius 5 gives corners (-4, -3, -2) and (6, 7, 8). A non-identity
        /// transf is then applied to the whole box.
        /// </summary>
        public Box GetBoundingBox(Matrix transf)
        {
            Point3D center = Window.ClipViewFrame.Origin;
            double halfwidth = Window.ClipViewRadius;
            double x1 = center.X - halfwidth, y1 = center.Y - halfwidth, z1 = center.Z - halfwidth;
            double x2 = center.X + halfwidth, y2 = center.Y + halfwidth, z2 = center.Z + halfwidth;
            Box box = new Box(x1, y1, z1, x2, y2, z2);
            if (!transf.IsIdentity)
                box = transf * box;
            return box;
        }

        public Point3D Center
        {
            get { return Window.ClipViewFrame.Origin; }
        }

        /// <summary>
        /// Ignores sourceContext and returns a new moniker on each call; the moniker carries no
        /// data.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new ClipViewMoniker<TEvaluation>();
        }

        /// <summary>
        /// A clip view cannot become an occurrence of an instance, so every call throws.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Typed entry point that forwards to GetMoniker with IClipView as the type argument.
        /// </summary>
        public IMoniker<IClipView> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IClipView>(sourceContext);
        }
    }

    /// <summary>
    /// Holds no fields, so serialization stores nothing, and conversion only has to create a new
    /// object with the requested type argument.
    /// </summary>
    [Serializable]
    public class ClipViewMoniker<TEvaluation> : IMoniker<TEvaluation> where TEvaluation : class, IEvaluation
    {

        public ClipViewMoniker()
        {
        }

        /// <summary>
        /// Throws NotSupportedException. So do ResolveSurvivors, the explicit IMoniker members,
        /// IsDirectlyResolvable, ResolvesTo and the three relationship properties.
        /// </summary>
        public TEvaluation Resolve(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        IEvaluation IMoniker.Resolve(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        public bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            throw new NotSupportedException();
        }

        public bool ResolvesTo(IEvaluation eval)
        {
            throw new NotSupportedException();
        }

        public bool HasInterDocRelationship
        {
            get { throw new NotSupportedException(); }
        }

        public InterDocRelationship InterDocRelationship
        {
            get { throw new NotSupportedException(); }
        }

        public bool SupportsMonikerSurvivors
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Besides IsCanonical, this is the only query that answers instead of throwing, and it
        /// always answers false.
        /// </summary>
        public bool IsResolvable(IDocument doc, IDefinition def)
        {
            return false;
        }

        /// <summary>
        /// Keeps the moniker kind and changes only the evaluation type argument.
        /// </summary>
        public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() where TOtherEvaluation : class, IEvaluation
        {
            return new ClipViewMoniker<TOtherEvaluation>();
        }

        public bool IsCanonical
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Same shape as ClipViewMoniker: it has no state, its resolve and relationship members throw
    /// NotSupportedException, IsResolvable is false and IsCanonical is true. Conversion returns a
    /// CameraProxyMoniker of the new type argument.
    /// </summary>
    [Serializable]
    public class CameraProxyMoniker<TEvaluation> : IMoniker<TEvaluation> where TEvaluation : class, IEvaluation
    {

        public CameraProxyMoniker()
        {
        }

        public TEvaluation Resolve(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        IEvaluation IMoniker.Resolve(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        public bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            throw new NotSupportedException();
        }

        public bool ResolvesTo(IEvaluation eval)
        {
            throw new NotSupportedException();
        }

        public bool HasInterDocRelationship
        {
            get { throw new NotSupportedException(); }
        }

        public InterDocRelationship InterDocRelationship
        {
            get { throw new NotSupportedException(); }
        }

        public bool SupportsMonikerSurvivors
        {
            get { throw new NotSupportedException(); }
        }

        public bool IsResolvable(IDocument doc, IDefinition def)
        {
            return false;
        }

        public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() where TOtherEvaluation : class, IEvaluation
        {
            return new CameraProxyMoniker<TOtherEvaluation>();
        }

        public bool IsCanonical
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Behaves like CameraProxyMoniker, except that conversion yields a CameraPositionProxyMoniker.
    /// </summary>
    [Serializable]
    public class CameraPositionProxyMoniker<TEvaluation> : IMoniker<TEvaluation> where TEvaluation : class, IEvaluation
    {

        public CameraPositionProxyMoniker()
        {
        }

        public TEvaluation Resolve(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        IEvaluation IMoniker.Resolve(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        public bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            throw new NotSupportedException();
        }

        public bool ResolvesTo(IEvaluation eval)
        {
            throw new NotSupportedException();
        }

        public bool HasInterDocRelationship
        {
            get { throw new NotSupportedException(); }
        }

        public InterDocRelationship InterDocRelationship
        {
            get { throw new NotSupportedException(); }
        }

        public bool SupportsMonikerSurvivors
        {
            get { throw new NotSupportedException(); }
        }

        public bool IsResolvable(IDocument doc, IDefinition def)
        {
            return false;
        }

        public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() where TOtherEvaluation : class, IEvaluation
        {
            return new CameraPositionProxyMoniker<TOtherEvaluation>();
        }

        public bool IsCanonical
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Behaves like the other camera monikers; conversion yields a CameraTargetProxyMoniker.
    /// </summary>
    [Serializable]
    public class CameraTargetProxyMoniker<TEvaluation> : IMoniker<TEvaluation> where TEvaluation : class, IEvaluation
    {

        public CameraTargetProxyMoniker()
        {
        }

        public TEvaluation Resolve(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        IEvaluation IMoniker.Resolve(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        public bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            throw new NotSupportedException();
        }

        public bool ResolvesTo(IEvaluation eval)
        {
            throw new NotSupportedException();
        }

        public bool HasInterDocRelationship
        {
            get { throw new NotSupportedException(); }
        }

        public InterDocRelationship InterDocRelationship
        {
            get { throw new NotSupportedException(); }
        }

        public bool SupportsMonikerSurvivors
        {
            get { throw new NotSupportedException(); }
        }

        public bool IsResolvable(IDocument doc, IDefinition def)
        {
            return false;
        }

        public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() where TOtherEvaluation : class, IEvaluation
        {
            return new CameraTargetProxyMoniker<TOtherEvaluation>();
        }

        public bool IsCanonical
        {
            get { return true; }
        }
    }
}
