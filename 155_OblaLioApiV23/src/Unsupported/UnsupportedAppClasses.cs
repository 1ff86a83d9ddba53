using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection.Emit;
using System.Collections;
using Microsoft.Win32;
using OblaLio;
using OblaLio.Api.V23.Unsupported;
using Modeler = OblaLio.Api.V23.Modeler;

using Geometry = OblaLio.Api.V23.Geometry;
using Geometry3D = OblaLio.Geometry;

using Point3D = OblaLio.Geometry.Point3D;
using OblaLio.UICommands;
using System.Linq.Expressions;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// Holds the body together with the tessellation of each of its faces; the dictionary is stored
    /// by reference, not copied.
    /// </summary>
    public class BodyTessellation
    {
        public Dictionary<Modeler.Face, Modeler.FaceTessellation> FaceTess { get; }
        public Modeler.Body TargetBody { get; }
        public BodyTessellation(Modeler.Body b, Dictionary<Modeler.Face, Modeler.FaceTessellation> ft)
        {
            TargetBody = b;
            FaceTess = ft;
        }
    }

    /// <summary>
    /// The <see cref="TessellationOptions2" /> class defines parameters used in the tessellation process.
    /// </summary>
    public class TessellationOptions2
    {
        IDictionary<Modeler.Face, Modeler.TessellationOptions> _detailedOptions = new Dictionary<Modeler.Face, Modeler.TessellationOptions>();
        /// <summary>
        /// Specific Face tessellation option, if you would like to tesselate dfferent faces in the body to other option
        /// </summary>
        /// <value> The dictionary of Face or tessellation option</value>
        public IDictionary<Modeler.Face, Modeler.TessellationOptions> FaceOptions => _detailedOptions;

        /// <summary>
        /// Public constructor for Modeler.TessellationOptions2.
        /// </summary>
        /// <param name="b">The body</param>
        public TessellationOptions2(Modeler.Body b) 
        {
            TargetBody = b;
            // The defaults are 0.75/1000 = 0.00075 model units of surface deviation and 20° =
            // about 0.349 radians of angle deviation.
            SurfaceDeviation = 0.75 / 1000.0;
            AngleDeviation = 20.0 * Math.PI / 180.0;
            // Zero means no limit on edge length or aspect ratio; the checking constructor accepts
            // zero too.
            MaximumEdgeLength = 0.0;
            MaximumAspectRatio = 0.0;
        }

        /// <summary>
        /// Public constructor for Modeler.TessellationOptions2.
        /// </summary>
        /// <param name="b">The body target</param>
        /// <param name="surfaceDeviation">The maximum deviation between the generated tessellation.</param>
        /// <param name="angleDeviation">The angle deviation.</param>
        public TessellationOptions2(Modeler.Body b, double surfaceDeviation, double angleDeviation) 
        {
            TargetBody = b;
            Argument.LengthIsPositive("surfaceDeviation", surfaceDeviation);
            Argument.AngleIsPositive("angleDeviation", angleDeviation);
            SurfaceDeviation = surfaceDeviation;
            AngleDeviation = angleDeviation;
            MaximumEdgeLength = 0.0;
            MaximumAspectRatio = 0.0;
        }

        /// <summary>
        /// Public constructor for Modeler.TessellationOptions2.
        /// </summary>
        /// <param name="b">The body target</param>
        /// <param name="surfaceDeviation">The maximum deviation between the generated tessellation.</param>
        /// <param name="angleDeviation">The angle deviation.</param>
        /// <param name="maxAspectRatio">The maximum aspect ratio.</param>
        /// <param name="maxEdgeLength">The maximum edge length.</param>
        public TessellationOptions2(Modeler.Body b, 
            double surfaceDeviation, 
            double angleDeviation, 
            double maxAspectRatio, 
            double maxEdgeLength)
            : this(b, surfaceDeviation, angleDeviation)
        {
            // The aspect ratio must be 0 (no limit) or at least 1; for example, 0.5 throws.
            if (maxAspectRatio != 0.0 && maxAspectRatio < 1.0)
                 throw new ArgumentOutOfRangeException("maxAspectRatio", "Maximum aspect ratio must be at least 1.");

            // Zero skips the check; any other value must be a positive length.
            if (maxEdgeLength != 0.0 )
                Argument.LengthIsPositive("maxEdgeLength", maxEdgeLength);
            MaximumAspectRatio = maxAspectRatio;
            MaximumEdgeLength = maxEdgeLength;
        }


        /// <summary>
        /// Adds the face option.
        /// </summary>
        /// <param name="f">The f.</param>
        /// <param name="opts">The opts.</param>
        public void AddFaceOption(Modeler.Face f, Modeler.TessellationOptions opts)
        {
            // Adding a face a second time replaces its earlier options.
            _detailedOptions[f] = opts;
        }

        /// <summary>
        /// Getter of the surface parameter of the tesselation
        /// </summary>
        /// <value> in model units </value>
        public double SurfaceDeviation { get; private set; }

        /// <summary>
        /// Getter of the angle parameter of the tesselation
        /// </summary>
        public double AngleDeviation { get; private set; }

        /// <summary>
        /// Getter of the aspect ratio parameter of the tesselation
        /// </summary>
        public double MaximumAspectRatio { get; private set; }

        /// <summary>
        /// Getter of the edge lenth parameter of the tesselation
        /// </summary>
        /// <value> in model units </value>
        public double MaximumEdgeLength { get; private set; }

        /// <summary>
        /// Target body
        /// </summary>
        public Modeler.Body TargetBody { get; }

        /// <summary>
        /// This is a conversion tool
        /// </summary>
        public Modeler.TessellationOptions BodyOptions()
        {
            // Covers only the body-wide values; FaceOptions, TargetBody and IgnoreBody are not
            // carried into the result.
            return new OblaLio.Api.V23.Modeler.TessellationOptions(SurfaceDeviation, AngleDeviation, MaximumAspectRatio, MaximumEdgeLength);
        }

        /// <summary>
        /// I am going to pretend the body isn't there.
        /// </summary>
        public bool IgnoreBody;
    }

    internal static class JournalResultsHelper
    {
        internal static JournalResults ToExternal(this OblaLio.Journal.JournalErrorInfo errorInfo)
        {
            // Null is treated as a successful replay with no step (-1) and empty strings.
            if (errorInfo == null)
            {
                return new JournalResults()
                {
                    Description = string.Empty,
                    Step = -1,
                    ResultType = JournalResultType.Success,
                    File = string.Empty
                };
            }
            JournalResultType externalEnum;
            switch (errorInfo.Outcome)
            {
                case OblaLio.Journal.ReplayOutcome.Success:
                    externalEnum = JournalResultType.Success;
                    break;
                case OblaLio.Journal.ReplayOutcome.Failure:
                    externalEnum = JournalResultType.Failure;
                    break;
                case OblaLio.Journal.ReplayOutcome.FileNotFound:
                    externalEnum = JournalResultType.FileNotFound;
                    break;
                case OblaLio.Journal.ReplayOutcome.ParseError:
                    externalEnum = JournalResultType.ParseError;
                    break;
                case OblaLio.Journal.ReplayOutcome.ValidationError:
                    externalEnum = JournalResultType.ValidationError;
                    break;
                case OblaLio.Journal.ReplayOutcome.ExceptionError:
                    externalEnum = JournalResultType.ExceptionError;
                    break;
                case OblaLio.Journal.ReplayOutcome.BreakPointHit:
                    externalEnum = JournalResultType.BreakPointHit;
                    break;
                case OblaLio.Journal.ReplayOutcome.ConfigStartFailure:
                    externalEnum = JournalResultType.ConfigStartFailure;
                    break;
                // Any outcome not listed here throws instead of being mapped to a default.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return new JournalResults()
            {
                Description = errorInfo.Description,
                Step = errorInfo.Step,
                ResultType = externalEnum,
                File = errorInfo.File,
            };
        }
    }
}
