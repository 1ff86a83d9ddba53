using System;
using System.Collections.Generic;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.Utilities;
using Melmedex.Common.Interop.DSPartMgrTypes;
using OblaLio.CyroTra.ComponentReferences;
using OblaLio.UserInterface;
using OblaLio.CyroTra.SupplementalDataProcessing.ExtensionData;
using OblaLio.Geometry;

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    /// <summary>
    /// Keeps named, unsuppressed coordinate systems of the document as "CoordinateSystem:"
    /// attributes on the root assembly. Each attribute is found again by the coordinate system's
    /// moniker, not by its name, so renames keep the link.
    /// </summary>
    public class MelmedexCoordinateSystemData
    {
        private CyroTra _modelManager;

        public MelmedexCoordinateSystemData(ICyroTra modelManager)
        {
            // The constructor takes the interface but keeps the concrete CyroTra. Any other
            // ICyroTra implementation leaves the field null, and every later member access on it
            // throws.
            _modelManager = modelManager as CyroTra;
        }

        /// <summary>
        /// Starts from the document's root part and walks the whole part tree, so one call imports
        /// every coordinate system reachable from the root.
        /// </summary>
        public void ImportCoordinateSystems(IMelmedexAssemblyReference rootAssemblyReference)
        {
            IPart rootPart = StaticUtilities.GetRootPartFromDocument(_modelManager.Document);
            ProcessPartCoordinateSystems(rootAssemblyReference, rootPart);
        }

        /// <summary>
        /// Recurses into sub-part occurrences but skips parts of type Melmedex. Coordinate systems
        /// below an Melmedex part are never imported through this path. All attributes are attached to
        /// the same root assembly reference, whatever depth the part sits at.
        /// </summary>
        public void ProcessPartCoordinateSystems(IMelmedexAssemblyReference rootAssemblyReference, IPart part)
        {
            foreach (ICoordinateSystem coordinateSysytem in part.GetChildren<ICoordinateSystem>())
            {
                CreateCoordinateSystem(rootAssemblyReference, coordinateSysytem);
            }

            foreach (IComponent occurrence in part.Components)
            {
                IPartOcc partOcc = occurrence.SourceOccurrence as IPartOcc;
                // A component whose source occurrence is not an IPartOcc is skipped silently.
                if (partOcc != null && partOcc.Type != PartType.Melmedex)
                {
                    ProcessPartCoordinateSystems(rootAssemblyReference, partOcc);
                }
            }
        }

        /// <summary>
        /// Adds one assembly attribute per call and does not check for an existing one. Calling it
        /// twice for the same coordinate system gives two attributes with the same moniker, and
        /// lookups return only the first.
        /// </summary>
        public void CreateCoordinateSystem(IMelmedexAssemblyReference rootAssemblyReference, ICoordinateSystem coordinateSystem)
        {
            // Do not create the coordinate systems for DefaultGlobalCS, DefaultRelativeCS and DefaultBodyCS.
            // All the other coordinate systems will have a name associated with it. DefaultGlobalCS, DefaultRelativeCS and
            // DefaultBodyCS does not have a name associated with it.
            if (coordinateSystem.IsDefault)
            {
                // Default coordinate systems have no name, so no attribute is ever made for them.
                return;
            }

            // Prepend the prefix 
            string coordinateSystemName = "CoordinateSystem:" + StaticUtilities.GetEvaluationName(coordinateSystem);

            // Coordinate systems within an assembly may be suppressed. Do not create them.
            if (coordinateSystem.IsSuppressed())
            {
                return;
            }
            // Check for unique names so that coordinate systems with conflicting names are named uniquely.
            coordinateSystemName = _modelManager.UniqueNameGenerator.GetUniqueName(coordinateSystemName);

            // Create a new supplemental data type attribute and associate it to the assembly with the unique name given.
            // the Value of this coordinate system will be its vector representation. (Origin, XDir and ZDir)
            IMelmedexAttributeReference attributeReference = _modelManager.ModelManagerEngine.CreateAssemblyAttribute(
                                                                          rootAssemblyReference,
                                                                          ePMAttributeType.kpmAttriType_COORD_SYS,
                                                                          coordinateSystemName,
                                                                          GetCoordinateSystemVectorRepresentation(coordinateSystem));

            // Connect the moniker of the coordinate system to this attribute.
            attributeReference.Moniker = coordinateSystem.Moniker;

            // Add it the to assemblyAttributes dictionary.
            _modelManager.ConnectivityManager.AssemblyAttributeReferencesDictionary.Add(rootAssemblyReference, attributeReference);
        }

        /// <summary>
        /// Does nothing if no attribute carries this coordinate system's moniker.
        /// </summary>
        public void DeleteCoordinateSystem(IMelmedexAssemblyReference rootAssemblyReference, ICoordinateSystem coordinateSystemToDelete)
        {
            IMelmedexAttributeReference existingAttributeReference = GetExistingAttributeByCoordinateSystem(coordinateSystemToDelete);

            // If this coordinateSystem previously existed, we remove it.
            if (existingAttributeReference != null)
            {
                // The attribute's own name is released, suffixed or not.
                _modelManager.UniqueNameGenerator.DeleteNameIfUnique(existingAttributeReference.Name);

                // Delete it from the model
                _modelManager.ModelManagerEngine.DeleteAttribute(rootAssemblyReference, existingAttributeReference);
                // Remove it from the dictionaries
                _modelManager.ConnectivityManager.AssemblyAttributeReferencesDictionary.Remove(rootAssemblyReference, existingAttributeReference);
            }
        }

        /// <summary>
        /// Renames only an attribute that already exists. A missing attribute is not created here.
        /// </summary>
        public void UpdateCoordinateSystemName(ICoordinateSystem coordinateSystem)
        {
            // Do not update the names of the coordinate systems for DefaultGlobalCS, DefaultRelativeCS and
            // DefaultBodyCS. All the other coordinate systems will have a name associated with it. 
            // DefaultGlobalCS, DefaultRelativeCS and DefaultBodyCS does not have a name associated with it.
            if (coordinateSystem.IsDefault)
            {
                // Default coordinate systems have no name, so there is no attribute name to update.
                return;
            }

            // Prepend the prefix 
            string coordinateSystemName = "CoordinateSystem:" + StaticUtilities.GetEvaluationName(coordinateSystem);

            // Coordinate systems within an assembly may be suppressed. Do not update them.
            if (coordinateSystem.IsSuppressed())
            {
                return;
            }

            // Set the name of the melmedex attribute.
            IMelmedexAttributeReference existingAttributeReference = GetExistingAttributeByCoordinateSystem(coordinateSystem);
            if (existingAttributeReference != null)
            {
                // The old name is released first, so an unchanged name is not given a suffix.
                _modelManager.UniqueNameGenerator.DeleteNameIfUnique(existingAttributeReference.Name);
                // Check for unique names so that coordinate systems with conflicting names are named uniquely.
                coordinateSystemName = _modelManager.UniqueNameGenerator.GetUniqueName(coordinateSystemName);
                // Both the model-side name and the cached reference name are set, so the
                // dictionary and the engine stay in agreement.
                _modelManager.ModelManagerEngine.SetAttributeName(existingAttributeReference, coordinateSystemName);
                existingAttributeReference.Name = coordinateSystemName;
            }
        }

        /// <summary>
        /// Pushes the current frame as nine values. It has no effect when no attribute exists yet.
        /// </summary>
        public void UpdateCoordinateSystemTransform(ICoordinateSystem coordinateSystem)
        {
            // DefaultGlobalCS, DefaultRelativeCS and DefaultBodyCS does not have a name associated with it.
            if (coordinateSystem.IsDefault)
            {
                return;
            }

            // Coordinate systems within an assembly may be suppressed. Do not update the transforms on them.
            if (coordinateSystem.IsSuppressed())
            {
                return;
            }

            // Set the new value of the melmedex attribute (Value of this coordinate system will be its vector representation. (Origin, XDir and ZDir)              
            IMelmedexAttributeReference attributeReference = GetExistingAttributeByCoordinateSystem(coordinateSystem);
            if (attributeReference != null)
            {
                IAnsDoubleColl attributeValue = GetCoordinateSystemVectorRepresentation(coordinateSystem);
                _modelManager.ModelManagerEngine.SetAttributeValue(attributeReference, attributeValue);
            }
        }

        /// <summary>
        /// Reconciles the attribute with the suppression state. Suppressed with an attribute means
        /// delete, unsuppressed without one means create, and every other combination is left
        /// unchanged. Both branches act on the manager's root assembly, not on a passed-in
        /// reference.
        /// </summary>
        public void UpdateCoordinateSystemSuppressionState(ICoordinateSystem coordinateSystem)
        {
            // Find out if the coordinate system is suppressed.
            bool isCoordinateSystemSuppressed = coordinateSystem.IsSuppressed();

            // Check if this attribute reference already exists for the sce model
            IMelmedexAttributeReference existingAttributeReference = GetExistingAttributeByCoordinateSystem(coordinateSystem);

            // If this coordinateSystem is already a supplemental attribute,
            if (existingAttributeReference != null)
            {
                // Remove it from the model if the coord sys is suppressed
                if (isCoordinateSystemSuppressed)
                {
                    DeleteCoordinateSystem(_modelManager.RootAssembly, coordinateSystem);
                }
            }
            else
            {
                if (!isCoordinateSystemSuppressed)
                {
                    // Create a new supplemental data type attribute and associate it to the assembly with the unique name given.
                    CreateCoordinateSystem(_modelManager.RootAssembly, coordinateSystem);
                }
            }
        }

        /*****************Local Functions **************/
        // The attribute value this coordinate system is its corresponding vector representation.
        // The order of vector representation is Origin, XDir and ZDir.
        private IAnsDoubleColl GetCoordinateSystemVectorRepresentation(ICoordinateSystem coordinateSystem)
        {
            // Layout is fixed at nine doubles: origin X, Y, Z, then X direction X, Y, Z, then Z
            // direction X, Y, Z. For example, a frame at (1, 2, 3) with the standard axes gives 1,
            // 2, 3, 1, 0, 0, 0, 0, 1. Readers depend on this order. The Y direction is left out
            // and can be recovered as Z cross X.
            AnsDoubleColl coordinateSystemValue = new AnsDoubleColl();
            IFrame coordinateSystemFrame = coordinateSystem.Frame;

            // Get the Origin of the frame and add it to the collection.
            Point3D origin = coordinateSystemFrame.Origin;
            coordinateSystemValue.Add(origin.X);
            coordinateSystemValue.Add(origin.Y);
            coordinateSystemValue.Add(origin.Z);

            // Get the XDir of the frame and add it to the collection.
            Direction xDir = coordinateSystemFrame.DirX;
            coordinateSystemValue.Add(xDir.X);
            coordinateSystemValue.Add(xDir.Y);
            coordinateSystemValue.Add(xDir.Z);

            // Get the ZDir of the frame and add it to the collection.
            Direction zDir = coordinateSystemFrame.DirZ;
            coordinateSystemValue.Add(zDir.X);
            coordinateSystemValue.Add(zDir.Y);
            coordinateSystemValue.Add(zDir.Z);

            // Return the vector representation
            return coordinateSystemValue;
        }

        // Get the first of the supplemental data attributes which has the same moniker as the coordinate system
        private IMelmedexAttributeReference GetExistingAttributeByCoordinateSystem(ICoordinateSystem coordinateSystem)
        {
            // Get all the attributes of type CoordinateSystem
            ICollection<IMelmedexAttributeReference> existingAttributeReferences = _modelManager.ConnectivityManager.AssemblyAttributeReferencesDictionary.GetAllAttributeReferencesByType("CoordinateSystem:");

            // Get the moniker of the coordinate system
            IMoniker coordinateSystemMoniker = coordinateSystem.Moniker;

            // Iterate through all the attributes to find an attribute which has the monokier same as that of the coordinate system.
            foreach (IMelmedexAttributeReference attributeReference in existingAttributeReferences)
            {
                // Returns the first match only. If duplicates exist, later ones are never found by
                // update or delete.
                if (attributeReference.Moniker.Equals(coordinateSystemMoniker))
                {
                    return attributeReference;
                }

            }

            // If we could not find an attribute, return a null.
            return null;
        }
    }
}
