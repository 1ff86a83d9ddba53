/*
 * An occurrence of a reference image that forwards almost every property read and write to its
 * master image, so changes made through any occurrence land on the shared master. Geometry is
 * handled differently: transforms and bounding boxes are converted between this occurrence's space
 * and the master's with TransformFromMaster. The image surface is either this occurrence's view of
 * a wrapped face or a plane built from the master frame moved into occurrence space. Parent cannot
 * be set, and the linked-visibility answers are fixed while locking is read from the master.
 */
#pragma warning disable 1591
#pragma warning disable 1587

using System.Drawing;
using System.Threading;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// <strong>Api v17.0</strong> | Represents a copy of the reference image <see cref="IRefImage"/>.
    /// </summary>
    public class RefImageOcc : LayeredTransformOccWithMasterVisibility, IRefImageOcc, IHasLinkedVisibility, IHasLocking
    {
        /// <summary>
        /// <strong>Api v17.0</strong> | RefImageOcc constructor.
        /// </summary>
        public RefImageOcc(ITransformInstance instance, IRefImage original) : base(instance, original)
        {
        }

        /// <summary>
        /// <strong>Api v17.0</strong> | The reference image evaluation corresponding to this occurrence.
        /// </summary>
        public new IRefImage Original
        {
            get { return (IRefImage)base.Original; }
        }

        public new IRefImage Master
        {
            get { return (IRefImage)base.Master; }
        }

        public IMoniker<IRefImage> GetTargetMoniker(IEvalContext sourceContext)
        {
            // Resolves the moniker against the caller's context, whereas Moniker below always uses
            // this occurrence's own Context.
            return GetMoniker<IRefImage>(sourceContext);
        }

        /// <summary>
        /// <strong>Api v17.0</strong> | A <see cref="Moniker"/> that identifies this RefImageOcc.
        /// </summary>
        public IMoniker<IRefImage> Moniker
        {
            get { return GetMoniker<IRefImage>(Context); }
        }

        /// <summary>
        /// <strong>Api v17.0</strong> | Gets a object containing all configurable properties 
        /// for an image or video object.
        /// </summary>
        public new IRefImageDef Definition
        {
            get { return (IRefImageDef)base.Definition; }
        }

        public new IEvaluation Parent
        {
            get { return base.Parent; }
            // Any assignment throws ErrorNotSupported, so the parent of an occurrence can only be
            // read.
            set { throw ErrorNotSupported; }
        }

        /// <summary>
        /// Creates an occurrence of this reference image occurrence.
        /// </summary>
        /// <param name="instance">A value representing the instance to create.</param>
        /// <returns>A <see cref="IOccurrence"/> value representing the newly created occurrence.</returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // This occurrence becomes the original of the new one, so occurrences can nest; the
            // instance must be an ITransformInstance or the cast throws.
            return new RefImageOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// <strong>Api v19.1</strong> | Applies the transform to the <see cref="IRefImage"/>
        /// occurrence's <see cref="Frame"/>.
        /// </summary>
        /// <param name="transform">The <see cref="Matrix"/> to be applied.</param>
        public void Transform(OblaLio.Geometry.Matrix transform)
        {
            // Conjugates the requested matrix by TransformFromMaster so a change given in this
            // occurrence's space is re-expressed in the master's space; with an identity
            // TransformFromMaster the matrix passes through unchanged. Because the master itself
            // is transformed, every occurrence of it moves.
            Matrix totalTrans = TransformFromMaster.Inverse * transform * TransformFromMaster;
            ((ITransformable)Master).Transform(totalTrans);
        }

        /// <summary>
        /// <strong>Api v18.2</strong> | The build version in which this Evaluation was created.
        /// </summary>
        public BuildVersion.MajorReleaseVersions CreatedInVersion
        {
            get
            {
                // The master must implement IVersionedEvaluation, otherwise the cast throws.
                return ((IVersionedEvaluation)Master).CreatedInVersion;
            }
        }

        public Frame Frame
        {
            // Both get and set work on the master's frame as is, with no TransformFromMaster
            // applied, unlike ImageSurface.
            get { return Master.Frame; }
            set { Master.Frame = value; }
        }

        public Point3D Anchor
        {
            get { return Master.Anchor; }
            set { Master.Anchor = value; }
        }

        public Point3DTextured[] Points
        {
            get { return Master.Points; }
            set { Master.Points = value; }
        }

        public float Transparency
        {
            get { return Master.Transparency; }
            set { Master.Transparency = value; }
        }
        public int[] ColorKeys
        {
            get { return Master.ColorKeys; }
            set { Master.ColorKeys = value; }
        }

        public Box Box
        {
            // This box is the master's own and is not moved into occurrence space; GetBoundingBox
            // does that conversion.
            get { return Master.Box; }
        }

        public bool KeepAspect
        {
            get { return Master.KeepAspect; }
            set { Master.KeepAspect = value; }
        }

        #region IRefImageOcc Members


        public RefImageLock Lock
        {
            get
            {
                return Master.Lock;
            }
            set
            {
                Master.Lock = value;
            }
        }

        public byte[] Image
        {
            get
            {
                return Master.Image;
            }
        }

        public double InitialWidth
        {
            get
            {
                return Master.InitialWidth;
            }
        }

        public double InitialHeight
        {
            get
            {
                return Master.InitialHeight;
            }
        }

        public bool IsVideo
        {
            get
            {
                return Master.IsVideo;
            }
        }

        public string MediaSource
        {
            get
            {
                return Master.MediaSource;
            }
        }

        public RefImageWrapData WrapData
        {
            get
            {
                return Master.WrapData;
            }
            set
            {
                Master.WrapData = value;
            }
        }

        public bool ReplaceImage(byte[] newImage, string source, double width, double height)
        {
            // The result and the new image both come from the master, so the replacement is seen
            // through every occurrence.
            return Master.ReplaceImage(newImage, source, width, height);
        }

        public IHasSurface ImageSurface
        {
            get
            {
                // Wrap data selects between a wrapped face and a flat plane.
                if (Master.WrapData != null)
                {
                    // The nominal face named in the wrap data is mapped to its occurrence in this
                    // occurrence's context; it must also be an IDesignFace for the cast to
                    // succeed.
                    INominalFace face = GetOccurrence<INominalFace>(Master.WrapData.nominalFace);
                    return ((IDesignFace)face).ModelerFace;
                }
                else
                {
                    // The master frame is copied and moved by TransformFromMaster, so the plane
                    // lies where this occurrence shows the image, spanned by its X and Y
                    // directions.
                    IFrame frame = Frame.CreateTransformedCopy(TransformFromMaster);
                    return new Plane(frame.Origin, frame.DirX, frame.DirY);
                }
            }
        }
        #endregion

        public Box GetBoundingBox(OblaLio.Geometry.Matrix trans)
        {
            // The caller's matrix is composed with TransformFromMaster so the master measures
            // itself as seen through this occurrence; with an identity trans the box is in
            // occurrence space.
            return ((IBounded)Master).GetBoundingBox(trans * TransformFromMaster);
        }

        #region IHasLinkedVisibility Members

        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
        {
            // Visibility is always linked as SlotAndInsert for reference image occurrences.
            get { return VisibilityLinkageType.SlotAndInsert; }
        }

        bool IHasLinkedVisibility.HasSpecialVisibilityParent
        {
            get
            {
                return false;
            }
        }

        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
        {
            get
            {
                // Null matches HasSpecialVisibilityParent being false.
                return null;
            }
        }
        #endregion

        #region IHasLocking
        bool? IHasLocking.OverrideLocking
        {
            get
            {
                // Both the override and the effective locking come from the master, so all
                // occurrences share one locking state; a null override is passed through
                // unchanged.
                return ((IHasLocking)Master).OverrideLocking;
            }
            set
            {
                ((IHasLocking)Master).OverrideLocking = value;
            }
        }

        bool IHasLocking.EffectiveLocking
        {
            get
            {
                return ((IHasLocking)Master).EffectiveLocking;
            }
        }
        #endregion
    }


}
