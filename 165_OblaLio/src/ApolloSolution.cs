/*
 * Wraps one Apollo solution object so callers can read and set its name, type and time-integration
 * behavior, check whether it is the current document's active solution, delete it, and get its
 * identifier. Every member works through the single wrapper given at construction, and equality
 * and hashing also delegate to it, so two instances over the same wrapper compare equal. The
 * identifier and the active check are looked up through the current document held by
 * ApolloInputManager.
 */
using System;
using ApolloAdapter;
using ApolloSolutionDefinitionManaged;

namespace OblaLio
{
    public class ApolloSolution : IApolloSolution, IEquatable<ApolloSolution>
    {
        private SolutionWrapper solutionWrapper;

        internal ApolloSolution(SolutionWrapper solutionWrapper)
        {
            this.solutionWrapper = solutionWrapper;
        }

        public string Name
        {
            get
            {
                return solutionWrapper.Name;
            }
            set
            {
                solutionWrapper.Name =value;
            }
        }


        public SrSolutionType SolutionType
        {
            get
            {
                return (SrSolutionType)solutionWrapper.SolutionType;
            }
            set
            {
                solutionWrapper.SolutionType =(SolutionType)value;
            }
        }


        public SrTimeIntegrationType SolutionBehavior
        {
            get
            {
                return (SrTimeIntegrationType)solutionWrapper.SolutionBehavior;
            }
            set
            {
                solutionWrapper.SolutionBehavior =(SolutionBehavior)value;
            }
        }


        public bool IsActive
        {
            get
            {
                // A deleted instance reports inactive without consulting the document, even if the
                // document still names its wrapper as the active solution.
                if (this.solutionWrapper == null || IsDeleted)
                {
                    return false;
                }
                var doc = ApolloInputManager.Instance.CurrentDocument;
                if(doc == null)
                {
                    return false;
                }
                if(doc.ActiveSolution == null)
                {
                    return false;
                }
                // The comparison uses the wrapper's Equals, so another ApolloSolution over the
                // same wrapper also reports active.
                return this.solutionWrapper.Equals(doc.ActiveSolution);
            }
        }

        /// <summary>
        /// Set only by Delete on this instance; other ApolloSolution objects wrapping the same
        /// solution keep reporting false.
        /// </summary>
        public bool IsDeleted
        {
            get;
            private set;
        }

        
        public void Delete()
        {
            // The document removal runs before the flag is set, so if it throws, IsDeleted stays
            // false.
            ApolloAdapter.ApolloInputManager.Instance.CurrentDocument.DeleteSolution(this.solutionWrapper);
            IsDeleted = true;
        }
        
        /// <summary>
        /// Gives access to the underlying Apollo solution object for callers that
        /// reference the assembly defining it; null when it is not of type T.
        /// </summary>
        public T GetInternalType<T>() where T : class
        {
            return this.solutionWrapper as T;
        }


        
        /// <summary>
        /// Returns the identifier of this solution; when serializing, its one-based
        /// position among all solutions.
        /// </summary>
        public uint GetSolutionId(bool isSerializing=false)
        {
            return GetSolutionId(this.solutionWrapper, isSerializing);
        }

        private static uint GetSolutionId(SolutionWrapper rhSolutionWrapper, bool isSerializing=false)
        {
            // When serializing, the id is the one-based position in the repository's listing; with
            // solutions A, B, C the id of B is 2. If the wrapper is not found in the listing, the
            // repository id is returned instead.
            if (isSerializing)
            {
                uint id = 0;
                foreach (var solWrap in ApolloInputManager.Instance.CurrentDocument.SolutionDefinitionContext.SolutionRepo.GetAllSolutions() )
                {
                    id++;
                    // The match here uses ==, not the Equals comparison used elsewhere in the
                    // class.
                    if (solWrap == rhSolutionWrapper)
                    {
                        return id;
                    }
                }
            }
            return ApolloInputManager.Instance.CurrentDocument.SolutionDefinitionContext.SolutionRepo.GetId(rhSolutionWrapper);
        }

        public bool Equals(ApolloSolution other)
        {
            return this.solutionWrapper.Equals(other.solutionWrapper);
        }

        public override bool Equals(object obj)
        {
            var otherSls = obj as ApolloSolution;
            if(otherSls == null)
            {
                return false;
            }
            return Equals(otherSls);
        }

        public override int GetHashCode()
        {
            // The hash follows the wrapper so it agrees with Equals above.
            return this.solutionWrapper.GetHashCode();
        }
    }
}
