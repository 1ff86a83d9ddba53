using System;
using JetBrains.Annotations;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{

    /// <summary>
    /// The geometry generated for a nominal face, before being applied by update worker to an actual face.
    /// </summary>
    /// <seealso cref="OblaLio.INominalFace" />
    public class NominalFaceGeometry
    {
        #region Members

        private readonly INominalFace nomFace;
        private readonly ISurface surface;
        private readonly bool isReversed;

        private readonly Func<Point3D, Point3D> pointMapping;
        private readonly Func<ParamUV, ParamUV> paramMapping;

        #endregion

        #region Public properties

        /// <summary>
        /// The corresponding nominal face
        /// </summary>
        public INominalFace Face
        {
            get { return nomFace; }
        }

        /// <summary>
        /// The geometric surface information.
        /// </summary>
        public ISurface Surface
        {
            get { return surface; }
        }
        
        /// <summary>
        /// Whether the given surface is equivalently reversed as compared to the surface associated with the nominal face.
        /// </summary>
        public bool IsReversed
        {
            get { return isReversed; }
        }

        /// <summary>
        /// Defaults to true unless a caller clears it.
        /// </summary>
        private bool extendFlag = true;

        /// <summary>
        /// Sets the ExtendFlag on any faces created with this geometry.
        /// </summary>
        public bool ExtendFlag
        {
            get { return extendFlag; }
            set { extendFlag = value; }
        }
        
        /// <summary>
        /// The point mapping function used to mirror a face (it is robust when working against trimmed faces).
        /// </summary>
        public Func<Point3D, Point3D> PointMapping
        {
            get { return pointMapping; }
        }

        /// <summary>
        /// The parameter mapping function used to mirror a face (it is robust when working against trimmed faces).
        /// </summary>
        public Func<ParamUV, ParamUV> ParamMapping
        {
            get { return paramMapping; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Create nominal geometry using an offset relative to nomFace geometry.
        /// </summary>
        /// <param name="nomFace">Original face, used to establish isReversed and ExtendFlag default settings</param>
        /// <param name="surface">Original face surface used to establish new geometry</param>
        /// <param name="isReversed"></param>
        /// <param name="offset">offset to apply to the surface</param>
        public static NominalFaceGeometry CreateOffsetGeometry([NotNull]INominalFace nomFace, OblaLio.Geometry.ISurface surface, bool isReversed, double offset)
        {
            // A zero-length offset leaves the surface unchanged.
            if (!Geometry.Accuracy.LengthIsZero(offset))
            {
                // For a reversed face the offset sign is flipped, so a positive offset always
                // moves along the face's own outward side. For example, offset 2 on a reversed
                // face becomes -2 on the surface.
                if (isReversed) offset = -offset;
                surface = surface.CreateOffsetSurface(offset);
            }
            return new NominalFaceGeometry(nomFace, surface, isReversed);
        }

        /// <summary>
        /// Create nominal geometry using a mirroring relationship relative to nomFace geometry.
        /// </summary>
        /// <param name="nomFace">Original face, used to establish isReversed and ExtendFlag default settings</param>
        /// <param name="surface">Original face surface used to establish new geometry</param>
        /// <param name="plane">mirroring plane</param>
        public static NominalFaceGeometry CreateMirrorGeometry([NotNull]INominalFace nomFace, ISurface surface, IPlane plane)
        {
            // A surface that cannot be mirrored results in null, and callers must handle that
            // null.
            surface = surface.Mirror(plane);
            if (surface == null)
                return null;

            // Mirroring can flip the surface's orientation, so reversal is measured against the
            // modeler face instead of being copied from the input.
            FaceGeometry idealGeom = new FaceGeometry(nomFace.ModelerFace, surface, null);

            return new NominalFaceGeometry(nomFace, surface, idealGeom.IsReversed);
        }        

        /// <summary>
        /// Create nominal geometry from an existing face and isReversed setting
        /// </summary>
        /// <param name="nomFace">Original face, used to establish ExtendFlag default setting</param>
        /// <param name="surface">Original face surface used to establish new geometry</param>
        /// <param name="isReversed"></param>
        public NominalFaceGeometry([NotNull]INominalFace nomFace, ISurface surface, bool isReversed)
        {
            this.nomFace = nomFace;
            this.surface = surface;
            this.isReversed = isReversed;
        }

        /// <summary>
        /// Create nominal geometry from an existing face and isReversed setting
        /// </summary>
        /// <param name="nomFace">Original face, used to establish ExtendFlag default setting</param>
        /// <param name="surface">Original face surface used to establish new geometry</param>
        /// <param name="isReversed"></param>
        /// <param name="pointMapping">non-linear point mapping for geometry on the surface</param>
        public NominalFaceGeometry([NotNull]INominalFace nomFace, ISurface surface, bool isReversed, Func<Point3D, Point3D> pointMapping)
            : this(nomFace, surface, isReversed)
        {
            this.pointMapping = pointMapping;
        }
        
        /// <summary>
        /// Create nominal geometry from an existing face and isReversed setting
        /// </summary>
        /// <param name="nomFace">Original face, used to establish ExtendFlag default setting</param>
        /// <param name="surface">Original face surface used to establish new geometry</param>
        /// <param name="isReversed"></param>
        /// <param name="paramMapping">non-linear parameter mapping for UV geometry on the surface</param>
        public NominalFaceGeometry([NotNull]INominalFace nomFace, ISurface surface, bool isReversed, Func<ParamUV, ParamUV> paramMapping)
            : this(nomFace, surface, isReversed)
        {
            this.paramMapping = paramMapping;
        }
        
        /// <summary>
        /// Create nominal geometry from an existing face (isReversed is computed from the provided surface)
        /// </summary>
        /// <param name="nomFace">Original face, used to establish isReversed and ExtendFlag default settings</param>
        /// <param name="surface">Original face surface used to establish new geometry</param>
        public NominalFaceGeometry([NotNull]INominalFace nomFace, ISurface surface)
        {
            this.nomFace = nomFace;
            this.surface = surface;
            var idealGeom = new FaceGeometry(nomFace.ModelerFace, surface, null);
            this.isReversed = idealGeom.IsReversed;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Get the face geometry used for this nominal face.
        /// </summary>
        public IFaceGeometryReplacement GetFaceGeometry()
        {
            FaceGeometry geometry = null;
            // Returns null for a deleted face.
            if (this.nomFace.IsDeleted)
                return geometry;
            // The point mapping takes priority, so the parameter mapping is used only when no
            // point mapping was given. Both can be null.
            if (pointMapping != null)
            {
                geometry = new FaceGeometry(this.nomFace.ModelerFace, this.surface, this.isReversed, pointMapping);
            }
            else
            {
                geometry = new FaceGeometry(this.nomFace.ModelerFace, this.surface, this.isReversed, paramMapping);
            }
            
            // ExtendFlag is applied on every call, so changes made after construction are carried
            // into newly produced geometry.
            geometry.ExtendFlag = extendFlag;
            return geometry;
        }
        #endregion
    }
}
