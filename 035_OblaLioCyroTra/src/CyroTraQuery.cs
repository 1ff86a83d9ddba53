/*
 * Hands out one wrapper per query kind (assembly, part, topology, attribute, extended color,
 * parameter, plane and component), each over the matching query of the configuration passed in. A
 * wrapper is built on first access from the configuration's Query object and cached in a field, so
 * later reads return the same instance. Every wrapper receives this object, which lets one wrapper
 * reach its siblings; the part query, for example, asks ComponentQuery for a part's state and
 * parent.
 */
using OblaLio.ElroNia;

namespace OblaLio.CyroTra
{
    public class CyroTraQuery : ICyroTraQuery
    {
        private Melmedex.Modeling.ModelManager.ICyroTra _modelManager;
        private Melmedex.Modeling.ModelManager.IMelmedexConfiguration _rootConfigurationAPI;

        private IMelmedexAssemblyQuery _assemblyQuery;
        private IMelmedexPartQuery _partQuery;
        private IMelmedexTopologyQuery _topologyQuery;
        private IMelmedexAttributeQuery _attributeQuery;
        private IMelmedexExtColorAttributeQuery _extColorAttributeQuery;
        private IMelmedexParameterQuery _parameterQuery;
        private IMelmedexPlaneQuery _planeQuery;
        private IMelmedexComponentQuery _componentQuery;

        /// <summary>
        /// Only code in the same assembly can build this. Both arguments are stored as given, and
        /// nothing is read from the configuration until a query property is first used, so a
        /// configuration without a Query fails only at that first use.
        /// </summary>
        internal CyroTraQuery(Melmedex.Modeling.ModelManager.ICyroTra modelManager, Melmedex.Modeling.ModelManager.IMelmedexConfiguration configuration)
        {
            _modelManager = modelManager;
            _rootConfigurationAPI = configuration;
        }

        public IMelmedexAssemblyQuery AssemblyQuery
        {
            get
            {
                // A null field means the wrapper is not built yet. The first read creates it from
                // the configuration's assembly query, and every later read returns that cached
                // object.
                if (_assemblyQuery == null)
                {
                    _assemblyQuery = new MelmedexAssemblyQuery(_rootConfigurationAPI.Query.AssemblyQuery, this);
                }

                return _assemblyQuery;
            }
        }

        public IMelmedexPartQuery PartQuery
        {
            get
            {
                if (_partQuery == null)
                {
                    // The part wrapper reuses the raw COM query of the object it is given, so the
                    // configuration's PartQuery has to be a MelmedexPartQuery for this
                    // construction to succeed.
                    _partQuery = new MelmedexPartQuery(_rootConfigurationAPI.Query.PartQuery, this);
                }

                return _partQuery;
            }
        }
        public IMelmedexTopologyQuery TopologyQuery
        {
            get
            {
                if (_topologyQuery == null)
                {
                    _topologyQuery = new MelmedexTopologyQuery(_rootConfigurationAPI.Query.TopologyQuery, this);
                }

                return _topologyQuery;
            }
        }

        public IMelmedexAttributeQuery AttributeQuery
        {
            get
            {
                if (_attributeQuery == null)
                {
                    _attributeQuery = new MelmedexAttributeQuery(_rootConfigurationAPI.Query.AttributeQuery, this);
                }

                return _attributeQuery;
            }
        }

        public IMelmedexExtColorAttributeQuery ExtColorAttributeQuery
        {
            get
            {
                if (_extColorAttributeQuery == null)
                {
                    _extColorAttributeQuery = new MelmedexExtColorAttributeQuery(_rootConfigurationAPI.Query.ExtColorAttributeQuery, this);
                }

                return _extColorAttributeQuery;
            }
        }

        public IMelmedexParameterQuery ParameterQuery
        {
            get
            {
                if (_parameterQuery == null)
                {
                    _parameterQuery = new MelmedexParameterQuery(_rootConfigurationAPI.Query.ParameterQuery, this);

                }

                return _parameterQuery;
            }
        }

        public IMelmedexPlaneQuery PlaneQuery
        {
            get
            {
                if (_planeQuery == null)
                {
                    _planeQuery = new MelmedexPlaneQuery(_rootConfigurationAPI.Query.PlaneQuery, this);
                }

                return _planeQuery;
            }
        }

        /// <summary>
        /// The part query and the reference manager read this property through the shared query
        /// object, so it may first be built through them rather than by a direct caller.
        /// </summary>
        public IMelmedexComponentQuery ComponentQuery
        {
            get
            {
                if (_componentQuery == null)
                {
                    _componentQuery = new MelmedexComponentQuery(_rootConfigurationAPI.Query.ComponentQuery, this);
                }

                return _componentQuery;
            }
        }
    }
}
