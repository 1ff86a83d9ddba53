using System;
using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
    internal partial class LightweightNoteGeneral : DocObjectGeneral, ILightweightNote
    {
        /// <exclude/>
        internal LightweightNoteGeneral(ISheetMetalTextOcc subject) : base(subject)
        {
        }

        private OblaLio.SheetMetal.ISheetMetalTextOcc Subject
        {
            get { return (OblaLio.SheetMetal.ISheetMetalTextOcc) Unwrap("this", this); }
        }

        /// <exclude/>
        internal new static OblaLio.SheetMetal.ISheetMetalText Unwrap(string argName, ILightweightNote wrapper)
        {
            return (OblaLio.SheetMetal.ISheetMetalText) DocObjectGeneral.Unwrap(argName, wrapper);
        }

        /// <summary>
        /// Gets a <see cref="Moniker{LightweightNote}"/> representing this <see cref="ILightweightNote"/>.
        /// </summary>
        public Moniker<ILightweightNote> Moniker
        {
            get { return global::OblaLio.Api.V23.Moniker<ILightweightNote>.GetMoniker(Subject); }
        }

        /// <summary>
        /// Gets the corresponding master object for this <see cref="ILightweightNote"/> (for components)
        /// </summary>
        /// <seealso cref="DocObjectGeneral.GetOccurrence(Instance)"/>
        new public ILightweightNote Original
        {
            get { return (ILightweightNote) base.Original; }
        }

        /// <summary>
        /// Gets the object in the document that contains only this object without any geometry.  If
        /// the object is already the master, the master object will return itself.
        /// </summary>
        /// <seealso cref="IDocObject.GetOccurrence(Instance)"/>
        /// <seealso cref="Original"/>
        new public LightweightNote Master
        {
            get { return (LightweightNote) base.Master; }
        }

        new public ILightweightNote GetOccurrence(IList<Instance> instancePath)
        {
            return (ILightweightNote) base.GetOccurrence(instancePath);
        }

        new public ILightweightNote GetOccurrence(Instance instance)
        {
            return (ILightweightNote) base.GetOccurrence(instance);
        }

        new public ILightweightNote GetOccurrence(IDocObject companionOcc)
        {
            return (ILightweightNote) base.GetOccurrence(companionOcc);
        }

        /// <inheritdoc />
        new public IPart Parent
        {
            get { return (IPart) base.Parent; }
        }

        /// <inheritdoc />
        public Lettering Type
        {
            // Type, anchor point, alignment and text come from the master, so every occurrence of
            // the note shows the same values.
            get { return Master.Type; }
        }

        /// <inheritdoc />
        public LocationPoint AnchorPoint
        {
            get { return Master.AnchorPoint; }
        }

        /// <inheritdoc />
        public IDesignFace AnchorFace
        {
            // The anchor face is resolved against this occurrence's parent part, so it gives a
            // face in occurrence context and not the master's face.
            get { return DesignFaceGeneral.Wrap(LightweightNoteHelper.GetAnchorFace(DocObjectGeneral.Unwrap("parent", Parent) as OblaLio.IPart, this.Subject)); }
        }

        /// <inheritdoc />
        public HorizontalAlignment HorizontalAlignment
        {
            get { return Master.HorizontalAlignment; }
        }

        /// <inheritdoc />
        public string Text
        {
            get { return Master.Text; }
        }

        /// <inheritdoc />
        public Point Location
        {
            // The master location is in master space; the inverse of TransformToMaster brings it
            // into this occurrence's space.
            get { return this.TransformToMaster.Inverse * Master.Location; }
        }

        /// <inheritdoc />
        public ICollection<ITrimmedCurve> TextOutline
        {
            get
            {
                // The outline is built on the main thread from this occurrence and its parent
                // part.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate
                {
                    var parent = DocObjectGeneral.Unwrap("parent", Parent) as OblaLio.IPart;
                    return TrimmedCurve.Wrap(CollectionHelper.ToList(OblaLio.UserInterface.SheetMetalTextHelper.GetTextOutline(this.Subject, parent)));
                });
            }
        }

        /// <exclude/>
        [Extension(typeof(ISheetMetalTextOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // Registered for ISheetMetalTextOcc, so occurrences of text get this wrapper.
                return new LightweightNoteGeneral((ISheetMetalTextOcc) subject);
            }
        }
    }
}
