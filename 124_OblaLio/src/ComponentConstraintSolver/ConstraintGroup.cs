/*
 * Holds an array of constraints and a set of components together in readonly fields, exposing the
 * array through an IList<Constraint> view and returning the set as stored.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.ConstraintSolver;

namespace OblaLio.ComponentConstraintSolver
{
    public struct ConstraintGroup
    {
        private readonly Constraint[] constraints;
        private readonly Set<Component> components;

        public ConstraintGroup(Constraint[] constraints, Set<Component> components)
        {
            this.constraints = constraints;
            this.components = components;
        }

        public IList<Constraint> Constraints => constraints;

        public Set<Component> Components => components;
    }
}
