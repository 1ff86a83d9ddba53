using System.Collections.Generic;
using System.Linq;
using System;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Extensibility;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Occurrence-aware aspect: every query runs on the master part's sheet-metal data and maps
    /// results back to this occurrence.
    /// </summary>
    class SheetMetalAspectGeneral : PartAspectGeneral, ISheetMetalAspect
    {
        internal static SheetMetalAspectGeneral GetAspect(OblaLio.IPart subject)
        {
            // Returns null, not an exception, when the master part is not folded sheet metal;
            // callers must check for null.
            if (!OblaLio.SheetMetal.SheetMetalHelper.IsFoldedSheetMetalPart(Occurrence.GetMaster<OblaLio.IPart>(subject)))
                return null;

            return new SheetMetalAspectGeneral(subject);
        }

        private SheetMetalAspectGeneral(OblaLio.IPart subject)
            : base(subject)
        {
        }

        #region ISheetMetalAspect Members

        /// <summary>
        /// Gets the ISheetMetalFeature associated to the IDesignFace.
        /// </summary>
        /// <param name="desFace">The IDesignFace.</param>
        public ISheetMetalFeature GetFeature(IDesignFace desFace)
        {
            IPart occ = this.Owner;
            // The face is mapped to its master before lookup because sheet-metal data lives on the
            // master; the feature is then mapped back to this occurrence.
            return occ.Master.SheetMetal.GetFeature(desFace.Master).GetOccurrence(occ);
        }

        /// <summary>
        /// Collection of IBend in this IPart
        /// </summary>
        public ICollection<IBend> Bends
        {
            get
            {
                IPart part = this.Owner;
                // Each property builds a fresh array on every read, so results are snapshots and
                // repeated reads allocate again.
                return part.Master.SheetMetal.Bends.Select(master => master.GetOccurrence(part)).ToArray();
            }
        }

        /// <summary>
        /// Collection of IForm in this IPart
        /// </summary>
        public ICollection<ISheetMetalForm> Forms
        {
            get
            {
                IPart part = this.Owner;
                return part.Master.SheetMetal.Forms.Select(master => master.GetOccurrence(part)).ToArray();
            }
        }

        /// <summary>
        /// Collection of IBead in this IPart
        /// </summary>
        public ICollection<IBead> Beads
        {
            get
            {
                IPart part = this.Owner;
                return part.Master.SheetMetal.Beads.Select(master => master.GetOccurrence(part)).ToArray();
            }
        }

        /// <summary>
        /// Collection of IGusset in this IPart
        /// </summary>
        public ICollection<IGusset> Gussets
        {
            get
            {
                IPart part = this.Owner;
                return part.Master.SheetMetal.Gussets.Select(master => master.GetOccurrence(part)).ToArray();
            }
        }

        /// <summary>
        /// Collection of IHem in this IPart
        /// </summary>
        public ICollection<IHemBend> Hems
        {
            get
            {
                IPart part = this.Owner;
                return part.Master.SheetMetal.Hems.Select(master => master.GetOccurrence(part)).ToArray();
            }
        }

        /// <summary>
        /// Collection of IMarker in this IPart
        /// </summary>
        public ICollection<IMarker> Markers
        {
            get
            {
                IPart part = this.Owner;
                return part.Master.SheetMetal.Markers.Select(master => master.GetOccurrence(part)).ToArray();
            }
        }

        /// <summary>
        /// Collection of ICrossBreak in this IPart
        /// </summary>
        public ICollection<ICrossBreak> CrossBreaks
        {
            get
            {
                IPart part = this.Owner;
                return part.Master.SheetMetal.CrossBreaks.Select(master => master.GetOccurrence(part)).ToArray();
            }
        }

        /// <summary>
        /// Collection of ISheetMetalCorner in this IPart.
        /// </summary>
        public ICollection<ISheetMetalCorner> Corners
        {
            get
            {
                IPart part = this.Owner;
                return part.Master.SheetMetal.Corners.Select(corner => corner.GetOccurrence(part)).ToArray();
            }
        }

        /// <summary>
        /// Returns the IDesignFace that opposes the other face of a sheet of metal part.
        /// </summary>
        /// <param name="desFace">The IDesignFace that is contained in a sheetblock structure.</param>
        public IDesignFace GetOppositeFace(IDesignFace desFace)
        {
            IPart occ = this.Owner;
            // Same master round trip as GetFeature; the returned face belongs to this occurrence,
            // not the master.
            return occ.Master.SheetMetal.GetOppositeFace(desFace.Master).GetOccurrence(occ);
        }

        /// <summary>
        /// Applies the note to the face.
        /// </summary>
        /// <param name="note">INote</param>
        /// <param name="type">Type of lettering, stamp or emboss</param>
        /// <param name="substrate">the output face</param>
        public bool TryApplyNote(INote note, Lettering type, out IDesignFace substrate)
        {
            IPart occ = this.Owner;
            DesignFace masterSubstrate;
            // The note is applied on the master part, so the stamp or emboss shows in every
            // occurrence of that master.
            if (!occ.Master.SheetMetal.TryApplyNote(note.Master, type, out masterSubstrate))
                return TryGetHelper.Failed(out substrate);

            // Only a successful apply maps the master face to this occurrence.
            substrate = masterSubstrate.GetOccurrence(occ);
            return true;
        }

        /// <summary>
        /// Collection of ILightweightNote in this IPart
        /// </summary>
        public ICollection<ILightweightNote> LightweightNotes
        {
            get
            {
                IPart part = this.Owner;
                return part.Master.SheetMetal.LightweightNotes.Select(master => master.GetOccurrence(part)).ToArray();
            }
        }

        #endregion
    }
}
