/*
 * Adapts the ApolloSolutionDefinitionManaged material repository to IApolloMaterialRepository.
 * Reads wrap each stored material in an ApolloMaterial. Add, Update and Remove unwrap the given
 * ApolloMaterial and hand its Material on, and Commit passes straight through. Equality follows
 * the wrapped repository.
 */
using System.Collections.Generic;
using System.Linq;
using ApolloAdapter;


namespace OblaLio.SpecialResultsFoundation.Materials
{
    public class ApolloMaterialRepository : IApolloMaterialRepository
    {
        ApolloSolutionDefinitionManaged.MaterialRepository materialRepo;

        /// <summary>
        /// Builds a new wrapper around the input manager's material library on each read; Equals
        /// makes those wrappers compare equal when the libraries do.
        /// </summary>
        public static IApolloMaterialRepository MaterialLibrary
        {
            get {
                return new ApolloMaterialRepository(ApolloInputManager.Instance.MaterialLibrary);
            }
        }

        internal ApolloMaterialRepository(ApolloSolutionDefinitionManaged.MaterialRepository materialRepo)
        {
            this.materialRepo = materialRepo;
        }
        public IEnumerable<IApolloMaterial> GetAllMaterials()
        {
            // Select runs lazily, so wrappers are made as the result is enumerated and new ones
            // each time it is enumerated again.
            return materialRepo.GetAllMaterials().Select(m => new ApolloMaterial(m));
        }

        public void Add(IApolloMaterial material)
        {
            // The material must be an ApolloMaterial, or the cast throws InvalidCastException; the
            // same holds for Update and Remove.
            materialRepo.Add(((ApolloMaterial)material).Material);
        }

        public void Update(IApolloMaterial material)
        {
            materialRepo.Update(((ApolloMaterial)material).Material);
        }

        public void Remove(IApolloMaterial material)
        {
            materialRepo.Remove(((ApolloMaterial)material).Material);
        }

        public void Commit()
        {
            materialRepo.Commit();
        }

        public override bool Equals(object obj)
        {
            ApolloMaterialRepository repo = obj as ApolloMaterialRepository;
            if (repo == null)
                return false;

            if (!this.materialRepo.Equals(repo.materialRepo))
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return this.materialRepo.GetHashCode();
        }
    }
}
