/*
 * Draws the outline of a sheet metal form on a face as preview curves. The abstract base sets the
 * contract: a face, cloning, comparing positions, moving to a new face and clearing. The
 * user-defined variant holds one face and refills its trimmed curves from that face's outer curve
 * loop. It does this when built, when moved and again on every render.
 */
namespace OblaLio.UserInterface
{
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.SheetMetal;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal abstract class SmtFormPreviewUIObject : AbstractCurvePreviewUIObject, ICloneable<SmtFormPreviewUIObject>, System.ICloneable
    {
        /// <summary>
        /// Starts with an empty curve collection; subclasses fill TrimmedCurves themselves.
        /// </summary>
        protected SmtFormPreviewUIObject(UIObject parent, bool selectable)
            : base(parent, EmptyCollection<ITrimmedCurve>.Default, selectable)
        {
        }

        #region Public Properties

        public abstract INominalFace Face { get; }

        #endregion

        #region Public Methods and Operators

        public abstract SmtFormPreviewUIObject Clone();

        public abstract bool SamePosition(SmtFormPreviewUIObject other);

        public abstract void UpdatePosition(INominalFace nomFace, IFrame frame);

        object System.ICloneable.Clone() => Clone();

        public abstract void Clear();

        #endregion
    }

    internal class SmtUserDefinedFormPreviewUIObject : SmtFormPreviewUIObject
    {
        #region Fields and Constants

        private INominalFace nomFace;

        #endregion

        #region Constructors and Destructors

        public SmtUserDefinedFormPreviewUIObject(UIObject parent, INominalFace nomFace, bool selectable = true)
            : base(parent, selectable)
        {
            this.nomFace = nomFace;
            // Fills the curves at once so the preview has an outline before its first render.
            UpdatePreviewCurves();
        }

        #endregion

        #region Public Properties

        public override INominalFace Face => nomFace;

        #endregion

        #region Public Methods and Operators

        public override void Clear()
        {
            nomFace = null;
            TrimmedCurves.Clear();
        }

        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            // Without Control held the preview reports an empty hit, so it is not picked.
            if (ModifierKeyHelper.IsPressed(Keys.Control))
                return base.GetFirstHit(graphics, cursorRay);

            return SelectionHit.Empty;
        }

        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            // Rebuilding on each render keeps the outline in step with changes to the face.
            UpdatePreviewCurves();
            base.Render(graphics, pixelSize, highlight);
            return true;
        }

        /// <summary>
        /// The clone has no parent and gets the same face; its constructor rebuilds the curves.
        /// </summary>
        public override SmtFormPreviewUIObject Clone() => new SmtUserDefinedFormPreviewUIObject(null, nomFace);

        public override bool SamePosition(SmtFormPreviewUIObject other)
        {
            var otherObject = other as SmtUserDefinedFormPreviewUIObject;
            if (otherObject == null)
                return false;

            // Positions match only when both previews hold the same face reference.
            return Face == otherObject.Face;
        }

        public override void UpdatePosition(INominalFace newNomFace, IFrame frame)
        {
            // The frame is not used; only the face decides the outline.
            nomFace = newNomFace;
            UpdatePreviewCurves();
        }

        #endregion

        #region Methods

        private void UpdatePreviewCurves()
        {
            TrimmedCurves.Clear();
            // A face that is no longer alive leaves the preview empty rather than showing stale
            // curves.
            if (!NominalHelper.IsAlive(nomFace))
                return;

            TrimmedCurves.AddRange(SheetMetalFormHelper.GetOuterCurveLoop(nomFace));
        }

        #endregion
    }
}
