/*
 * Presents a cross-break as seen through an instance transform, delegating to the master or
 * original and mapping the results into this occurrence's space. Creases and OffsetCreases build
 * new lists on every read by transforming each master curve with TransformFromMaster, so edits to
 * a returned list are not kept. OffsetFace maps the original's offset face to its occurrence.
 * Setting Parent or Creases, or copying to another body, throws, so the occurrence cannot be
 * changed through these members.
 */
namespace OblaLio.SheetMetal
{
    using System.Collections.Generic;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.Nominal;

    /// <summary>
    /// Class used to define crossbreaks
    /// </summary>
    public class SheetMetalCrossBreakOcc : SheetMetalMarkerBaseOcc, ISheetMetalCrossBreakOcc
    {
        public SheetMetalCrossBreakOcc(ITransformInstance instance, ISheetMetalCrossBreak original) : base(instance, original)
        {
        }

        public new ISheetMetalCrossBreak Original
        {
            get
            {
                return (ISheetMetalCrossBreak)base.Original;
            }
        }

        public new ISheetMetalCrossBreak Master
        {
            get
            {
                return (ISheetMetalCrossBreak)base.Master;
            }
        }

        public IMoniker<ISheetMetalCrossBreak> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISheetMetalCrossBreak>(sourceContext);
        }

        public IMoniker<ISheetMetalCrossBreak> Moniker
        {
            get
            {
                return GetMoniker<ISheetMetalCrossBreak>(this.Context);
            }
        }

        public new ISheetMetalCrossBreakDef Definition
        {
            get
            {
                return (ISheetMetalCrossBreakDef)base.Definition;
            }
        }

        public new IPart Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                throw Occurrence.ErrorNotSupported;
            }
        }

        public INominalFace OffsetFace
        {
            get
            {
                // The face comes from Original and is mapped with GetOccurrence, whereas the
                // crease geometry below is read from Master and transformed.
                return base.GetOccurrence(this.Original.OffsetFace);
            }
        }

        public ICollection<ITrimmedCurve> OffsetCreases
        {
            get
            {
                ICollection<ITrimmedCurve> offsetCreases = new List<ITrimmedCurve>();
                // The master applies its own cache checks when computing its offset creases. Each
                // result is then transformed into this occurrence's space.
                foreach (var crease in Master.OffsetCreases)
                {
                    var curveTransformed = TrimmedCurve.Create(crease, TransformFromMaster);
                    offsetCreases.Add(curveTransformed);
                }

                return offsetCreases;
            }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Wraps this occurrence again, so nested instances chain their transforms.
            return new SheetMetalCrossBreakOcc((ITransformInstance)instance, this);

        }

        // --------------- implementation of IHasIndirectParentBody interface ---------------
        public INominalBody ParentBody
        {
            get
            {
                if (Face != null)
                {
                    return Face.Parent;
                }

                return null;
            }
        }

        public bool IsParentBody(INominalBody body)
        {
            // The body is mapped to its master first, so the comparison happens between
            // master-level objects.
            return Master.IsParentBody(body.GetMaster());
        }

        public IHasIndirectParentBody CopyForCopiedBody
            (IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            throw Error.NotImplementedException(this);
        }

        public ICollection<ITrimmedCurve> Creases
        {
            get
            {
                var tCurves = new List<ITrimmedCurve>();

                // Reads the master's definition creases and maps each one, so moving the instance
                // changes the results without touching the master.
                foreach (var trimmedCurve in Master.Creases)
                {
                    tCurves.Add(TrimmedCurve.Create(trimmedCurve, TransformFromMaster));
                }

                return tCurves;
            }

            set
            {
                throw Error.NotImplementedException(this);
            }
        }

    }
}
