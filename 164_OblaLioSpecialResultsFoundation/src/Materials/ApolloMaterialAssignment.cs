/*
 * Wraps ApolloSolutionDefinitionManaged solution items for the materials code. ApolloSolutionItem
 * passes the wrapper to the program's base solution item and exposes it through a protected field
 * that subclasses fill. ApolloMaterialAssignment stores its MaterialAssignmentWrapper in that
 * field and reads the creator, name and material identifier from it. The material name is held in
 * an XmlMaterialLibraryIdentifier on the assignment.
 */
using System;
using System.Diagnostics;


namespace OblaLio.SpecialResultsFoundation.Materials
{
    /// <summary>
    /// Equality and hashing go through the wrapped solution item, so two wrapper instances over the
    /// same item compare equal and land in the same hash bucket. A null wrapped item throws. The item is a solution
    /// item of the program's (OblaLio.ApolloSolutionItem) over the same wrapper.
    /// </summary>
    public class ApolloSolutionItem : global::OblaLio.ApolloSolutionItem
    {
        /// <summary>
        /// Filled by subclasses; ApolloMaterialAssignment assigns it in its constructor, and
        /// SolutionItemWrapper, Equals and GetHashCode read it.
        /// </summary>
        protected ApolloSolutionDefinitionManaged.SolutionItemWrapper solutionItem;

        protected ApolloSolutionItem(ApolloSolutionDefinitionManaged.SolutionItemWrapper solutionItem)
            : base(solutionItem)
        {
        }

        internal ApolloSolutionDefinitionManaged.SolutionItemWrapper SolutionItemWrapper
        {
            get { return solutionItem; }
        }

        public override bool Equals(object obj)
        {
            ApolloSolutionItem item = obj as ApolloSolutionItem;
            if (item == null)
                return false;

            return this.SolutionItemWrapper.Equals(item.SolutionItemWrapper);
        }

        public override int GetHashCode()
        {
            return this.SolutionItemWrapper.GetHashCode();
        }
    }

    public class ApolloMaterialAssignment : ApolloSolutionItem, IApolloMaterialAssignment
    {

        internal ApolloMaterialAssignment(ApolloSolutionDefinitionManaged.MaterialAssignmentWrapper materialAssignmentWrapper)
            : base(materialAssignmentWrapper)
        {
            solutionItem = materialAssignmentWrapper;
        }

        internal ApolloSolutionDefinitionManaged.MaterialAssignmentWrapper MaterialAssignmentWrapper
        {
            get
            {
                return solutionItem as ApolloSolutionDefinitionManaged.MaterialAssignmentWrapper;
            }
        }

        public bool IsSystemCreated
        {
            get {
                // True only when the assignment's creator is SYSTEM; every other creator value
                // gives false.
                return MaterialAssignmentWrapper.Creator == ApolloSolutionDefinitionManaged.SolutionItemCreator.SYSTEM;
            }
        }

        public string Name
        {
            get
            {
                return MaterialAssignmentWrapper.Name;
            }

            set
            {
                MaterialAssignmentWrapper.Name = value;
            }
        }

        public string MaterialName
        {
            get
            {
                // Any identifier that is not an XmlMaterialLibraryIdentifier, null included, gives
                // an empty string and a trace line instead of a name.
                if ((MaterialAssignmentWrapper.MaterialIdentifier as ApolloSolutionDefinitionManaged.XmlMaterialLibraryIdentifier) == null)
                {
                    Trace.WriteLine("Apollo Material Assignment: ***Error occurred while getting Material Identifier.");
                    return string.Empty;
                }

                var materialIdentifier = (ApolloSolutionDefinitionManaged.XmlMaterialLibraryIdentifier)MaterialAssignmentWrapper.MaterialIdentifier;
                return materialIdentifier.MaterialName;
            }
            set
            {
                var materialName = value;
                // A null or empty name is ignored and keeps the current identifier; any other name
                // replaces it with a new XmlMaterialLibraryIdentifier.
                if (String.IsNullOrEmpty(materialName))
                    return;

                MaterialAssignmentWrapper.MaterialIdentifier = new ApolloSolutionDefinitionManaged.XmlMaterialLibraryIdentifier(materialName);
            }
        }

        /// <summary>
        /// Only another ApolloMaterialAssignment can be equal, judged by the two
        /// MaterialAssignmentWrapper objects; GetHashCode uses the same object, so equal
        /// assignments share a hash.
        /// </summary>
        public override bool Equals(object obj)
        {
            ApolloMaterialAssignment item = obj as ApolloMaterialAssignment;
            if (item == null)
                return false;

            return this.MaterialAssignmentWrapper.Equals(item.MaterialAssignmentWrapper);
        }

        public override int GetHashCode()
        {
            return this.MaterialAssignmentWrapper.GetHashCode();
        }
    }
}
