/*
 * Wraps a fixed, already computed trimmed curve as derived geometry that does not depend on any
 * evaluation context. Derivation, bounded geometry and both remapping paths ignore their inputs
 * and return the stored curve or a copy holding it. The constructor ensures that the stored curve
 * and its underlying curve pass the XML field serializer's check, copying the curve once if
 * needed. Reversal only reverses the resolution instruction through the base class and keeps the
 * same curve reference.
 */
using System;

using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using OblaLio.Api;
using OblaLio.Drawing;
using OblaLio.Collections;
using OblaLio;

namespace OblaLio
{
    [Serializable]
    [System.Xml.Serialization.XmlType(IncludeInSchema = true)]
    public class FreeCurve : CurveGeometryBase
    {
        /// <summary>
        /// A null curve is stored as is. Otherwise, if the trimmed curve or its Curve fails the
        /// serializability check, a copy made by TrimmedCurve.Copy is checked again, and a second
        /// failure throws with the last failure message.
        /// </summary>
        public FreeCurve(ITrimmedCurve trimCurve, ResolutionInstruction? resolutionInstruction)
            : base(resolutionInstruction)
        {
            if (trimCurve is not null)
            {
                string fail;
                if (!OblaLio.XmlFieldSerializer.CheckSerializableObject(trimCurve, out fail)
                    || !OblaLio.XmlFieldSerializer.CheckSerializableObject(trimCurve.Curve, out fail))
                {
                    trimCurve = TrimmedCurve.Copy(trimCurve);
                    if (!OblaLio.XmlFieldSerializer.CheckSerializableObject(trimCurve, out fail)
                        || !OblaLio.XmlFieldSerializer.CheckSerializableObject(trimCurve.Curve, out fail))
                    {
                        throw Error.UnexpectedCaseException(fail);
                    }
                }
            }
            this.trimCurve = trimCurve;
        }

        /// <summary>
        /// Both copy constructors share the other instance's curve reference rather than copying
        /// the curve.
        /// </summary>
        public FreeCurve(FreeCurve other)
            : base(other)
        {
            this.trimCurve = other.trimCurve;
        }

        public FreeCurve(FreeCurve other, ResolutionInstruction? resolutionInstruction)
            : base(other, resolutionInstruction)
        {
            this.trimCurve = other.trimCurve;
        }

        protected FreeCurve()
        {
        }

        public override IDerivedGeometry GetReversedCopy()
        {
            return new FreeCurve(this, ReverseResolutionInstruction(ResolutionInstruction));
        }

        public override ITrimmedCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return trimCurve;
        }

        public override IBoundedSpatial GetBoundedGeometry(IEvalContext context)
        {
            return this.trimCurve;
        }

        /// <summary>
        /// Remapping always succeeds, because the stored curve references no evaluations. The
        /// contexts and the delegate are unused, and the copy holds the same curve.
        /// </summary>
        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext,
            RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = new FreeCurve(this);
            return true;
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            copy = new FreeCurve(this);
            return true;
        }

        protected override bool EqualData(IDerivedGeometry other)
        {
            // Base data must match first; the curves are then compared with
            // TrimmedCurve.AreCoincident rather than by reference.
            if (!base.EqualData(other))
            {
                return false;
            }
            FreeCurve otherData = other as FreeCurve;
            if (otherData == null)
            {
                return false;
            }

            return TrimmedCurve.AreCoincident(this.trimCurve, otherData.trimCurve);
        }

        protected override StringFormat StringFormat
        {
            get
            {
                // If building the description throws, a fresh base format is returned without the
                // trimCurve property.
                try
                {
                    StringFormat stringFormat = base.StringFormat;
                    if (this.trimCurve == null)
                    {
                        stringFormat.AddProperty("trimCurve", " null! ");
                    }
                    else
                    {
                        stringFormat.AddProperty("trimCurve", this.trimCurve);
                    }
                    return stringFormat;
                }
                catch (Exception)
                {
                    return base.StringFormat;
                }
            }
        }

        readonly ITrimmedCurve trimCurve;

    }

}
