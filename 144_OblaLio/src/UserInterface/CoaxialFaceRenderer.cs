/*
 * Draws coaxial face groups as translucent navy wire-on-shaded faces, and caches the faces between
 * scene updates. GetUpdatedCoaxialFaces fills nomFaces in one of two ways. When the
 * ShowCoaxialFaces user setting is on, it takes every visible coaxial face group of each part
 * walked under the current part; otherwise it takes the groups that contain the selected faces. It
 * then clears needsUpdate so that later Render calls reuse the cache. Update empties the cache and
 * raises the flag again, and the settings handler calls it before redrawing the window's scenes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    internal class CoaxialFaceRenderer : BaseRenderer
    {
        public CoaxialFaceRenderer(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>
        /// Face cache read by Render while needsUpdate is false; only GetUpdatedCoaxialFaces fills
        /// it and only Update and the rebuild path empty it.
        /// </summary>
        private readonly Collections.Set<INominalFace> nomFaces = new Collections.Set<INominalFace>();
        /// <summary>
        /// Starts true so the first Render builds the cache.
        /// </summary>
        private bool needsUpdate = true;

        /// <summary>
        /// Returns the shared empty collection when neither mode is on, there is no context, the
        /// root part is not alive, or any exception is thrown; those early exits leave the cache
        /// and flag untouched.
        /// </summary>
        private ICollection<INominalFace> GetUpdatedCoaxialFaces()
        {
            ICollection<INominalFace> faces;

            try
            {
                if (!ShowAll && !ShowSelected)
                {
                    faces = Collections.EmptyCollection<INominalFace>.Default;
                    return faces;
                }

                var window = Context;
                if (window == null)
                {
                    faces = Collections.EmptyCollection<INominalFace>.Default;
                    return faces;
                }

                IPart part = window.RootPart;
                if (!NominalHelper.IsAlive(part))
                {
                    faces = Collections.EmptyCollection<INominalFace>.Default;
                    return faces;
                }

                // The cache is consulted only after the mode and context checks, so switching both
                // modes off hides faces without discarding the cache.
                if (!needsUpdate)
                {
                    faces = nomFaces;
                    return faces;
                }

                nomFaces.Clear();

                if (ShowAll)
                {
                    // lastPart, body and visible remember the previous part/body pair, so
                    // visibility is recomputed only when either changes; consecutive groups on the
                    // same body in the same part reuse the result.
                    IPart lastPart = null;
                    INominalBody body = null;
                    bool visible = true;
                    foreach (IPart child in window.CurrentPart.WalkParts)
                    {
                        IPart master = child.GetMaster<IPart>();
                        var group = master.GetChildren<ICoaxialFaceGroup>();
                        foreach (var coax in group)
                        {
                            // The body tested for visibility is the parent of the group's first
                            // face.
                            INominalBody bd = coax.Faces.GetFirstMember().Parent;
                            if (bd != body || child != lastPart)
                            {
                                // Visibility is judged on this part's occurrence of the body,
                                // taking the window's visual overrides into account.
                                visible = AppearanceHelper.IsVisible(child.GetEquivalentOccurrence(bd), Window.VisualOverrides);
                                lastPart = child;
                                body = bd;
                            }

                            if (visible)
                                nomFaces.AddRange(child.GetEquivalentOccurrences(coax.Faces));
                        }
                    }
                }
                else if (ShowSelected)
                {
                    // Only reached when ShowAll is off; selected faces that belong to no coaxial
                    // group add nothing.
                    var singles = window.FilterSelection<INominalFace>();

                    foreach (var single in singles)
                    {
                        var coaxialFaceGroup = FaceGroupHelper.FindGroup<ICoaxialFaceGroup>(single);
                        if (coaxialFaceGroup != null)
                            nomFaces.AddRange(coaxialFaceGroup.Faces);
                    } 
                }

                // Set only after a full rebuild, so an exception leaves needsUpdate true and the
                // next call rebuilds.
                needsUpdate = false;

                faces = nomFaces;
                return faces;
            }
            catch (Exception)
            {
                faces = Collections.EmptyCollection<INominalFace>.Default;
                return faces;
            }
        }

        protected override void Update()
        {
            nomFaces.Clear();
            needsUpdate = true;
        }

        public override bool ShowAll
        {
            get { return UserSettings.Default.ShowCoaxialFaces; }
        }

        protected override void SetHandlers(bool add)
        {
            base.SetHandlers(add);

            if (add)
            {
                UserSettings.Default.PropertyChanged += new PropertyChangedEventHandler(UserSettings_PropertyChanged);
            }
            else
            {
                UserSettings.Default.PropertyChanged -= new PropertyChangedEventHandler(UserSettings_PropertyChanged);
            }
        }

        private void UserSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ignores every other setting, so only toggling ShowCoaxialFaces invalidates the cache
            // here.
            if ("ShowCoaxialFaces" != e.PropertyName) return;
            Update();
            Window.UpdateScenes();
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            ICollection<INominalFace> faces = this.GetUpdatedCoaxialFaces();
            // Returns true even when nothing is drawn.
            if (faces == null || faces.Count == 0)
                return true;

            IDesignContext context = this.Context;
            if (context == null)
                return true;

            // Alpha 100 of 255 keeps the underlying shading visible.
            Color color = Color.FromArgb(100, Color.Navy);

            SelectionStyle selectionStyle = new SelectionStyle(SelectionType.WireOnShaded, color);

            foreach (INominalFace face in faces)
            {
                // Skips faces deleted after the cache was built.
                if (!face.IsDeleted)
                    render.DrawFace(face, selectionStyle, false, true);
            }
            return true;
        }
    }
}
