/*
 * Holds the plain handle-data classes that the module's callbacks and Set methods read and write,
 * and the definition classes that keep the current cut plane, streamline seed, particle emitter,
 * LIC and far-field plot state. Each definition keeps its values in fields that start null, adopts
 * a default on the first read, and pushes changed values to
 * DiscoveryModule.ResultInteractionsHandler as floats. Setters skip the push when the new value
 * equals the stored one, so repeated writes of the same value send nothing.
 * ResultInteractionsHandler has to be registered before any definition pushes a value.
 */
namespace OblaLio
{
    using System;
    using Disco.Handles;
    using Geometry;
    using VisualizationTool;
    using UserInterface;

    #region DiscoveryModule

    partial class DiscoveryModule
    {
        /// <summary>
        /// Frame shared by every handle data type; the module's Set*HandleFrame methods write it
        /// and new handle groups are built from it.
        /// </summary>
        internal class HandleDataBase : IHandleData
        {
            public IFrame Frame { get; set; }
        }

        /// <summary>
        /// The start values are a snapshot taken when a scale drag begins; the drag computes the
        /// current radii from them and an abort copies them back.
        /// </summary>
        internal class StreamlinesHandleData : HandleDataBase, IStreamlinesHandleData
        {
            public double XStartRadius { get; set; }

            public double XRadius { get; set; }

            public double YStartRadius { get; set; }

            public double YRadius { get; set; }
        }

        /// <summary>
        /// Radius and rate of an emitter, with the start radius that an aborted scale drag
        /// restores.
        /// </summary>
        internal class ParticlesHandleData : HandleDataBase, IParticlesHandleData
        {
            private double emitterRadius;
            private int emitterRate;

            public double EmitterStartRadius { get; set; }

            public int EmitterStartRate { get; set; }

            public double EmitterRadius
            {
                get { return emitterRadius; }
                set { emitterRadius = value; }
            }

            public int EmitterRate
            {
                get { return emitterRate; }
                set { emitterRate = value; }
            }
        }

        /// <summary>
        /// ScaleXStart and ScaleYStart are taken when a scale drag begins and serve as the base and
        /// the abort target for ScaleX and ScaleY.
        /// </summary>
        internal class LICHandleData : HandleDataBase, ILICHandleData
        {
            public double ScaleXStart { get; set; }

            public double ScaleX { get; set; }

            public double ScaleYStart { get; set; }

            public double ScaleY { get; set; }
        }

        /// <summary>
        /// Needs nothing beyond the inherited frame.
        /// </summary>
        internal class FarFieldPlotHandleData : HandleDataBase, IFarFieldPlotHandleData
        {
        }

        #region Legacy

        #region CutPlaneDefinition

        /// <summary>
        /// Keeps the cut-plane frame and mirrors every change to the graphics handler.
        /// </summary>
        internal class CutPlaneDefinition
        {
            /// <summary>
            /// Internal so SetCutPlaneExternally can test it without the getter's default-and-push
            /// side effect.
            /// </summary>
            internal IFrame frame;
            /// <summary>
            /// Default shared by every instance; the Frame getter adopts it on first read.
            /// </summary>
            static private IFrame defaultFrame = new Frame(Point3D.Origin, -Direction.DirY);

            /// <summary>
            /// Get or set the current Frame.
            /// </summary>
            public IFrame Frame
            {
                // A read can push: the first read with no frame adopts the default and sends it to
                // the graphics handler.
                get
                {
                    if (frame == null)
                    {
                        frame = defaultFrame;
                        SetCutPlane();
                    }
                    return frame;
                }
                set
                {
                    // An unset frame always takes the value; otherwise only a geometrically
                    // different frame replaces it and is pushed.
                    if (frame == null || frame.CompareGeometry(value) != GeometryComparison.Identical)
                    {
                        frame = value;
                        SetCutPlane();
                    }
                }
            }

            /// <summary>
            /// Sends the origin, then the X, Y and Z directions, as twelve floats, so double
            /// precision is lost on the way.
            /// </summary>
            private void SetCutPlane()
            {
                DiscoveryModule.ResultInteractionsHandler
                    .SetCutPlane((float)frame.Origin.X,
                                 (float)frame.Origin.Y,
                                 (float)frame.Origin.Z,
                                 (float)frame.DirX.X,
                                 (float)frame.DirX.Y,
                                 (float)frame.DirX.Z,
                                 (float)frame.DirY.X,
                                 (float)frame.DirY.Y,
                                 (float)frame.DirY.Z,
                                 (float)frame.DirZ.X,
                                 (float)frame.DirZ.Y,
                                 (float)frame.DirZ.Z);
            }
        }

        #endregion CutPlaneDefinition

        #region StreamlineSeedDefinition

        /// <summary>
        /// Seed plane and radii; values reach the graphics handler only when set or when a default
        /// is adopted.
        /// </summary>
        internal class StreamlineSeedDefinition
        {
            private readonly IFrame defaultFrame;
            private readonly Vector3f defaultRadii;
            private IFrame frame;
            private Vector3f? radii;
            public float MinRadius { get; private set; }

            /// <summary>
            /// Get or set the current Frame.
            /// </summary>
            public IFrame Frame
            {
                get
                {
                    // When defaultFrame is null as well, the getter returns null and pushes
                    // nothing; the check is needed because SetStreamlineSeedPlane dereferences
                    // frame.
                    if (frame == null)
                    {
                        frame = defaultFrame;
                        if (frame != null)
                        {
                            SetStreamlineSeedPlane();
                        }
                    }
                    return frame;
                }
                set
                {
                    if (frame == null || frame.CompareGeometry(value) != GeometryComparison.Identical)
                    {
                        frame = value;
                        SetStreamlineSeedPlane();
                    }
                }
            }

            /// <summary>
            /// Get or set the current Radii.
            /// </summary>
            public Vector3f Radii
            {
                get
                {
                    // The first read adopts defaultRadii and pushes it.
                    if (!radii.HasValue)
                    {
                        radii = defaultRadii;
                        SetStreamlineSeedRadii();
                    }
                    return radii.Value;
                }
                set
                {
                    // Equals on the vector decides whether anything is sent.
                    if (!radii.HasValue || !radii.Value.Equals(value))
                    {
                        radii = value;
                        SetStreamlineSeedRadii();
                    }
                }
            }

            private void SetStreamlineSeedPlane()
            {
                DiscoveryModule.ResultInteractionsHandler
                    .SetStreamlineSeedPlane((float)frame.Origin.X,
                                            (float)frame.Origin.Y,
                                            (float)frame.Origin.Z,
                                            (float)frame.DirX.X,
                                            (float)frame.DirX.Y,
                                            (float)frame.DirX.Z,
                                            (float)frame.DirY.X,
                                            (float)frame.DirY.Y,
                                            (float)frame.DirY.Z,
                                            (float)frame.DirZ.X,
                                            (float)frame.DirZ.Y,
                                            (float)frame.DirZ.Z);
            }

            /// <summary>
            /// Only the sent values are clamped to MinRadius; the stored radii stay as given.
            /// Example: radii (0.1, 0.00001) with MinRadius 0.001 send 0.1 and 0.001, while Radii
            /// still returns (0.1, 0.00001).
            /// </summary>
            private void SetStreamlineSeedRadii()
            {
                float radX = System.Math.Max(radii.Value.X, MinRadius);
                float radY = System.Math.Max(radii.Value.Y, MinRadius);
                DiscoveryModule.ResultInteractionsHandler.SetStreamlineSeedRadii(radX, radY);
            }
        }

        #endregion StreamlineSeedDefinition

        #region ParticleEmitterDefinition

        /// <summary>
        /// Emitter position, radius and rate; a null backing field means not yet set, and each
        /// first read adopts the default and pushes it.
        /// </summary>
        internal class ParticleEmitterDefinition
        {
            private readonly Point3D defaultPosition = Point3D.Origin;
            private readonly float defaultRadius;
            private readonly int defaultRate;
            private float? radius;
            private int? rate;
            private Point3D? position;
            public float MinRadius { get; private set; }

            /// <summary>
            /// The minimum radius is also the default radius; the default 0.000005 equals the floor
            /// used by the module's streamline and LIC scale drags.
            /// </summary>
            public ParticleEmitterDefinition(float minRad = 0.000005f)
            {
                this.MinRadius = minRad;
                this.defaultRadius = minRad;
            }

            /// <summary>
            /// Get or set the current position.
            /// </summary>
            public Point3D Position
            {
                // The first read adopts the origin and pushes it.
                get
                {
                    if (!position.HasValue)
                    {
                        position = defaultPosition;
                        SetParticleEmitterPosition();
                    }
                    return position.Value;
                }
                // Point equality decides whether the new position is sent.
                set
                {
                    if (!position.HasValue || !position.Value.Equals(value))
                    {
                        position = value;
                        SetParticleEmitterPosition();
                    }
                }
            }

            /// <summary>
            /// Get or set the current radius.
            /// </summary>
            public float Radius
            {
                get
                {
                    if (!radius.HasValue)
                    {
                        radius = defaultRadius;
                        SetParticleEmitterRadius();
                    }
                    return radius.Value;
                }
                set
                {
                    if (!radius.HasValue || !radius.Value.Equals(value))
                    {
                        radius = value;
                        SetParticleEmitterRadius();
                    }
                }
            }
            /// <summary>
            /// Get or set the current rate.
            /// </summary>
            public int Rate
            {
                get
                {
                    if (!rate.HasValue)
                    {
                        rate = defaultRate;
                        SetParticleEmitterRate();
                    }
                    return rate.Value;
                }
                set
                {
                    if (!rate.HasValue || !rate.Value.Equals(value))
                    {
                        rate = value;
                        SetParticleEmitterRate();
                    }
                }
            }

            /// <summary>
            /// Reads Position, which already has a value here, so no default is adopted again.
            /// </summary>
            private void SetParticleEmitterPosition()
            {
                DiscoveryModule.ResultInteractionsHandler
                    .SetParticleEmitterPosition((float)Position.X,
                                                (float)Position.Y,
                                                (float)Position.Z);
            }

            /// <summary>
            /// Clamps only the value sent; Radius keeps returning the stored radius.
            /// </summary>
            private void SetParticleEmitterRadius()
            {
                float rad = System.Math.Max(radius.Value, MinRadius);
                DiscoveryModule.ResultInteractionsHandler.SetParticleEmitterRadius(rad);
            }

            /// <summary>
            /// Reads Rate back, which is already set at this point.
            /// </summary>
            private void SetParticleEmitterRate()
            {
                DiscoveryModule.ResultInteractionsHandler.SetParticleEmitterRate(Rate);
            }
        }

        #endregion ParticleEmitterDefinition

        #region LICDefinition

        /// <summary>
        /// LIC plane and scale; the frame stays null while no default is set, and the scale is sent
        /// without a clamp.
        /// </summary>
        internal class LICDefinition
        {
            private readonly IFrame defaultFrame;
            private readonly Vector3f defaultScale;
            private IFrame frame;
            private Vector3f? scale;

            /// <summary>
            /// Get or set the current Frame.
            /// </summary>
            public IFrame Frame
            {
                get
                {
                    if (frame == null)
                    {
                        frame = defaultFrame;
                        // The check guards SetLICPlane, which dereferences frame.
                        if (frame != null)
                        {
                            SetLICPlane();
                        }
                    }
                    return frame;
                }
                set
                {
                    if (frame == null || frame.CompareGeometry(value) != GeometryComparison.Identical)
                    {
                        frame = value;
                        SetLICPlane();
                    }
                }
            }

            /// <summary>
            /// Get or set the current Scale.
            /// </summary>
            public Vector3f Scale
            {
                get
                {
                    if (!scale.HasValue)
                    {
                        scale = defaultScale;
                        SetLICScale();
                    }
                    return scale.Value;
                }
                set
                {
                    if (!scale.HasValue || !scale.Value.Equals(value))
                    {
                        scale = value;
                        SetLICScale();
                    }
                }
            }

            private void SetLICPlane()
            {
                DiscoveryModule.ResultInteractionsHandler
                    .SetLICPlane((float)frame.Origin.X,
                                 (float)frame.Origin.Y,
                                 (float)frame.Origin.Z,
                                 (float)frame.DirX.X,
                                 (float)frame.DirX.Y,
                                 (float)frame.DirX.Z,
                                 (float)frame.DirY.X,
                                 (float)frame.DirY.Y,
                                 (float)frame.DirY.Z,
                                 (float)frame.DirZ.X,
                                 (float)frame.DirZ.Y,
                                 (float)frame.DirZ.Z);
            }

            /// <summary>
            /// Sends only X and Y, without a minimum.
            /// </summary>
            private void SetLICScale()
            {
                DiscoveryModule.ResultInteractionsHandler.SetLICScale(scale.Value.X, scale.Value.Y);
            }
        }

        #endregion LICDefinition

        #region FarFieldPlotDefinition

        /// <summary>
        /// Far-field plot plane, with its own default frame for each instance.
        /// </summary>
        internal class FarFieldPlotDefinition
        {
            private IFrame frame;
            private readonly IFrame defaultFrame = new Frame(Point3D.Origin, Direction.DirY);

            /// <summary>
            /// Get or set the current Frame.
            /// </summary>
            public IFrame Frame
            {
                get
                {
                    if (frame == null)
                    {
                        frame = defaultFrame;
                        this.SetPlane();
                    }
                    return frame;
                }
                set
                {
                    // Returns early for an identical frame; a first assignment always goes through
                    // and is pushed.
                    if (frame != null && frame.CompareGeometry(value) == GeometryComparison.Identical)
                    {
                        return;
                    }

                    frame = value;
                    this.SetPlane();
                }
            }

            /// <summary>
            /// Same twelve-float layout as the other plane pushes: origin, then the X, Y and Z
            /// directions.
            /// </summary>
            private void SetPlane()
            {
                DiscoveryModule.ResultInteractionsHandler
                    .SetFarFieldPlotPlane((float)frame.Origin.X,
                                 (float)frame.Origin.Y,
                                 (float)frame.Origin.Z,
                                 (float)frame.DirX.X,
                                 (float)frame.DirX.Y,
                                 (float)frame.DirX.Z,
                                 (float)frame.DirY.X,
                                 (float)frame.DirY.Y,
                                 (float)frame.DirY.Z,
                                 (float)frame.DirZ.X,
                                 (float)frame.DirZ.Y,
                                 (float)frame.DirZ.Z);
            }
        }

        #endregion FarFieldPlotDefinition

        #endregion Legacy
    }

    #endregion
}
