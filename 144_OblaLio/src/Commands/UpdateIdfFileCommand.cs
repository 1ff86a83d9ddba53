namespace OblaLio.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Collections;
    using Geometry;
    using Idf.Reader;
    using Idf.Writer;
    using Modeler;
    using UserInterface;

    /// <summary>
    /// Command that saves IDF file into a file on disk.
    /// </summary>
    public sealed class UpdateIdfFileCommand : WindowCommand, ICommand, IJournalCommand, ICustomInterruptibleCommand
    {
        private INominalFace idfFace;              // General IDF face to update the IDF board file with.
        private string exportFileName;          // File name of file being updated.
        private double fileVersion;

        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <param name="window">The window context.</param>
        /// <param name="idfFace">The face should be the IDF face (which is off of PCB board) after change.</param>
        /// <param name="idfFileToUpdate">The file path to be updated.</param>
        /// <returns>true if the update completed; false otherwise</returns>
        public static bool Execute(IInteractionWindow window, INominalFace idfFace, string idfFileToUpdate)
        {
            // A view-only licence is refused here, before any command is queued.
            if (License.Instance.IsViewOnly)
            {
                return false;
            }
            return Session.Current.ExecuteCommand(new UpdateIdfFileCommand(window, idfFace, idfFileToUpdate));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateIdfFileCommand"/> class.
        /// </summary>
        /// <param name="window">The window context.</param>
        /// <param name="idfFace">The idf face to update the board file for.</param>
        /// <param name="idfExportFileName">The name of file to update.</param>
        private UpdateIdfFileCommand(IInteractionWindow window, INominalFace idfFace, string idfExportFileName)
            : base(window)
        {
            this.idfFace = idfFace;
            this.exportFileName = idfExportFileName;
        }

        private string FilePath
        {
            get
            {
                return this.exportFileName;
            }
        }

        private double FileVersion
        {
            get
            {
                return this.fileVersion;
            }
        }

        private bool IsV3Idf
        {
            get
            {
                // Versions from 3.0 up to but not including 4.0 use the version 3 layout.
                return this.fileVersion >= 3.0 && this.fileVersion < 4.0;
            }
        }

        private bool IsV4Idf
        {
            get
            {
                return this.fileVersion >= 4.0;
            }
        }

        /// <summary>
        /// Gets the command name.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>The command name.</returns>
        public static string GetCommandName(string filePath)
        {
            return string.Format(OblaLio.Properties.Resources.UpdateIdfFileCommandName, filePath);
        }

        /// <summary>
        /// Gets the command name.
        /// </summary>
        /// <value>The command name.</value>
        public string Name
        {
            get
            {
                return GetCommandName(this.FilePath);
            }
        }

        /// <summary>
        /// Prepares the command.
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Apply code
        /// </summary>
        public void Apply()
        {
            if (this.Window.RootContext == null || this.Window.EvalContext == null)
            {
                throw CommandException.Create("Failed to update IDF file");
            }

            double begin = SwissClock.SecondsTick;
            if (!this.DoUpdateIdfFile())
            {
                throw CommandException.Create("Failed to update IDF file");
            }

            double end = SwissClock.SecondsTick;
            double duration = end - begin;
            System.Diagnostics.Trace.WriteLine(string.Format("UpdateIdfFileCommand: updated in in {0:F3} s.\n", duration));
        }

        /// <summary>
        /// Updates the IDF file.
        /// </summary>
        /// <returns>true if the update succeeded; false otherwise</returns>
        private bool DoUpdateIdfFile()
        {
            if (this.Window.GetActiveContext<IDesignContext>() == null)
            {
                return false;
            }

            if (this.idfFace == null || this.idfFace.IsDeleted)
            {
                return false;
            }

            IPart partFromImportData = this.idfFace.GetParent<IPart>();
            if (!this.TryGetImportFileName(partFromImportData, out string fileName))
            {
                if (string.IsNullOrEmpty(fileName))
                {
                    throw CommandException.Create("Cannot create updated IDF file. No IDF file was associated with this part.");
                }

                throw CommandException.Create(string.Format("Cannot create updated IDF file. Required source IDF file \"{0}\" not found.", fileName));
            }

            IPart idfRootPart = this.GetIdfRootPart(this.idfFace);
            if (idfRootPart == null)
            {
                return false;
            }

            bool isAcisOblaLio = RuntimeHelper.IsAcisOblaLio;

            // IDF v3.0 and v4.0 readers/writers
            IdfReader idfReader = new IdfReader(fileName, null, isAcisOblaLio);

            idfReader.ReadFiles();
            // The version is read from the file header, not from the extension, and it decides
            // every later version branch.
            this.fileVersion = idfReader.Header.Version;

            INominalFace idfBoardTopFace = idfReader.GetBoardTopFace(idfRootPart);
            if (idfBoardTopFace == null || idfBoardTopFace.IsDeleted)
            {
                return false;
            }

            // The cast assumes the reader always returns a face from the design model.
            IPlane boardTopPlane = ((IDesignFace)idfBoardTopFace).ModelerFace.GetSurface<IPlane>();
            if (boardTopPlane == null)
            {
                return false;
            }

            // To find occurrences by name
            MultiValueDictionary<string, IComponent> occurrenceDictionary = new MultiValueDictionary<string, IComponent>();

            // Collect the components of the board by name
            foreach (IComponent comp in idfRootPart.Components)
            {
                if (comp.SourceOccurrence != null)
                {
                    IPart attribute = comp.SourceOccurrence.Master;
                    if (attribute != null)
                    {
                        // Components whose master has no bodies and no children were emptied in
                        // the model and are left out, so they are neither updated nor added.
                        if (attribute.Bodies.Count == 0 && attribute.Components.Count == 0)
                        {
                            // Geometry removed
                            continue;
                        }

                        string compName = CaptionHelper.GetName(attribute, true);

                        if (isAcisOblaLio)
                        {
                            // ACIS only: prefer the name of the saved document.
                            IDocument occurrenceDocument = attribute.Context.Document;
                            string docPath = DocManager.Instance.GetDocumentPath(occurrenceDocument);
                            // In the ACIS build, components whose document has no saved path are
                            // skipped entirely.
                            if (string.IsNullOrEmpty(docPath))
                            {
                                continue;
                            }

                            if (File.Exists(docPath))
                            {
                                string docNameFromImportData = CaptionHelper.GetName(attribute, true);
                                string docNameFromSaveAs = Path.GetFileNameWithoutExtension(docPath);

                                // A saved-as document name overrides the imported name, so renamed
                                // parts are looked up by their new name.
                                if (docNameFromImportData != docNameFromSaveAs)
                                {
                                    compName = docNameFromSaveAs;
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(compName))
                        {
                            occurrenceDictionary.Add(compName, comp);
                        }
                    }
                }
            }

            string sourceAppName = Application.Name + "-" + Application.Version;
            // The invariant culture keeps "/" and ":" literal whatever the user's locale.
            string creationDateTime = DateTime.Now.ToString("yyyy/MM/dd.HH:mm:ss", CultureInfo.InvariantCulture);

            // IDF v4.0 Header keywords
            this.UpdateHeaderAttribute(idfReader, sourceAppName, creationDateTime);

            // Validate IDF Placements:
            if (!this.ValidatePlacement(idfReader, occurrenceDictionary, boardTopPlane, this.exportFileName))
            {
                return false;
            }

            // Update IDF Placements:
            this.UpdatePlacement(idfReader, occurrenceDictionary, boardTopPlane);

            // IDF v3.0 only:

            if (this.IsV3Idf)
            {
                // Updates the Board Outline for IDF Board and Emn.
                this.UpdateBoardOutline(idfReader, idfBoardTopFace);

                // Updates the Drilled Holes for IDF Board and Emn.
                this.UpdateDrilledHoles(idfReader, idfBoardTopFace);
            }

            // all written here
            if (this.IsV3Idf)
            {
                using (Idf30Writer writerIDF3 = new Idf30Writer(this.exportFileName, idfReader.CurrentEncoding))
                {
                    writerIDF3.Write(fileName, idfReader);
                }

                // If matching idl file exists, copy the idl to the directory exported idb exists.
                string idlFilePath = this.GetLibraryFileName(fileName);
                string newidlFileName = this.GetLibraryFileName(this.exportFileName);

                // An existing library file at the destination is never overwritten.
                if (File.Exists(idlFilePath) && !File.Exists(newidlFileName))
                {
                    File.Copy(idlFilePath, newidlFileName, true);
                }
            }
            else if (this.IsV4Idf)
            {
                using (Idf40Writer writerIDF4 = new Idf40Writer(this.exportFileName, idfReader.CurrentEncoding))
                {
                    writerIDF4.Write(idfReader);
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the library file name from a boardfile.
        /// </summary>
        /// <param name="boardFileName">Name of the board file.</param>
        /// <returns>Matching library filename for the boardfile.</returns>
        public string GetLibraryFileName(string boardFileName)
        {
            string boardFileExtension = Path.GetExtension(boardFileName);
            if (string.IsNullOrEmpty(boardFileExtension))
            {
                return null;
            }

            // .idf has no matching library file
            if (boardFileExtension.Equals(".idf", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            // IDF 3.0: .idb -> .idl
            string newExtension = ".idl";
            if (boardFileExtension.Equals(".idb", StringComparison.OrdinalIgnoreCase))
            {
                newExtension = ".idl";
            }

            // IDF 3.0: .emn -> .emp
            else if (boardFileExtension.Equals(".emn", StringComparison.OrdinalIgnoreCase))
            {
                newExtension = ".emp";
            }

            return Path.ChangeExtension(boardFileName, newExtension);
        }

        /// <summary>
        /// Updates the drilled holes.
        /// </summary>
        /// <param name="idfReader">The idf reader.</param>
        /// <param name="boardTopFace">The board top face.</param>
        public void UpdateDrilledHoles(IdfReader idfReader, INominalFace boardTopFace)
        {
            // Get the scale to convert length to the real length.
            double scale = idfReader.Header.Scale;

            IList<Hole> holeList = new List<Hole>();

            foreach (ILoop innerLoop in boardTopFace.ModelerFace.Loops)
            {
                // Only inner, non-imprinted, single-circle loops whose radius equals some hole in
                // the file are rebuilt as holes.
                if (!innerLoop.IsOuter && !this.IsImprintedLoop(innerLoop) && this.IsDrilledHole(idfReader, innerLoop))
                {
                    ICircle curve = innerLoop.Edges.GetFirstMember().GetCurve<ICircle>();

                    if (curve != null)
                    {
                        Hole hole = null;
                        double holeDistance = double.MaxValue;
                        // Each model hole takes plating, type and owner from the nearest file hole
                        // by position. Two model holes can draw from the same file hole.
                        foreach (Hole idfHole in idfReader.GetBoard(0).Features.HoleList)
                        {
                            Point3D p1 = new Point3D(idfHole.XYLoc[0] * scale, idfHole.XYLoc[1] * scale, 0);
                            Point3D p2 = new Point3D(curve.Frame.Origin.X, curve.Frame.Origin.Y, 0);

                            double distance = Point3D.GetDistanceOfTwoPoints(p1, p2);

                            if (distance < holeDistance)
                            {
                                holeDistance = distance;
                                hole = idfHole;
                            }
                        }

                        if (hole != null)
                        {
                            Hole updatedHole = new Hole();
                            updatedHole.Outline = new Outline();
                            updatedHole.Outline.Circle = new Idf_Circle();

                            // Set to idf units.
                            updatedHole.Outline.Circle.Radius = curve.Radius / scale;

                            updatedHole.XYLoc = new double[2];
                            updatedHole.XYLoc[0] = curve.Frame.Origin.X / scale;
                            updatedHole.XYLoc[1] = curve.Frame.Origin.Y / scale;

                            updatedHole.Plated = hole.Plated;
                            updatedHole.AssociatedPart = hole.AssociatedPart;
                            updatedHole.Type = hole.Type;
                            updatedHole.HoleOwner = hole.HoleOwner;
                            holeList.Add(updatedHole);
                        }
                    }
                }
            }

            // The hole list is replaced, so file holes with no matching model loop are removed.
            idfReader.GetBoard(0).Features.HoleList = holeList;
        }

        /// <summary>
        /// Converts a loop to a new list of points (looplabel, point, incAngle).
        /// </summary>
        /// <param name="loop">A loop to convert.</param>
        /// <param name="loopLabel">A loop label.</param>
        /// <param name="boardTopFaceNormal">Normal of the board top face.</param>
        /// <param name="scale">The length scale.</param>
        /// <returns>A list of converted loop point.</returns>
        private List<PointStruct> ConvertLoop(ILoop loop, int loopLabel, Direction boardTopFaceNormal, double scale)
        {
            List<PointStruct> componentIdfPointsList = new List<PointStruct>();

            // The polycurve should start from the first fin.
            IFin startFin = loop.Fins.GetFirstMember();
            ICircle circleCurve = startFin.Edge.GetCurve<ICircle>();

            // A loop made of a single closed circle is written as its centre followed by one point
            // on the circle with a 360 degree sweep.
            if (loop.Fins.Count == 1 && circleCurve != null && startFin.Start == startFin.End)
            {
                // Add a position point
                PointStruct posPoint = new PointStruct();
                posPoint.LoopLabel = loopLabel;
                posPoint.X = circleCurve.Frame.Origin.X / scale;
                posPoint.Y = circleCurve.Frame.Origin.Y / scale;
                posPoint.IncAngle = 0.0;
                componentIdfPointsList.Add(posPoint);

                // Add a end position point
                PointStruct point = new PointStruct();
                point.LoopLabel = loopLabel;
                point.X = startFin.End.Position.X / scale;
                point.Y = startFin.End.Position.Y / scale;
                point.IncAngle = 360.0;
                componentIdfPointsList.Add(point);

                return componentIdfPointsList;
            }

            IFin targetFin = startFin;

            do
            {
                // The first fin also writes the start point with angle 0. The end point of every
                // fin follows it, so the polycurve closes on its first point.
                if (targetFin == startFin)
                {
                    // Add a position point
                    PointStruct posPoint = new PointStruct();
                    posPoint.LoopLabel = loopLabel;
                    posPoint.X = targetFin.Start.Position.X / scale;
                    posPoint.Y = targetFin.Start.Position.Y / scale;
                    posPoint.IncAngle = 0.0;
                    componentIdfPointsList.Add(posPoint);
                }

                // Add entity.
                PointStruct entityPoint = new PointStruct();
                entityPoint.LoopLabel = loopLabel;
                entityPoint.X = targetFin.End.Position.X / scale;
                entityPoint.Y = targetFin.End.Position.Y / scale;

                ICircle curveCircle = targetFin.Edge.GetCurve<ICircle>();
                if (targetFin.Edge.GetCurve<ILine>() != null)
                {
                    entityPoint.IncAngle = 0;
                }
                else if (curveCircle != null)
                {
                    Direction radDir = new Direction(curveCircle.Frame.Origin, targetFin.Start.Position);
                    Direction radDir2 = new Direction(curveCircle.Frame.Origin, targetFin.Edge.MidPoint);

                    // The cross product of the start direction and the mid-point direction gives
                    // the arc's turning axis, which makes the measured sweep follow the arc's real
                    // direction.
                    Direction angleAxis = Direction.Cross(radDir, radDir2);

                    double angle;
                    if (!Vector.TryGetAngleClockwiseViewedInDir(
                            radDir,
                            new Direction(curveCircle.Frame.Origin, targetFin.End.Position),
                            angleAxis,
                            out angle))
                    {
                        return null;
                    }

                    // Rounding issue. 2 instead of 1
                    if (Math.Abs(angle) > Accuracy.AngleAccuracy * 2.0)
                    {
                        // An angle near a full turn is snapped to exactly 2π so a full circle is
                        // written as a clean ±360.
                        if (Math.Abs(angle - Math.PI * 2.0) < Accuracy.AngleAccuracy * 2.0)
                        {
                            // The sign shows the arc's direction seen from the board top. An axis
                            // opposite to the face normal makes the angle negative.
                            bool reverse = boardTopFaceNormal.IsOppositeTo(angleAxis);
                            entityPoint.IncAngle = AngleHelper.ToDegrees(reverse ? -Math.PI * 2.0 : Math.PI * 2.0);
                        }
                        else
                        {
                            bool reverse = boardTopFaceNormal.IsOppositeTo(angleAxis);
                            entityPoint.IncAngle = AngleHelper.ToDegrees(reverse ? -angle : angle);
                        }
                    }
                    else
                    {
                        entityPoint.IncAngle = 0.0;
                    }
                }
                else
                {
                    // Only lines and circular arcs can be written. Any other curve makes the whole
                    // loop fail, and the caller then abandons the outline update.
                    return null;
                }

                componentIdfPointsList.Add(entityPoint);

                // Move to the next fin.
                targetFin = targetFin.Next;
            }
            while (targetFin != startFin);

            return componentIdfPointsList;
        }

        /// <summary>
        /// Updates the board outline.
        /// </summary>
        /// <param name="idfReader">The idf reader.</param>
        /// <param name="boardTopFace">The board top face.</param>
        /// <returns>true if the update succeeded; false otherwise</returns>
        public bool UpdateBoardOutline(IdfReader idfReader, INominalFace boardTopFace)
        {
            // Get the scale to convert length to the real length.
            double scale = idfReader.Header.Scale;

            // Get the normal on top of the board top face.
            Direction boardTopFaceNormal = boardTopFace.ModelerFace.Normal();

            List<PointStruct> boardOutlinePointList = new List<PointStruct>();
            IList<ILoop> cutoutLoops = new List<ILoop>();

            foreach (ILoop loop in boardTopFace.ModelerFace.Loops)
            {
                // If the ILoop is a drilled hole then don't consider it as a cutout loop.
                if (this.IsDrilledHole(idfReader, loop))
                {
                    continue;
                }

                // If the ILoop is imprinted (sits on the edge of the face) then don't consider it as a cutout loop.
                if (this.IsImprintedLoop(loop))
                {
                    continue;
                }

                if (loop.IsOuter)
                {
                    // If the outer loop cannot be converted, the method returns without touching
                    // the board's stored outline.
                    List<PointStruct> outerList = this.ConvertLoop(loop, 0, boardTopFaceNormal, scale);
                    if (outerList == null || outerList.Count == 0)
                    {
                        return false;
                    }

                    boardOutlinePointList.AddRange(outerList);
                }
                else
                {
                    cutoutLoops.Add(loop);
                }
            }

            // The outer loop is labelled 0 and cutouts are labelled 1, 2 and so on, in loop order.
            int index = 0;
            foreach (ILoop cutoutLoop in cutoutLoops)
            {
                index++;
                List<PointStruct> innerList = this.ConvertLoop(cutoutLoop, index, boardTopFaceNormal, scale);
                if (innerList == null || innerList.Count == 0)
                {
                    return false;
                }

                boardOutlinePointList.AddRange(innerList);
            }

            ((Idf_Entity)idfReader.GetBoard(0).Shape.Extrusion.Outline.PolycurveArea).PointStructList = boardOutlinePointList;
            return true;
        }

        /// <summary>
        /// Determines whether loop is imprinted.
        /// </summary>
        /// <param name="loop">The loop.</param>
        /// <returns>returns whether loop is imprinted or not</returns>
        public bool IsImprintedLoop(ILoop loop)
        {
            if (loop.IsOuter)
            {
                return false;
            }

            // In idf 3.0.L.8.2.1 spec, page 69, the spec says board drill outline should sit inside of
            // the board outline and has at least it's own inner border.
            bool sitsInside = true;
            foreach (IFin fin in loop.Fins)
            {
                IFin partner = fin.GetPartner();

                // A partner on the same face must belong to this loop too; otherwise the loop
                // touches other geometry on the face.
                if (partner.Face == fin.Face)
                {
                    if (!loop.Fins.Contains(partner))
                    {
                        sitsInside = false;
                        break;
                    }
                }

                // The imprint loop sits on the edge of the face.
                else
                {
                    // A partner on a coincident surface marks an imprint lying on the face; any
                    // other face means a real cut through the board.
                    if (GeometryHelper.CoincidentSurfaces(partner.Face, fin.Face))
                    {
                        continue;
                    }

                    sitsInside = false;
                    break;
                }
            }

            return sitsInside;
        }

        /// <summary>
        /// Determines whether loop is a drilled hole.
        /// </summary>
        /// <param name="idfReader">The idf reader.</param>
        /// <param name="loop">The loop.</param>
        /// <returns>returns whether the loop is drilled hole or not</returns>
        public bool IsDrilledHole(IdfReader idfReader, ILoop loop)
        {
            // Only single-edge loops can be holes; a hole is recognised by matching radius alone,
            // not by position.
            if (loop.Edges.Count > 1)
            {
                return false;
            }

            ICircle circle = loop.Edges.GetFirstMember().GetCurve<ICircle>();
            if (circle != null)
            {
                double scale = idfReader.Header.Scale;

                // Verify existence of drilled hole.
                foreach (Hole hole in idfReader.GetBoard(0).Features.HoleList)
                {
                    if (Accuracy.EqualLengths(circle.Radius, hole.Outline.Circle.Radius * scale))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Updates the header attribute.
        /// </summary>
        /// <param name="idfReader">The idf reader.</param>
        /// <param name="sourceAppName">Source application name.</param>
        /// <param name="creationDateTime">User creation date time.</param>
        public void UpdateHeaderAttribute(IdfReader idfReader, string sourceAppName, string creationDateTime)
        {
            bool appendSourceAppKeyword = false;
            bool appendCreationDateKeyword = false;

            // Existing source-app and creation-time entries are overwritten; missing ones are
            // appended, so each keyword appears once when the file had at most one.
            foreach (HeaderAttribute attr in idfReader.Header.HeaderAttributes)
            {
                if (attr.Keyword == IdfV40_KeyWords.Source_App_Name)
                {
                    attr.Value = sourceAppName;
                    appendSourceAppKeyword = true;
                }
                else if (attr.Keyword == IdfV40_KeyWords.Creation_Date_Time)
                {
                    attr.Value = creationDateTime;
                    appendCreationDateKeyword = true;
                }
            }

            if (!appendSourceAppKeyword)
            {
                idfReader.Header.HeaderAttributes.Add(new HeaderAttribute(IdfV40_KeyWords.Source_App_Name, sourceAppName));
            }

            if (!appendCreationDateKeyword)
            {
                idfReader.Header.HeaderAttributes.Add(new HeaderAttribute(IdfV40_KeyWords.Creation_Date_Time, creationDateTime));
            }
        }

        /// <summary>
        /// Validates the placement.
        /// </summary>
        /// <param name="idfReader">The idf reader.</param>
        /// <param name="componentDictionary">The component dictionary for matching component occurrence by name.</param>
        /// <param name="boardTopPlane">The top plane of board.</param>
        /// <param name="exportFileName">A IDF file trying to save to.</param>
        /// <returns>Returns whether the placement is valid or not</returns>
        public bool ValidatePlacement(IdfReader idfReader, IMultiValueDictionary<string, IComponent> componentDictionary, IPlane boardTopPlane, string exportFileName)
        {
            double lengthFactor = 1.0 / idfReader.Header.Scale;

            IList<IComponent> failedComponentInstances = new List<IComponent>();

            // Only the first board assembly is processed. The reader must have produced at least
            // one board assembly.
            foreach (ComponentInstance compInst in idfReader.BoardAssemblyList[0].ComponentInstanceList)
            {
                ICollection<IComponent> matchedComponents = this.FindComponentsByName(componentDictionary, compInst);
                if (matchedComponents == null || CollectionHelper.IsEmpty(matchedComponents))
                {
                    continue;
                }

                // Check that every matched component can be converted
                foreach (IComponent comp in matchedComponents)
                {
                    double locationX, locationY, mountingOffset, rotationAngle;
                    BoardSide boardSide;
                    if (!ConvertTransform(comp.Transform, boardTopPlane, lengthFactor, out locationX, out locationY, out mountingOffset, out boardSide, out rotationAngle))
                    {
                        failedComponentInstances.Add(comp);
                    }
                }
            }

            if (!CollectionHelper.IsEmpty(failedComponentInstances))
            {
                string statusMessage = string.Format(Core.Design.Properties.Resources.FailedToExportException, exportFileName);

                System.Diagnostics.Trace.WriteLine(statusMessage);
                Session.Current.StatusQueue.ReportStatus(statusMessage, StatusMessageType.Error);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Update the IDF component placements.
        /// </summary>
        /// <param name="idfReader">The idf reader.</param>
        /// <param name="componentDictionary">The component dictionary for matching component occurrence by name.</param>
        /// <param name="boardTopPlane">The top plane of board.</param>
        public void UpdatePlacement(IdfReader idfReader, IMultiValueDictionary<string, IComponent> componentDictionary, IPlane boardTopPlane)
        {
            // Create a new list of Idf component instances.
            IList<ComponentInstance> compInstList = new List<ComponentInstance>();

            foreach (ComponentInstance compInst in idfReader.BoardAssemblyList[0].ComponentInstanceList)
            {
                ICollection<IComponent> matchedComponents = this.FindComponentsByName(componentDictionary, compInst);
                if (matchedComponents == null || CollectionHelper.IsEmpty(matchedComponents))
                {
                    continue;
                }

                // Find the best match based on position, layer and rotation.
                ComponentInstance updatedComp;
                // Several model components can share a part name. Only the nearest one is bound to
                // this file entry.
                IComponent bestMatchedComponent = FindBestMatch(matchedComponents, idfReader.Header.Scale, boardTopPlane, compInst, out updatedComp);

                if (bestMatchedComponent != null)
                {
                    // The matched component is removed so it is not added again as a new placement
                    // further down.
                    componentDictionary.Remove(compInst.PartName, bestMatchedComponent);
                    compInstList.Add(updatedComp);
                }
                else
                {
                    // When every candidate fails conversion, all of them are dropped. This keeps
                    // them from coming back as new instances, and the file entry itself is left
                    // out of the new list.
                    foreach (IComponent keyComponent in matchedComponents)
                    {
                        componentDictionary.Remove(compInst.PartName, keyComponent);
                    }
                }
            }

            // For new occurrences that doesn't match existing idf instances, add the componentInstances to the IDF file
            // after we don't throw the exception while validating the placements.
            if (componentDictionary.KeyCount > 0)
            {
                foreach (KeyValuePair<string, ICollection<IComponent>> keyEntry in componentDictionary)
                {
                    string partName = keyEntry.Key;

                    foreach (IComponent comp in keyEntry.Value)
                    {
                        ICustomTextAttribute customTextAttr = CustomAttributeHelper.GetCustomAttribute<ICustomTextAttribute>(Occurrence.GetMaster(comp), ReservedAttributeName.PartNumber);
                        string partNumber = customTextAttr != null ? customTextAttr.Value : string.Empty;
                        // The entry needs a reference designator; "NOREFDES" stands in when the
                        // component has no name.
                        string refDes = !string.IsNullOrEmpty(CaptionHelper.GetName(comp, true)) ? CaptionHelper.GetName(comp, true) : "NOREFDES";

                        double locationX;
                        double locationY;
                        double mountingOffset;
                        double rotationAngle;
                        BoardSide boardSide;
                        if (!ConvertTransform(comp.Transform, boardTopPlane, 1.0 / idfReader.Header.Scale, out locationX, out locationY, out mountingOffset, out boardSide, out rotationAngle))
                        {
                            continue;
                        }

                        ComponentInstance newCompInst = null;
                        foreach (IdfComponent compDefinition in idfReader.ComponentsList)
                        {
                            if (partName == compDefinition.PartName)
                            {
                                if (compDefinition is ElectricalPart)
                                {
                                    newCompInst = new ElectricalPartInstance();
                                }
                                else if (compDefinition is MechanicalPart)
                                {
                                    newCompInst = new MechanicalPartInstance();
                                }
                                else
                                {
                                    newCompInst = new ComponentInstance();
                                }

                                break;
                            }
                        }

                        if (newCompInst != null)
                        {
                            // The shared maximum id is advanced each time, so instances added in
                            // one run get ids that rise one by one and do not clash with ids read
                            // from the file.
                            newCompInst.EntityId = Idf_BaseEntity.MaxEntityId + 1;
                            Idf_BaseEntity.MaxEntityId = newCompInst.EntityId;
                            newCompInst.PartName = partName;
                            newCompInst.PartNumber = partNumber;
                            newCompInst.RefDes = refDes;
                            newCompInst.XYLoc = new double[2];
                            newCompInst.XYLoc[0] = locationX;
                            newCompInst.XYLoc[1] = locationY;
                            newCompInst.Offset = mountingOffset;
                            newCompInst.Rotation = rotationAngle;
                            newCompInst.BoardSide = boardSide;
                            newCompInst.Status = PlacementStatus.New;

                            compInstList.Add(newCompInst);
                        }
                    }
                }
            }

            // The list is replaced rather than edited. File entries with no matching component are
            // therefore removed from the output.
            idfReader.BoardAssemblyList[0].ComponentInstanceList = compInstList;
        }

        /// <summary>
        /// Finds the components by name.
        /// </summary>
        /// <param name="componentDictionary">The collection of component.</param>
        /// <param name="compInst">The IDF component instance.</param>
        /// <returns>The instance which matches the component instance name of part instance.</returns>
        private ICollection<IComponent> FindComponentsByName(IMultiValueDictionary<string, IComponent> componentDictionary, ComponentInstance compInst)
        {
            IList<IComponent> result = new List<IComponent>();
            // Version 3 entries are matched by part number, and version 4 entries by reference
            // designator; both comparisons ignore case. Any other version yields an empty list, so
            // no entry ever matches.
            if (this.IsV3Idf)
            {
                foreach (IComponent comp0 in componentDictionary.GetValues(compInst.PartName))
                {
                    ICustomTextAttribute customTextAttr = CustomAttributeHelper.GetCustomAttribute<ICustomTextAttribute>(Occurrence.GetMaster(comp0), ReservedAttributeName.PartNumber);
                    // A component without a part number attribute can never match a version 3
                    // entry.
                    if (customTextAttr != null)
                    {
                        if (string.Compare(customTextAttr.Value, compInst.PartNumber, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            result.Add(comp0);
                        }
                    }
                }
            }
            else if (this.IsV4Idf)
            {
                foreach (IComponent comp1 in componentDictionary.GetValues(compInst.PartName))
                {
                    string refDes = CaptionHelper.GetName(comp1, true);
                    if (!string.IsNullOrEmpty(refDes) && string.Compare(refDes, compInst.RefDes, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        result.Add(comp1);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Tries to calculate the location x, location y, mounting offset, layer and rotation of matrix in Idf 3.0.
        /// </summary>
        /// <param name="transform">A transformation matrix.</param>
        /// <param name="boardTopPlane">A board top plane.</param>
        /// <param name="lengthFactor">1.0/a length scale factor.</param>
        /// <param name="locationX">The updated idf x placement.</param>
        /// <param name="locationY">The updated idf y placement.</param>
        /// <param name="mountingOffset">The updated idf z placement.</param>
        /// <param name="rotationAngle">The updated idf rotation.</param>
        /// <param name="boardSide">The updated idf face.</param>
        /// <returns>True if the conversion succeeds; otherwise returns false.</returns>
        private static bool ConvertTransform(Matrix transform, IPlane boardTopPlane, double lengthFactor, out double locationX, out double locationY, out double mountingOffset, out BoardSide boardSide, out double rotationAngle)
        {
            locationX = locationY = mountingOffset = rotationAngle = 0;
            // Default before any check so every early false return leaves all out values defined;
            // callers ignore them on failure.
            boardSide = BoardSide.TOP;

            // Get the rotation part of the occurrence transform.
            Matrix rotation = transform.RotationElement;

            // Convert the rotation of the matrix to the rotation in IDF.
            if (!Direction.DirZ.IsParallelTo(rotation.DirZ))
            {
                return false;
            }

            double angle = 0;
            // A flipped Z axis means the part is mounted on the bottom. The angle is then measured
            // from -X, so a part mirrored onto the bottom with no extra turn reads 0 degrees.
            if (Direction.DirZ.IsOppositeTo(rotation.DirZ))
            {
                boardSide = BoardSide.BOTTOM;

                if (!Vector.TryGetAngleClockwiseViewedInDir(-Direction.DirX, rotation.DirX, rotation.DirZ, out angle))
                {
                    return false;
                }
            }
            else
            {
                boardSide = BoardSide.TOP;

                if (!Vector.TryGetAngleClockwiseViewedInDir(Direction.DirX, rotation.DirX, rotation.DirZ, out angle))
                {
                    return false;
                }
            }

            rotationAngle = AngleHelper.ToDegrees(angle);

            // Convert the x and y placements
            locationX = transform.Translation.X * lengthFactor;
            locationY = transform.Translation.Y * lengthFactor;

            // Convert the z placement
            double z = transform.Translation.Z * lengthFactor;
            // Top-side offsets are measured from the board top plane, for example z 12 with the
            // plane at Z 10 and factor 1 gives offset 2. Bottom-side offsets keep the raw z.
            mountingOffset = boardSide == BoardSide.TOP ? z - boardTopPlane.Origin.Z * lengthFactor : z;

            return true;
        }

        /// <summary>
        /// Finds the best matched instance.
        /// </summary>
        /// <param name="components">The component collection.</param>
        /// <param name="scaleFactor">A scale factor.</param>
        /// <param name="boardTopPlane">A board top plane.</param>
        /// <param name="compInst">The component instance.</param>
        /// <param name="updatedCompInst">The updated component instance.</param>
        /// <returns>The component that has the best matched location.</returns>
        private static IComponent FindBestMatch(ICollection<IComponent> components, double scaleFactor, IPlane boardTopPlane, ComponentInstance compInst, out ComponentInstance updatedCompInst)
        {
            IComponent bestMatchedComponent = null;
            updatedCompInst = null;

            // The model works in the header's length units times Scale. Dividing by Scale converts
            // back, so with Scale 0.001 a model length of 0.0254 becomes 25.4.
            double lengthFactor = 1.0 / scaleFactor;
            // The tolerance is scaled into file units so it is compared with file coordinates, not
            // model lengths.
            double lengthAccuracy = lengthFactor * Accuracy.LengthAccuracy;
            double angleAccuracy = Accuracy.AngleAccuracy * (180.0 / Math.PI); // value of [ Accuracy.AngleAccuracy ] degree

            // Find the matched occurrence based on position, layer and rotation.
            double minimumDistance = double.MaxValue;

            Point3D idfCompPos = new Point3D(compInst.XYLoc[0], compInst.XYLoc[1], 0);

            foreach (IComponent comp in components)
            {
                if (!ConvertTransform(comp.Transform, boardTopPlane, lengthFactor, out double locationX, out double locationY, out double mountingOffset, out BoardSide boardSide, out double rotationAngle))
                {
                    continue;
                }

                Point3D transformPos = new Point3D(locationX, locationY, 0);

                double distance = Point3D.GetDistanceOfTwoPoints(transformPos, idfCompPos);

                // Only a strictly closer candidate replaces the current best. On a tie, the
                // earlier component in the collection is kept.
                if (minimumDistance > distance)
                {
                    minimumDistance = distance;

                    double offsetDiff = Math.Abs(compInst.Offset - mountingOffset);

                    double rotationDiff = Math.Abs(compInst.Rotation - rotationAngle);

                    // Exact matching works with edge cases with unchanged attributes
                    if (distance < lengthAccuracy && compInst.BoardSide == boardSide && offsetDiff < lengthAccuracy && rotationDiff < angleAccuracy)
                    {
                        updatedCompInst = compInst;
                        return comp;
                    }

                    bestMatchedComponent = comp;

                    // Footprint and Layer are carried over from the original entry because only
                    // placement values are recomputed from the model.
                    if (compInst is ElectricalPartInstance)
                    {
                        updatedCompInst = new ElectricalPartInstance();

                        ElectricalPartInstance existing = compInst as ElectricalPartInstance;
                        ElectricalPartInstance compInstCopy = updatedCompInst as ElectricalPartInstance;

                        compInstCopy.Footprint = existing.Footprint;
                        compInstCopy.Layer = existing.Layer;
                    }
                    else if (compInst is MechanicalPartInstance)
                    {
                        updatedCompInst = new MechanicalPartInstance();

                        MechanicalPartInstance existing = compInst as MechanicalPartInstance;
                        MechanicalPartInstance compInstCopy = updatedCompInst as MechanicalPartInstance;

                        compInstCopy.Footprint = existing.Footprint;
                    }
                    else
                    {
                        updatedCompInst = new ComponentInstance();
                    }

                    // EntityId and Status are kept so the rewritten entry keeps its identity in
                    // the file.
                    updatedCompInst.EntityId = compInst.EntityId;
                    updatedCompInst.PartName = compInst.PartName;
                    updatedCompInst.PartNumber = compInst.PartNumber;
                    updatedCompInst.RefDes = compInst.RefDes;
                    updatedCompInst.XYLoc = new double[2];
                    updatedCompInst.XYLoc[0] = locationX;
                    updatedCompInst.XYLoc[1] = locationY;
                    updatedCompInst.Offset = mountingOffset;
                    updatedCompInst.Rotation = rotationAngle;
                    updatedCompInst.BoardSide = boardSide;
                    updatedCompInst.Status = compInst.Status;
                }
            }

            return bestMatchedComponent;
        }

        /// <summary>
        /// This gets called after Apply() finishes, and while it is still in a batch of operations that can be undone.
        /// For instance, you might add Design objects in Apply(), and then in Complete(), you might hook up custom attributes to that design data.
        /// If you add your own objects in Complete(), they will be considered part of the same command and undone with it.
        /// This will not get called if you are in DesignScript, but if you are in sequential mode, Apply() is guaranteed to succeed before Complete() gets called
        /// </summary>
        public void Complete()
        {
        }

        /// <summary>
        /// This gets called after the undo/redo record is finally closed (either the command object will be destroyed, or something was executed after the
        /// command and it can't do a compound undo record with this command).
        /// For instance, you might need to destroy objects that were created in a GraphicsWindow from the command.
        /// This will be called at the same time, whether you are in DesignScript or in sequential mode
        /// </summary>
        /// <param name="succeeded">Whether the command succeeded</param>
        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Gets the signature.
        /// </summary>
        /// <value>The signature.</value>
        public string Signature
        {
            get
            {
                string fileName = this.FilePath.Quote();

                return Journal.JournalHelper.BuildOptionsString(fileName);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this command is journaled before being executed.
        /// </summary>
        /// <value>
        /// true if this instance is journaled before executed; otherwise, false.
        /// </value>
        public bool IsJournaledBeforeExecuted
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [ICustomInterruptibleCommand.CanInterrupt].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [ICustomInterruptibleCommand.CanInterrupt]; otherwise, <c>false</c>.
        /// </value>
        bool ICustomInterruptibleCommand.CanInterrupt
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Used while journaling to set the command argument; returns true if the correct argument type was found and set.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <param name="nomFace">Whether the single selection is a face.</param>
        /// <param name="version">Whether the import data exist or not.</param>
        /// <returns>true or false</returns>
        public static bool TryGetArgument(ICollection<IEvaluation> selection, out INominalFace nomFace, out double version)
        {
            if (selection.Count != 1)
            {
                return TryGetHelper.Failed(out nomFace, out version);
            }

            nomFace = selection.First() as INominalFace;
            if (nomFace == null)
            {
                return TryGetHelper.Failed(out nomFace, out version);
            }

            INominalFace master = Occurrence.GetMaster(nomFace);
            if (master.Parent.Type == DesignBodyType.OpenForm)
            {
                return TryGetHelper.Failed(out nomFace, out version);
            }

            if (master.GetGeometry<IPlane>() == null)
            {
                return TryGetHelper.Failed(out nomFace, out version);
            }

            // Only a planar face with exactly one outer loop is accepted as a board face.
            if (LoopHelper.WalkOuterLoops(master.ModelerFace.Loops).ToList<ILoop>().Count != 1)
            {
                return TryGetHelper.Failed(out nomFace, out version);
            }

            if (!IsBoardFace(nomFace))
            {
                return TryGetHelper.Failed(out nomFace, out version);
            }

            IDocument partDoc = nomFace.GetParent<IPart>().Context.Document;

            if (partDoc.ImportData.IsEmpty)
            {
                return TryGetHelper.Failed(out nomFace, out version);
            }

            // Gets which version of IDF file to export to
            return TryGetIdfFileVersion(partDoc.ImportData.Path, out version);
        }

        /// <summary>
        /// Try to get an idf file name to update from part that the given nominal face has.
        /// </summary>
        /// <param name="part">An IPart.</param>
        /// <param name="idfFileName">An idf file name to update.</param>
        /// <returns>True if the idf file name succeeds; otherwise returns false.</returns>
        public bool TryGetImportFileName(IPart part, out string idfFileName)
        {
            idfFileName = string.Empty;

            ImportData importData = part.Context.Document.ImportData;

            if (importData.IsEmpty)
            {
                return false;
            }

            idfFileName = importData.Path;

            if (!IsIdfBoardFile(idfFileName))
            {
                return false;
            }

            if (!File.Exists(importData.Path))
            {
                return false;
            }

            // A source file changed on disk since import counts as unavailable, because placements
            // would no longer match the model.
            if (importData.Timestamp != ImportData.GetTimestamp(idfFileName))
            {
                return false;
            }

            return true;
        }

        public static bool IsIdfBoardFile(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            string extension = Path.GetExtension(path);
            if (string.IsNullOrEmpty(extension))
            {
                return false;
            }

            if (extension.Equals(".idb", StringComparison.OrdinalIgnoreCase)
                || extension.Equals(".idf", StringComparison.OrdinalIgnoreCase)
                || extension.Equals(".emn", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the IDF file version that the IDF file is export to.
        /// </summary>
        /// <param name="path">An exported IDF file path.</param>
        /// <param name="version">An IDF file version.</param>
        /// <returns>True if the IDF file version succeeds; otherwise returns false.</returns>
        public static bool TryGetIdfFileVersion(string path, out double version)
        {
            if (string.IsNullOrEmpty(path))
            {
                return TryGetHelper.Failed(out version);
            }

            string extension = Path.GetExtension(path);
            if (string.IsNullOrEmpty(extension))
            {
                return TryGetHelper.Failed(out version);
            }

            // v3.0 IDF board files .idb and .emn
            if (extension.Equals(".idb", StringComparison.OrdinalIgnoreCase)
                || extension.Equals(".emn", StringComparison.OrdinalIgnoreCase))
            {
                version = 3.0;
                return true;
            }

            // v4.0 IDF file .idf
            else if (extension.Equals(".idf", StringComparison.OrdinalIgnoreCase))
            {
                version = 4.0;
                return true;
            }

            return TryGetHelper.Failed(out version);
        }

        /// <summary>
        /// Determines whether the INominalFace is an IDF board face or not based on its import data.
        /// </summary>
        /// <param name="nomFace">An INominalFace that is a top or bottom board face.</param>
        /// <returns>True if the given face comes from an IDF board file import; otherwise returns false.</returns>
        public static bool IsBoardFace(INominalFace nomFace)
        {
            if (nomFace == null || nomFace.IsDeleted)
            {
                return false;
            }

            IDocument partDoc = nomFace.GetParent<IPart>().Context.Document;

            if (partDoc.ImportData.IsEmpty)
            {
                return false;
            }

            return IsIdfBoardFile(partDoc.ImportData.Path);
        }

        /// <summary>
        /// Gets the idf root part.
        /// </summary>
        /// <param name="idfFace">The idf face.</param>
        /// <returns>IdfRootPart.</returns>
        private IPart GetIdfRootPart(INominalFace idfFace)
        {
            if (idfFace == null || idfFace.IsDeleted)
            {
                return null;
            }

            IPart parentPart = idfFace.GetParent<IPart>();
            if (parentPart == null)
            {
                return null;
            }

            IDocument partDoc = parentPart.Context.Document;
            if (partDoc.ImportData.IsEmpty)
            {
                return null;
            }

            IList<IInstance> pathToRoot = Occurrence.GetPathToRoot(idfFace);
            // A face with no occurrence path lies in the root part itself, so that part is matched
            // against the imported component name.
            if (pathToRoot.Count == 0)
            {
                // The IDF board face has no occurrence path,
                // therefore we need to check this root part with document name
                IPart rootPart = Occurrence.GetMaster(parentPart);

                if (CaptionHelper.GetName(rootPart, true) == partDoc.ImportData.ComponentName)
                {
                    return rootPart;
                }
            }
            else
            {
                foreach (IInstance instance in pathToRoot)
                {
                    IComponent comp = Occurrence.GetMaster(instance) as IComponent;
                    if (comp != null)
                    {
                        IPart rootIdfPart = Occurrence.GetMaster(comp.Source);
                        if (CaptionHelper.GetName(rootIdfPart, true) == partDoc.ImportData.ComponentName)
                        {
                            return rootIdfPart;
                        }
                    }
                }

                // As a last resort, the part owning the outermost component is tried.
                if (pathToRoot.Count > 0)
                {
                    IComponent comp = Occurrence.GetMaster(pathToRoot.GetLastMember()) as IComponent;
                    if (comp == null)
                    {
                        return null;
                    }

                    IPart sourcePart = comp.Parent as IPart;
                    if (sourcePart == null)
                    {
                        return null;
                    }

                    IPart rootSourcePart = Occurrence.GetMaster(sourcePart);
                    if (CaptionHelper.GetName(rootSourcePart, true) == partDoc.ImportData.ComponentName)
                    {
                        return rootSourcePart;
                    }
                }
            }

            return null;
        }
    }
}
