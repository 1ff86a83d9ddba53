/*
 * Records how a reference image is wrapped onto a face: the face itself and its body, together
 * with the face's UV box and the image origin, scale, UV factor, period and angle within it. A
 * full object is built from a face and explicit UV values, while a definition object supplies only
 * the stored UV values, and Clone copies everything. AdjustParamUV moves a parameter on a periodic
 * surface by one period when it sits on or beyond the box bounds. Update is called after the face
 * changes: it reads the face's new UV box and the image's box, rewrites factor, origin and scale
 * according to the image's lock flags and aspect setting, and then stores the new box as the
 * reference for the next call.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public class RefImageWrapData : RefImageWrapDataDef
    {
        /// <summary>
        /// Always the master face, because both the face constructor and Clone store a face that
        /// has already been resolved through Occurrence.GetMaster.
        /// </summary>
        internal INominalFace nominalFace;

        /// <summary>
        /// Update state of the face definition at the time of capture. Clone reads it again from
        /// the face's master rather than copying it, and uses ObjectId.Empty when there is no face.
        /// </summary>
        internal ObjectId faceUpdateState;

        internal IFace modelerFace;

        internal INominalBody nominalBody;

        /// <summary>
        /// Filled from the modeler's UV factor on each Update. The face constructor and the
        /// definition constructor give it a starting value.
        /// </summary>
        internal ParamUV factor;
        internal ParamUV period;

        /// <summary>
        /// An occurrence face is reduced to its master first, so the update state, modeler face,
        /// body and moniker all belong to the master.
        /// </summary>
        public RefImageWrapData(INominalFace nomFace, BoxUV boxUV, ParamUV originUV, ParamUV scaleUV, ParamUV factorUV, ParamUV periodUV)
        {
            nominalFace = Occurrence.GetMaster<INominalFace>(nomFace);
            faceUpdateState = nominalFace.Definition.UpdateState;
            modelerFace = nominalFace.ModelerFace;
            nominalBody = nominalFace.Parent;
            wrapFaceMoniker = ((INominalFace)nominalFace).Moniker;
            faceBoxUV = boxUV;
            imageOrigin = originUV;
            imageScale = scaleUV;
            factor = factorUV;
            period = periodUV;
        }

        public RefImageWrapData()
        {
        }

        /// <summary>
        /// The face, body and modeler face references are shared, not copied. The UV values are
        /// copied along with the angle, which the face constructor never sets.
        /// </summary>
        public RefImageWrapData Clone()
        {
            return new RefImageWrapData
            {
                nominalFace = Face,
                faceUpdateState = Face == null ? ObjectId.Empty : Occurrence.GetMaster<INominalFace>(Face).Definition.UpdateState,
                modelerFace = ModelerFace,
                nominalBody = Body,
                wrapFaceMoniker = FaceMoniker,
                faceBoxUV = FaceBoxUV,
                imageOrigin = ImageOrigin,
                imageScale = ImageScale,
                factor = Factor,
                period = Period,
                angle = ImageAngle
            };
        }

        /// <summary>
        /// Only the persisted values are copied, so Face, Body and ModelerFace stay null until they
        /// are set elsewhere. Update reads modelerFace, so it needs a face first. The definition's
        /// facePeriod and faceFactor map to period and factor.
        /// </summary>
        internal RefImageWrapData(RefImageWrapDataDef data)
        {
            wrapFaceMoniker = data.wrapFaceMoniker;
            faceBoxUV = data.faceBoxUV;
            imageOrigin = data.imageOrigin;
            imageScale = data.imageScale;
            period = data.facePeriod;
            factor = data.faceFactor;
            angle = data.angle;
        }

        public INominalFace Face
        {
            get
            {
                return nominalFace;
            }
        }

        public INominalBody Body
        {
            get
            {
                return nominalBody;
            }
        }

        public IFace ModelerFace
        {
            get
            {
                return modelerFace;
            }
        }

        public IMoniker<INominalFace> FaceMoniker
        {
            get
            {
                return wrapFaceMoniker;
            }
        }

        public BoxUV FaceBoxUV
        {
            get
            {
                return faceBoxUV;
            }
        }

        public ParamUV ImageOrigin
        {
            get
            {
                return imageOrigin;
            }
            set
            {
                imageOrigin = value;
            }
        }

        public ParamUV ImageScale
        {
            get
            {
                return imageScale;
            }
            set
            {
                imageScale = value;
            }
        }

        public ParamUV Factor
        {
            get
            {
                return factor;
            }
        }

        public ParamUV Period
        {
            get
            {
                return period;
            }
        }

        public double ImageAngle
        {
            get
            {
                return angle;
            }
            set
            {
                angle = value;
            }
        }

        /// <summary>
        /// Each periodic direction is shifted at most once, and a non-periodic direction is never
        /// changed. A value on or above the high bound, compared with angle tolerance, loses one
        /// period; failing that, a value on or below the low bound gains one. Example: a box of
        /// 0..2π with period 2π maps u = 2π to 0, but maps u = 0 to 2π.
        /// </summary>
        public static void AdjustParamUV(ref ParamUV paramUV, BoxUV boxUV, IHasSurface surface)
        {
            double u = paramUV.U;
            double v = paramUV.V;
            if (surface.ParameterizationU.IsPeriodic)
            {
                if (u >= boxUV.IntervalU.High || Accuracy.EqualAngles(u, boxUV.IntervalU.High))
                {
                    u -= surface.ParameterizationU.Period;
                }
                else if (u <= boxUV.IntervalU.Low || Accuracy.EqualAngles(u, boxUV.IntervalU.Low))
                {
                    u += surface.ParameterizationU.Period;
                }
            }
            if (surface.ParameterizationV.IsPeriodic)
            {
                if (v >= boxUV.IntervalV.High || Accuracy.EqualAngles(v, boxUV.IntervalV.High))
                {
                    v -= surface.ParameterizationV.Period;
                }
                else if (v <= boxUV.IntervalV.Low || Accuracy.EqualAngles(v, boxUV.IntervalV.Low))
                {
                    v += surface.ParameterizationV.Period;
                }
            }
            paramUV = new ParamUV(u, v);
        }

        internal void Update(IRefImage refImage)
        {
            _ = modelerFace.Surface;
            BoxUV boxUV = modelerFace.BoxUV;
            Box box = refImage.Box;
            Point3D center = box.Center;
            // The half extents are the distances from the box centre to the midpoints of two edges
            // on the high-Z side. For a flat box from 0 to 10 in X and 0 to 4 in Y, they come out
            // as 5 and 2.
            Point3D cornerHighLow = box.GetCorner(BoxSide.High, BoxSide.Low, BoxSide.High);
            Point3D cornerHighHigh = box.GetCorner(BoxSide.High, BoxSide.High, BoxSide.High);
            Point3D cornerLowHigh = box.GetCorner(BoxSide.Low, BoxSide.High, BoxSide.High);
            Point3D edgeMidX = new Point3D((cornerHighHigh.X + cornerHighLow.X) / 2.0, (cornerHighHigh.Y + cornerHighLow.Y) / 2.0, (cornerHighHigh.Z + cornerHighLow.Z) / 2.0);
            Point3D edgeMidY = new Point3D((cornerHighHigh.X + cornerLowHigh.X) / 2.0, (cornerHighHigh.Y + cornerLowHigh.Y) / 2.0, (cornerHighHigh.Z + cornerLowHigh.Z) / 2.0);
            double[] halfExtents = new double[2]
            {
            new Vector(center, edgeMidX).Magnitude,
            new Vector(center, edgeMidY).Magnitude
            };
            double low = boxUV.IntervalU.Low;
            double high = boxUV.IntervalU.High;
            double lowV = boxUV.IntervalV.Low;
            double highV = boxUV.IntervalV.High;
            double U = 1.0;
            double V = 1.0;
            // The factor reported for this face is stored as well, and the origin mapping below
            // uses it on the UV box bounds.
            DefaultModeler.Modeler.TryGetUVFactor(modelerFace, out U, out V);
            factor = new ParamUV(U, V);
            // This is the scale at which the image would exactly fill the face's new UV span.
            // Example: a span of 2π over a half extent of 5 gives 2π / 10.
            double scaleU = (high - low) / halfExtents[0] / 2.0;
            double scaleV = (highV - lowV) / halfExtents[1] / 2.0;
            // If location is not locked, the origin keeps its relative position within the box as
            // the box moves from the old UV box to the new one. Example: with factor 1, an old box
            // of 0..1, a new box of 0..2 and an origin of 0.5, the new origin is 0.5 / 1 * 2 + 0 =
            // 1. The old spans must be nonzero.
            if ((refImage.Lock & RefImageLock.Location) != RefImageLock.Location)
            {
                double oldLowU = faceBoxUV.IntervalU.Low;
                double oldHighU = faceBoxUV.IntervalU.High;
                double oldLowV = faceBoxUV.IntervalV.Low;
                double oldHighV = faceBoxUV.IntervalV.High;
                double originU = (imageOrigin.U - oldLowU * U) / (oldHighU - oldLowU) * (high - low) + low * U;
                double originV = (imageOrigin.V - oldLowV * V) / (oldHighV - oldLowV) * (highV - lowV) + lowV * V;
                imageOrigin = new ParamUV(originU, originV);
            }
            if ((refImage.Lock & RefImageLock.Size) != RefImageLock.Size)
            {
                // To keep the aspect, the direction whose UV span changed more keeps its scale.
                // The other direction's scale is then multiplied by the ratio between the image's
                // UV aspect and the box's aspect.
                if (refImage.KeepAspect)
                {
                    double oldLowU = faceBoxUV.IntervalU.Low;
                    double oldHighU = faceBoxUV.IntervalU.High;
                    double oldLowV = faceBoxUV.IntervalV.Low;
                    double oldHighV = faceBoxUV.IntervalV.High;
                    double oldSpanU = oldHighU - oldLowU;
                    double oldSpanV = oldHighV - oldLowV;
                    double spanU = high - low;
                    double spanV = highV - lowV;
                    double imageSpanU = spanU / imageScale.U / 2.0;
                    double imageSpanV = spanV / imageScale.V / 2.0;
                    double boxAspect = halfExtents[1] / halfExtents[0];
                    double imageAspect = imageSpanV / imageSpanU;
                    // Here the U span changed more, so scale.U stays fixed and scale.V absorbs the
                    // aspect correction; the else branch swaps the two roles.
                    if (Math.Abs(spanU - oldSpanU) > Math.Abs(spanV - oldSpanV))
                    {
                        scaleU = imageScale.U;
                        scaleV = imageScale.V * (imageAspect / boxAspect);
                    }
                    else
                    {
                        scaleU = imageScale.U * (boxAspect / imageAspect);
                        scaleV = imageScale.V;
                    }
                    imageScale = new ParamUV(scaleU, scaleV);
                }
            }
            else
            {
                // With size locked, each scale is multiplied by the ratio of the new fill scale to
                // the old one, so the image keeps its size on the model. Example: with a half
                // extent of 5, a span that grows from 1 to 2 moves the fill scale from 0.1 to 0.2,
                // and a scale of 0.3 becomes 0.6.
                double oldLowU = faceBoxUV.IntervalU.Low;
                double oldHighU = faceBoxUV.IntervalU.High;
                double oldLowV = faceBoxUV.IntervalV.Low;
                double oldHighV = faceBoxUV.IntervalV.High;
                double oldScaleU = (oldHighU - oldLowU) / halfExtents[0] / 2.0;
                double oldScaleV = (oldHighV - oldLowV) / halfExtents[1] / 2.0;
                scaleU = imageScale.U / oldScaleU * scaleU;
                scaleV = imageScale.V / oldScaleV * scaleV;
                imageScale = new ParamUV(scaleU, scaleV);
            }
            // This must come last, because every branch above reads faceBoxUV as the previous box.
            // The next Update then maps from this box.
            faceBoxUV = modelerFace.BoxUV;
        }
    }
}
