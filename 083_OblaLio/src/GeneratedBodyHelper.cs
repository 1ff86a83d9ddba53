/*
 * Static helpers that map nominal bodies to the generated bodies that generated parts derive from
 * them, and map generated objects back to their nominal sources. Each forward lookup goes through
 * the IGeneratedPart children of a nominal body's parent. Each reverse lookup reads NominalSource.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    public static class GeneratedBodyHelper
    {
        /// <summary>
        /// This is a lazy iterator, so the null check and all lookups run only when enumeration
        /// starts. It yields one generated body for each generated part under each body's parent. A
        /// parent with two generated parts gives two results per body, and a parent with none gives
        /// zero.
        /// </summary>
        public static IEnumerable<IGeneratedBody> WalkGeneratedBodies(IPart part)
        {
            Argument.IsNotNull(nameof(part), part);
            foreach (INominalBody nomBody in part.WalkAllBodies)
            {
                foreach (var genPart in nomBody.Parent.GetChildren<IGeneratedPart>())
                {
                    yield return genPart.GetGeneratedBody(nomBody);
                }
            }
        }

        /// <summary>
        /// Collects results through GetGeneratedBody, one entry for each body of each part, in part
        /// order.
        /// </summary>
        public static ICollection<IDesignBody> GetGeneratedBodies(IDesign design)
        {
            Argument.IsNotNull(nameof(design), design);
            List<IDesignBody> coll = new List<IDesignBody>();
            foreach (IPart p in design.Parts)
            {
                foreach (INominalBody body in p.Bodies)
                    coll.Add(GetGeneratedBody(body));
            }

            return coll;
        }

        public static ICollection<IDesignBody> GetGeneratedBodyOccs(IPart rootPart)
        {
            Argument.IsNotNull(nameof(rootPart), rootPart);

            List<IDesignBody> coll = new List<IDesignBody>();

            foreach (INominalBody body in rootPart.WalkAllBodies)
                coll.Add(GetGeneratedBody(body));

            return coll;
        }

        /// <summary>
        /// Relies on the nominal body's parent having the single IGeneratedPart child that
        /// GetSingleMember picks out.
        /// </summary>
        public static IGeneratedBody GetGeneratedBody(INominalBody nomBody)
        {
            return nomBody.Parent.GetChildren<IGeneratedPart>().GetSingleMember().GetGeneratedBody(nomBody);
        }

        /// <summary>
        /// The nominal case is checked first, so an object that is both nominal and generated is
        /// mapped rather than returned as is. Null, or any other body type, gives null.
        /// </summary>
        public static IGeneratedBody GetGeneratedBody(IDesignBody desBody)
        {
            if (desBody == null)
                return null;

            INominalBody nomBody = desBody as INominalBody;
            if (nomBody != null)
                return GetGeneratedBody(nomBody);

            IGeneratedBody genBody = desBody as IGeneratedBody;
            if (genBody != null)
                return genBody;

            return null;
        }

        public static ICollection<IEvaluation> GetNominalObjects(ICollection<IEvaluation> collection)
        {
            // Each element goes through GetNominalObject, so entries that are not generated pass
            // through unchanged.
            return collection.ConvertAll<IEvaluation, IEvaluation>(delegate(IEvaluation obj) { return GetNominalObject(obj); });
        }

        public static IEvaluation GetNominalObject(IEvaluation obj)
        {
            IGeneratedObject genObj = obj as IGeneratedObject;
            if (genObj == null)
                return obj;
            return genObj.NominalSource;
        }

        /// <summary>
        /// Null, or a body that is neither generated nor nominal, yields null because both casts
        /// fail.
        /// </summary>
        public static INominalBody GetNominalBody(IDesignBody desBody)
        {
            IGeneratedBody genBody = desBody as IGeneratedBody;
            if (genBody != null)
                return genBody.NominalSource;
            return desBody as INominalBody;
        }
    }
}
