/*
 * Builds a proximity-detection model from the faceted faces and edges of the bodies in the
 * collection, runs the detection, and turns each reported pair into a ContactsInfo record.
 * InitalizeData must run before GetContacts. It creates the ProximityDetection instance and fills
 * _allEntities. The position of an entity in that list is the reference id its face or edge region
 * is registered with. GetContacts reads back source and target reference ids and maps them to
 * entities through that same list. Each record is ordered so that the source body has the smaller
 * master id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.ProximityDetection;
using OblaLios;
using _ProximityDetectionInput = Melmedex.Common.Interop.ProximityDetection._ProximityDetectionInput;

namespace OblaLio
{
    public struct ContactsInfo
    {
        public ContactType ContactType { get; set; }
        public INominalBody SourceBody { get; set; }
        public List<IEvaluation> SourceEntities { get; set; }
        public INominalBody TargetBody { get; set; }
        public List<IEvaluation> TargetEntities { get; set; }
    };

    public class ContactDetectionHelper
    {
        /// <summary>
        /// Stays null until InitalizeData runs, so GetContacts depends on that call having been
        /// made first.
        /// </summary>
        private ProximityDetection _proximityDetection;
        private readonly ICollection<INominalBody> _bodyDefs;
        /// <summary>
        /// Shared registry filled by the face and edge helpers: each one stores Count as its region
        /// reference before adding itself, so a returned reference id is a direct index here.
        /// </summary>
        private readonly IList<IEvaluation> _allEntities;

        public ContactDetectionHelper(ICollection<INominalBody> bodyDefs)
        {
            _bodyDefs = bodyDefs;
            _allEntities = new List<IEvaluation>();
        }

        public void InitalizeData()
        {
            _proximityDetection = new ProximityDetection();
            _proximityDetection.set_ProximityOptions(511, 1);
            foreach (var bodyDef in _bodyDefs)
            {
                // One helper per body; the body count is passed on as the region's pre-allocation
                // size.
                var helper = new MeshRegionInputHelper(bodyDef, _bodyDefs.Count);
                _proximityDetection.InitializeMeshRegionInputData(helper.CreateMeshRegionInput(_allEntities));
            }
        }

        /// <summary>
        /// Fills the detection input with two unmanaged doubles, runs the detection, then walks the
        /// connection pairs, collecting source and target reference ids for each pair and
        /// converting them into one ContactsInfo apiece.
        /// </summary>
        public void GetContacts(IEvalSpace part, out IList<ContactsInfo> contactInfos)
        {
            //No self contact
            //find all nodes within the distance average mesh size/100
            var proximityDetectionInput = new _ProximityDetectionInput
            {
                _DoSelfContact = 0,
                _PercentDistance = 0.01,
                _DistanceMax = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(double))),
                _DistanceMin = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(double)))
            };
            // The distance bounds are passed by pointer, so the values must be copied into the
            // CoTaskMem buffers: the maximum is double.MaxValue and the minimum is 0.0, the
            // default of a new double[1].
            Marshal.Copy(new[] { double.MaxValue }, 0, proximityDetectionInput._DistanceMax, 1);
            Marshal.Copy(new double[1], 0, proximityDetectionInput._DistanceMin, 1);

            // Grouping is set before ExecuteProximityDetection so that it applies to this run.
            _proximityDetection.ProximityGroupingType =
                    _eProximityGrouping.eProximityGroupIndividual;

            try
            {
                _proximityDetection.ExecuteProximityDetection(proximityDetectionInput);
            }
            finally
            {
                // Freed in finally so that the buffers are released even when detection throws.
                Marshal.FreeCoTaskMem(proximityDetectionInput._DistanceMax);
                Marshal.FreeCoTaskMem(proximityDetectionInput._DistanceMin);
            }

            contactInfos = new List<ContactsInfo>();
            var numConnection = _proximityDetection.GetNumberOfConnectionPairs();
            for (var connectionIndex = 0u; connectionIndex < numConnection; ++connectionIndex)
            {
                // The loop index is not passed; GetProximityPair2 is called once for each counted
                // connection pair.
                var connectionPairs = _proximityDetection.GetProximityPair2();
                uint referencesCount = connectionPairs.SourceReferencesCount;
                var sRefIds = new System.Collections.ObjectModel.Collection<uint>();
                for (uint i = 0; i < referencesCount; ++i)
                {
                    sRefIds.Add(connectionPairs.get_SourceReferenceIdByIndex(i));
                }
                referencesCount = connectionPairs.TargetReferencesCount;
                var tRefIds = new System.Collections.ObjectModel.Collection<uint>();
                for (uint i = 0; i < referencesCount; i++)
                {
                    tRefIds.Add(connectionPairs.get_TargetReferenceIdByIndex(i));
                }
                FillContactEntities(sRefIds, tRefIds, contactInfos);
            }
        }

        /// <summary>
        /// Maps each reference id to an entity by indexing _allEntities. Each side must hold at
        /// least one id, because its first entity supplies the body (Parent cast to INominalBody,
        /// then resolved to its master) and decides whether that side counts as a face.
        /// </summary>
        void FillContactEntities(ICollection<uint> sRefIds,
            ICollection<uint> tRefIds, ICollection<ContactsInfo> contactInfos)
        {
            var isSourceFace = false;
            var sEntities = new List<IEvaluation>(sRefIds.Count);
            for (var i = 0; i < sRefIds.Count; i++)
            {
                var edgeId = (int)sRefIds.ElementAt(i);
                sEntities.Add(_allEntities[edgeId]);
                if (i == 0)
                {
                    isSourceFace = _allEntities[edgeId] is INominalFace;
                }
            }

            var sBody = (INominalBody)sEntities.ElementAt(0).Parent;
            sBody = OblaLio.Occurrence.GetMaster(sBody);
            var isTargetFace = false;
            var tEntities = new List<IEvaluation>(tRefIds.Count);
            for (var i = 0; i < tRefIds.Count; i++)
            {
                var edgeId = (int)tRefIds.ElementAt(i);
                tEntities.Add(_allEntities[edgeId]);
                if (i == 0)
                {
                    isTargetFace = _allEntities[edgeId] is INominalFace;
                }
            }
            var tBody = (INominalBody)tEntities.ElementAt(0).Parent;
            tBody = OblaLio.Occurrence.GetMaster(tBody);

            //Switch source and target, so source Id is smaller
            bool isSwitched = sBody.Id.Value > tBody.Id.Value;
            // Example: source master id 7 and target master id 3 give isSwitched true, so body 3
            // and its entities become the source. Equal ids leave the order unchanged.
            var contactInfo = new ContactsInfo
            {
                SourceEntities = isSwitched ? tEntities : sEntities,
                SourceBody = isSwitched ? tBody : sBody,
                TargetEntities = isSwitched ? sEntities : tEntities,
                TargetBody = isSwitched ? sBody : tBody
            };

            // The type is chosen from the flags as they were before the swap.
            if (isSourceFace && isTargetFace)
                contactInfo.ContactType = ContactType.FaceFace;
            else if (isSourceFace && !isTargetFace)
                contactInfo.ContactType = ContactType.FaceEdge;
            else if (!isSourceFace && isTargetFace)
                contactInfo.ContactType = ContactType.EdgeFace;
            else
                contactInfo.ContactType = ContactType.EdgeEdge;

            // After a swap, the mixed types are flipped so that the name matches the new sides.
            // For example, a face source and an edge target first gives FaceEdge; once they are
            // switched, the edge is the source, so the type becomes EdgeFace. FaceFace and
            // EdgeEdge are symmetric and stay as they are.
            if (isSwitched && contactInfo.ContactType == ContactType.FaceEdge)
                contactInfo.ContactType = ContactType.EdgeFace;
            else if (isSwitched && contactInfo.ContactType == ContactType.EdgeFace)
                contactInfo.ContactType = ContactType.FaceEdge;

            contactInfos.Add(contactInfo);
        }
    }
}
