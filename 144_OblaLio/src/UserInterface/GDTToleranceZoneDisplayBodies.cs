/*
 * Holds up to four lists of display bodies grouped as red, yellow, modifier and bonus, plus a list
 * of point arrays for original body edges. Every list is supplied once through optional
 * constructor arguments, may be null, and is returned as the same list instance the constructor
 * received, so callers share and can change its contents.
 */
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class GDTToleranceZoneDisplayBodies
    {
        private readonly List<BodyDisplayTmp> redBodies;
        private readonly List<BodyDisplayTmp> yellowBodies;
        private readonly List<BodyDisplayTmp> modifierBodies;
        private readonly List<BodyDisplayTmp> bonusBodies;
        private readonly List<Point3D[]> originalBodyEdges;

        /// <summary>
        /// Parameter order differs from field order: the modifier list comes first, then red,
        /// yellow, bonus and edges.
        /// </summary>
        public GDTToleranceZoneDisplayBodies(List<BodyDisplayTmp> modiferBodiesList = null, List<BodyDisplayTmp> redBodiesList = null,
            List<BodyDisplayTmp> yellowBodiesList = null, List<BodyDisplayTmp> bonusBodiesList = null, List<Point3D[]> origBodiesList = null)
        {
            redBodies = redBodiesList;
            yellowBodies = yellowBodiesList;
            modifierBodies = modiferBodiesList;
            bonusBodies = bonusBodiesList;
            originalBodyEdges = origBodiesList;
        }

        public List<BodyDisplayTmp> GetRedBodies()
        {
            return this.redBodies;
        }

        public List<BodyDisplayTmp> GetYellowBodies()
        {
            return this.yellowBodies;
        }

        public List<BodyDisplayTmp> GetModifierBodies()
        {
            return this.modifierBodies;
        }

        public List<BodyDisplayTmp> GetBonusBodies()
        {
            return this.bonusBodies;
        }
        
        public List<Point3D[]> GetBodyEdges()
        {
            return this.originalBodyEdges;
        }


        /// <summary>
        /// Each Has check treats null and empty alike, so callers can use it before a Get call,
        /// whose result may be null.
        /// </summary>
        public bool HasRedBodies() { return this.redBodies != null && !redBodies.IsEmpty<BodyDisplayTmp>(); }
        public bool HasYellowBodies() { return this.yellowBodies != null && !this.yellowBodies.IsEmpty<BodyDisplayTmp>(); }
        public bool HasModifierBodies() { return this.modifierBodies != null && !this.modifierBodies.IsEmpty<BodyDisplayTmp>(); }
        public bool HasBonusBodies() { return this.bonusBodies != null && !this.bonusBodies.IsEmpty<BodyDisplayTmp>(); }

        public bool HasOriginalBodyEdges() { return this.originalBodyEdges != null && !this.originalBodyEdges.IsEmpty<Point3D[]>(); }

    }
}
