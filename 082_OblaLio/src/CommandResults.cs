using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Stores the results of a command that can be passed back to the command calling it.
    /// </summary>
    public class CommandResults : ModificationResult
    {
        /// <summary>
        /// Sets keep the entries unique; the getters that clean them up also replace the set
        /// instances.
        /// </summary>
        protected OblaLio.Collections.Set<INominalBody> nomBodies;
        protected OblaLio.Collections.Set<INominalBody> tempBodies;
        protected OblaLio.Collections.Set<INominalFace> nomFaces;
        protected OblaLio.Collections.Set<IDatum> datums;
        protected OblaLio.Collections.Set<OblaLio.Sketch.ISketchCurve> sketchCurves;
        protected OblaLio.Collections.Set<IMesh> meshes;

        /// <summary>
        /// Constructor
        /// </summary>
        public CommandResults()
            : base(true)
        {
            // Every collection is created here, so none of them is ever null.
            nomBodies = new OblaLio.Collections.Set<INominalBody>();
            tempBodies = new OblaLio.Collections.Set<INominalBody>();
            nomFaces = new OblaLio.Collections.Set<INominalFace>();
            datums = new OblaLio.Collections.Set<IDatum>();
            sketchCurves = new OblaLio.Collections.Set<OblaLio.Sketch.ISketchCurve>();
            meshes = new OblaLio.Collections.Set<IMesh>();
        }
        /// <summary>
        /// Gets the first nominal body in nomBodies that has not been deleted.
        /// </summary>
        public INominalBody FirstNominalBody
        {
            get
            {
                foreach (INominalBody nomBody in nomBodies)
                {
                    if (!nomBody.IsDeleted)
                        return nomBody;
                }
                return null;
            }
        }
        /// <summary>
        /// Gets the final nominal body in nomBodies that has not been deleted.
        /// </summary>
        public INominalBody LastNominalBody
        {
            get
            {
                INominalBody lastBody = null;
                foreach (INominalBody nomBody in nomBodies)
                {
                    if (!nomBody.IsDeleted)
                        lastBody = nomBody;
                }
                return lastBody;
            }
        }
        /// <summary>
        /// Gets a collection of nomBodies excluding those that have been deleted.
        /// </summary>
        public ICollection<INominalBody> NominalBodies
        {
            get
            {
                // Replaces the set with a new one, so a collection returned earlier does not
                // reflect later additions.
                CleanUpBodies();
                return nomBodies;
            }
        }
        /// <summary>
        /// Gets a collection of nomBodies which while passing through a Temporary Design on the way have been deleted.
        /// No cleaning occurs, so these items are kept.
        /// </summary>
        public ICollection<INominalBody> TemporaryBodies
        {
            get
            {
                return tempBodies;
            }
        }
        /// <summary>
        /// Gets the first nominal face in nomFaces that has not been deleted.
        /// </summary>
        public INominalFace FirstNominalFace
        {
            get
            {
                foreach (INominalFace nomFace in nomFaces)
                {
                    if (!nomFace.IsDeleted)
                        return nomFace;
                }
                return null;
            }
        }
        /// <summary>
        /// Gets the final nominal face in nomFaces that has not been deleted.
        /// </summary>
        public INominalFace LastNominalFace
        {
            get
            {
                INominalFace lastFace = null;
                foreach (INominalFace nomFace in nomFaces)
                {
                    if (!nomFace.IsDeleted)
                        lastFace = nomFace;
                }
                return lastFace;
            }
        }

        public ICollection<INominalFace> NominalFaces
        {
            get
            {
                // Deleted faces are swapped for any surviving faces that are still alive, so the
                // set can hold more faces than were added.
                CleanUpFaces();
                return nomFaces;
            }
        }

        public ICollection<IDatum> Datums
        {
            get
            {
                CleanUpDatums();
                return datums;
            }
        }

        public ICollection<OblaLio.Sketch.ISketchCurve> SketchCurves
        {
            get
            {
                CleanUpSketchCurves();
                return sketchCurves;
            }
        }
        public ICollection<IMesh> Meshes
        {
            get {
                CleanUpMeshes();
                return meshes;
            }
        }

        /// <summary>
        /// Adds the pair of collections of nominal bodies and nominal faces passed to the method to the corresponding instance collections in this ModificationResult.
        /// </summary>
        /// <param name="nomBodies">Nominal Bodies</param>
        /// <param name="nomFaces">Nominal Faces</param>
        public void AddBodiesAndFaces(ICollection<INominalBody> nomBodies, ICollection<INominalFace> nomFaces)
        {
            // Both collections are checked before either is added, so a null argument leaves both
            // sets as they were.
            Argument.IsNotNull("nomBodies", nomBodies);
            Argument.IsNotNull("nomFaces", nomFaces);
            this.nomBodies.AddRange(nomBodies);
            this.nomFaces.AddRange(nomFaces);
        }

        /// <summary>
        /// Adds the collection of nominal bodies passed to the method to the nomBodies collection in this ModificationResult.
        /// </summary>
        /// <param name="nomBodies">Nominal Bodies</param>
        public void AddBodies(ICollection<INominalBody> nomBodies)
        {
            Argument.IsNotNull("nomBodies", nomBodies);
            this.nomBodies.AddRange(nomBodies);
        }

        /// <summary>
        /// Adds the nominal body passed to the method to the nomBodies collection in this ModificationResult.
        /// If null is passed in as the nomBody then no body will be added.
        /// </summary>
        public void AddBody(INominalBody nomBody)
        {
            // The null check after Argument.IsNotNull only matters if that call does not throw.
            Argument.IsNotNull("nomBody", nomBody);

            if (nomBody != null)
                nomBodies.Add(nomBody);
        }

        /// <summary>
        /// Adds the temporary nominal body passed to the method to the <i>tempBodies</i> collection in this ModificationResult.
        /// If null is passed in as the nomBody then no body will be added.
        /// </summary>
        public void AddTempBody(INominalBody nomBody)
        {
            Argument.IsNotNull("nomBody", nomBody);

            if (nomBody != null)
                tempBodies.Add(nomBody);
        }

        /// <summary>
        /// Adds the collection of nominal faces passed to the method to the nomFaces collection in this ModificationResult.
        /// </summary>
        /// <param name="nomFaces">Nominal Faces</param>
        public void AddFaces(ICollection<INominalFace> nomFaces)
        {
            Argument.IsNotNull("nomFaces", nomFaces);
            this.nomFaces.AddRange(nomFaces);
        }

        /// <summary>
        /// Adds the nominal face passed to the method to the nomFaces collection in this ModificationResult.
        /// </summary>
        /// <param name="nomFace">Nominal Face</param>
        public void AddFace(INominalFace nomFace)
        {
            Argument.IsNotNull("nomFace", nomFace);

            if (nomFace != null)
                nomFaces.Add(nomFace);
        }

        /// <summary>
        /// Adds the collection of datums passed to the method to the datums collection in this ModificationResult.
        /// </summary>
        /// <param name="datums">datums</param>
        public void AddDatums(ICollection<IDatum> datums)
        {
            Argument.IsNotNull("datums", datums);
            this.datums.AddRange(datums);
        }

        /// <summary>
        /// Adds the datum passed to the method to the datums collection in this ModificationResult.
        /// </summary>
        /// <param name="datum">datum</param>
        public void AddDatum(IDatum datum)
        {
            // This checks the datums field, which is never null, not the datum argument; a null
            // datum is skipped by the test below.
            Argument.IsNotNull("datums", datums);

            if (datum != null)
                datums.Add(datum);
        }

        /// <summary>
        /// Adds the sketch curve passed to the method to the sketchCurves collection in this ModificationResult.
        /// </summary>
        /// <param name="sketchCurve">sketchCurve</param>
        public void AddSketchCurve(OblaLio.Sketch.ISketchCurve sketchCurve)
        {
            Argument.IsNotNull("sketchCurve", sketchCurve);
            if (sketchCurves != null)
                sketchCurves.Add(sketchCurve);
        }
        /// <summary>
        /// Adds a mesh instance to the Modification results.
        /// </summary>
        /// <param name="mesh">mesh</param>
        public void AddMesh(IMesh mesh)
        {
            Argument.IsNotNull("mesh", mesh);
            if(mesh != null)
                meshes.Add(mesh);
        }
        /// <summary>
        /// Cleans up the nominal body collection to remove any bodies that have been deleted.
        /// </summary>
        private void CleanUpBodies()
        {
            // Builds a new set rather than removing items while the existing set is being
            // enumerated.
            OblaLio.Collections.Set<INominalBody> newBodies = new OblaLio.Collections.Set<INominalBody>();
            foreach (INominalBody nomBody in nomBodies)
            {
                if (!nomBody.IsDeleted)
                    newBodies.Add(nomBody);
            }
            nomBodies = newBodies;
        }
        /// <summary>
        /// Cleans up the nominal face collection to remove any faces that have been deleted.
        /// </summary>
        private void CleanUpFaces()
        {
            OblaLio.Collections.Set<INominalFace> newFaces = new OblaLio.Collections.Set<INominalFace>();
            foreach (INominalFace nomFace in nomFaces)
            {
                if (!nomFace.IsDeleted)
                    newFaces.Add(nomFace);
                else
                {
                    // If face is deleted, see if there is a survivor face.
                    foreach (IEvaluation survivor in nomFace.Survivors)
                    {
                        INominalFace survivorFace = survivor as INominalFace;
                        if (NominalHelper.IsAlive(survivorFace))
                            newFaces.Add(survivorFace);
                    }
                }
            }
            nomFaces = newFaces;
        }

        private void CleanUpDatums()
        {
            OblaLio.Collections.Set<IDatum> newDatums = new OblaLio.Collections.Set<IDatum>();
            foreach (IDatum datum in datums)
            {
                if (!datum.IsDeleted)
                    newDatums.Add(datum);
            }
            datums = newDatums;
        }

        private void CleanUpSketchCurves()
        {
            OblaLio.Collections.Set<OblaLio.Sketch.ISketchCurve> newSketchCurves = new OblaLio.Collections.Set<OblaLio.Sketch.ISketchCurve> ();
            foreach (var obj in sketchCurves)
            {
                if (!obj.IsDeleted)
                    newSketchCurves.Add(obj);
            }
            sketchCurves = newSketchCurves;
        }

        private void CleanUpMeshes()
        {
            OblaLio.Collections.Set<IMesh> newMeshes = new OblaLio.Collections.Set<IMesh>();
            foreach (IMesh mesh in meshes)
            {
                if (!mesh.IsDeleted)
                    newMeshes.Add(mesh);
            }
            meshes = newMeshes;
        }
    }
}
