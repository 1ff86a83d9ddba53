/*
 * Adapts an engine streamline wrapper to the shared tool base and forwards most settings straight
 * to the wrapper, with equality checks on some of them to skip redundant writes. A few values are
 * also kept locally: the direction flag, the arrow flag and the frame, whose origin and axes are
 * converted to floats to place the streamline plane. Changing ScaleX or ScaleY chooses the seeding
 * region shape again from their ratio. ResetTool and Dispose tear the wrapper down, hiding it
 * first when it is on, and Export writes the wrapper's data to disk only when the target directory
 * exists.
 */
using System.Collections.Generic;
using System.IO;
using ApolloAdapter;
using ApolloEngineManaged;
using OblaLio.Geometry;
using OblaLio.VisualizationTool;
using System.Numerics;
using StreamlineToolCullingMode = OblaLio.VisualizationTool.StreamlineToolCullingMode;
using StreamlineToolSeedingRegionShape = OblaLio.VisualizationTool.StreamlineToolSeedingRegionShape;

namespace OblaLio.SpecialResultsFoundation
{
    public class SrStreamlineTool : SrVisualizationToolBase, IStreamlineTool
    {
        /// <summary>
        /// Every property reads and writes through this wrapper; it is null after Dispose and
        /// briefly during ResetTool.
        /// </summary>
        StreamlineToolWrapper toolWrapper;
        /// <summary>
        /// Kept so the getter can answer without reading back the wrapper's direction mode.
        /// </summary>
        private bool reversed;
        private bool drawArrows;
        /// <summary>
        /// Last frame assigned, returned as is by the getter, even when it is null.
        /// </summary>
        private IFrame frame;

        public SrStreamlineTool()
        {
            toolWrapper = new StreamlineToolWrapper(ApolloInputManager.GetInputManager(), false);
        }

        #region Properties (Design API = Custom in CAE)
            
        /// <summary>
        /// Setters with an equality check skip the write when the wrapper already holds the value;
        /// the expression-bodied setters below always write.
        /// </summary>
        public float DeltaT
        {
            get { return toolWrapper.DeltaT; }
            set 
            {
                if (toolWrapper.DeltaT == value)
                    return;

                toolWrapper.DeltaT = value;
            }
        }


        /// <summary>
        /// Maps to the wrapper's normalized length, as Width maps to its radius and TailLength to
        /// its normalized tail length.
        /// </summary>
        public float Length
        {
          get => toolWrapper.NormalizedLength;
          set 
          {
            if(toolWrapper.NormalizedLength == value)
              return;
            toolWrapper.NormalizedLength = value;
          }
        }



        public float Width
        {
          get => toolWrapper.Radius;
          set 
          {
            if(toolWrapper.Radius == value)
              return;
            toolWrapper.Radius = value;
          }
        }



        public float TailLength
        {
          get => toolWrapper.NormalizedTailLength;
          set 
          {
            if(toolWrapper.NormalizedTailLength == value)
              return;
            toolWrapper.NormalizedTailLength = value;
          }
        }



        /// <summary>
        /// Reads the wrapper's IsOn; the base setter raises the visibility events around Show and
        /// Hide.
        /// </summary>
        public override bool Visible
        {
            get { return toolWrapper.IsOn; }
            set
            {
                base.Visible = value;
            }
        }
        protected override void Show()
        {
            if (toolWrapper.IsOn)
                return;

            toolWrapper.Show();
        }

        protected override void Hide()
        {
            if (!toolWrapper.IsOn)
                return;

            toolWrapper.Hide();
        }


        /// <summary>
        /// True selects backward tracing and false forward; the mode is pushed on every assignment
        /// with no change check.
        /// </summary>
        public bool Reverse
        {
            get { return reversed; }
            set
            {
                reversed = value;
                toolWrapper.DirectionMode = reversed ? StreamlineToolDirectionMode.Backward : StreamlineToolDirectionMode.Forward;
            }
        }
            #endregion

        #region IStreamlineToolDesignApi Properties

        public bool IsAnimating 
        {
            get { return toolWrapper.IsAnimating; }
        }

        public bool Continuous
        {
          get => toolWrapper.Continuous;
          set => toolWrapper.Continuous = value;
        }



        public StreamlineToolCullingMode CullingMode
        {
          get => (StreamlineToolCullingMode)toolWrapper.CullingMode;
          set => toolWrapper.CullingMode = (ApolloEngineManaged.StreamlineToolCullingMode)value;
        }



        public float MinCulling
        {
          get => toolWrapper.MinCulling;
          set => toolWrapper.MinCulling = value;
        }



        public float MaxCulling
        {
          get => toolWrapper.MaxCulling;
          set => toolWrapper.MaxCulling = value;
        }



        public float AnimationSpeed
        {
          get => toolWrapper.AnimationSpeed;
          set => toolWrapper.AnimationSpeed = value;
        }



        public float Interval
        {
          get => toolWrapper.Interval;
          set => toolWrapper.Interval = value;
        }



        /// <summary>
        /// A change to either scale runs EvenOutStreamlineSpacing after the new value is written,
        /// so the ratio uses both current scales.
        /// </summary>
        public float ScaleX
        {
          get => toolWrapper.ScaleX;
          set
          {
            if(toolWrapper.ScaleX == value)
              return;
            toolWrapper.ScaleX = value; EvenOutStreamlineSpacing();
          }
        }



        public float ScaleY
        {
          get => toolWrapper.ScaleY;
          set
          {
            if(toolWrapper.ScaleY == value)
              return;
            toolWrapper.ScaleY = value; EvenOutStreamlineSpacing();
          }
        }

            
        /// <summary>
        /// Uses Rectangle when ScaleX/ScaleY and its inverse both exceed 0.01, otherwise Circle.
        /// For example, 5 and 1 give 5 and 0.2, so Rectangle, while 200 and 1 give an inverse of
        /// 0.005, so Circle; a ratio of exactly 0.01 also gives Circle because the tests are
        /// strict.
        /// </summary>
        public void EvenOutStreamlineSpacing()
        {
            // If ScaleY is 0 the float division yields infinity, whose inverse is 0, and 0/0
            // yields NaN; both fail a test and take the Circle branch.
            float ratio = toolWrapper.ScaleX / toolWrapper.ScaleY;
            double limitValue = 0.01;

            if (ratio > limitValue && (1 / ratio) > limitValue)
            {
                // Any ratio between these values should be reasonably clean, but will still leave some streamlines at corners
                SeedingRegionShape = StreamlineToolSeedingRegionShape.Rectangle;
            }
            else
            {
                // Really small or large ratios will produce an area with skinny streamlines
                // Use special case structures that provide an evenly spaced area of streamlines
                SeedingRegionShape = StreamlineToolSeedingRegionShape.Circle;
            }
        }

        public int MaxSteps
        {
          get => toolWrapper.MaxSteps;
          set
          {
            if(toolWrapper.MaxSteps == value)
              return;
            toolWrapper.MaxSteps = value;
          }
        }



        public int SeedCount
        {
          get => toolWrapper.SeedCount;
          set
          {
            if(toolWrapper.SeedCount == value)
              return;
            toolWrapper.SeedCount = value;
          }
        }



        public StreamlineToolSeedingRegionShape SeedingRegionShape
        {
          get => (StreamlineToolSeedingRegionShape)toolWrapper.SeedingRegionShape;
          set
          {
            // Compared after conversion to the engine enum, so an unchanged shape skips the write
            // even though the spacing check may assign the same shape repeatedly.
            var internal_value = (ApolloEngineManaged.StreamlineToolSeedingRegionShape)value;
            if(toolWrapper.SeedingRegionShape == internal_value)
              return;
            toolWrapper.SeedingRegionShape = internal_value;
          }
        }



        /// <summary>
        /// Write-only; the sequence is handed to the wrapper as given.
        /// </summary>
        public IEnumerable<Vector3> SeedCoordinates
        {
          set => toolWrapper.SeedCoordinates = value;
        }



        /// <summary>
        /// Kept locally for the getter and pushed to the wrapper on every assignment.
        /// </summary>
        public bool DrawArrows
        {
          get => drawArrows;
          set 
          {
            drawArrows = value;
            toolWrapper.DrawArrows(drawArrows);
          }
        }



        public override IFrame Frame
        {
            get
            {
                return frame;
            }
            set
            {
                frame = value;
                // A null frame is stored but leaves the streamline plane where it was.
                if (frame != null)
                {
                    SetFrame(frame);
                }
            }
        }
        /// <summary>
        /// Passes the origin followed by the X, Y and Z axis directions, twelve components in that
        /// order.
        /// </summary>
        private void SetFrame(IFrame frame)
        {
            SetFrame(frame.Origin.X, frame.Origin.Y, frame.Origin.Z,
                     frame.DirX.X, frame.DirX.Y, frame.DirX.Z,
                     frame.DirY.X, frame.DirY.Y, frame.DirY.Z,
                     frame.DirZ.X, frame.DirZ.Y, frame.DirZ.Z);
        }

        private void SetFrame(double cx, double cy, double cz,
                              double xnx, double xny, double xnz,
                              double ynx, double yny, double ynz,
                              double znx, double zny, double znz
                              )
        {

            // Narrowed to float, so coordinates lose any precision beyond single precision.
            toolWrapper.SetStreamlinePlane((float)cx, (float)cy, (float)cz,
                                           (float)xnx, (float)xny, (float)xnz,
                                           (float)ynx, (float)yny, (float)ynz,
                                           (float)znx, (float)zny, (float)znz);

        }
        #endregion

        #region IStreamlineToolDesignApi Methods

            
        /// <summary>
        /// The new wrapper starts with its own defaults; the locally kept reverse, arrow and frame
        /// values are not pushed to it.
        /// </summary>
        public override void ResetTool()
        {
            DisposeToolWrapper();
            toolWrapper = new StreamlineToolWrapper(ApolloInputManager.GetInputManager(), false);
        }

        public override void Dispose()
        {
            DisposeToolWrapper();
            base.Dispose();
        }

        /// <summary>
        /// Hides the wrapper first when it is on, then disposes it and clears the field, so
        /// repeated calls stop at the null check.
        /// </summary>
        private void DisposeToolWrapper()
        {
            if (toolWrapper == null)
                return;

            if (toolWrapper.IsOn)
                toolWrapper.Hide();

            toolWrapper.Dispose();
            toolWrapper = null;
        }

        public void StartAnimation()
        {
            toolWrapper.StartAnimation();
        }

        public void StopAnimation()
        {
            toolWrapper.StopAnimation();
        }

        /// <summary>
        ///  Saves streamlines to a file on disk specified by the file name (filePath) given.
        /// </summary>
        public bool Export(string filePath)
        {
            // Writes and returns true only when the directory part of the path already exists; no
            // directory is created.
            if (Directory.Exists(Path.GetDirectoryName(filePath)) == true)
            {
                toolWrapper.SaveToDisk(filePath);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The format of this file is undocumented, but the following is the current format to read the binary file and write it as text
        /// </summary>
        private void ConvertToTxtFile( string filePath )
        {
            // The text file goes beside the source and is named by appending .txt to the full file
            // name, so data.bin becomes data.bin.txt.
            string fileName = Path.GetFileName(filePath) + ".txt";
            string directory = Path.GetDirectoryName(filePath);

            using (BinaryReader br = new BinaryReader(File.Open(filePath, FileMode.Open)))
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Reads a header of two ints and two floats, writing each on its own line, then
                // reads lines times items rows of four floats each; a file that ends early makes
                // the reader throw EndOfStreamException.
                int NumberOfLines = br.ReadInt32();
                sb.AppendLine(NumberOfLines.ToString());

                int NumberOfItemsPerLine = br.ReadInt32();
                sb.AppendLine(NumberOfItemsPerLine.ToString());

                float MinDataValue = br.ReadSingle();// used for Color differentiation
                sb.AppendLine(MinDataValue.ToString());

                float MaxDataValue = br.ReadSingle();// used for Color differentiation
                sb.AppendLine(MaxDataValue.ToString());

                for (int i = 0; i < (NumberOfLines * NumberOfItemsPerLine); i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        float f = br.ReadSingle();
                        sb.Append(f.ToString() + " ");
                    }
                    sb.AppendLine();
                }
                // The whole text is built in memory before one write, so nothing is written if
                // reading fails part way.
                File.WriteAllText(Path.Combine(directory, fileName), sb.ToString());
            }
        }
        #endregion
    }
}
