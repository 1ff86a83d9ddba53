namespace OblaLio.Api.V23 {
    using System;
    using OblaLio.Api.V23;
    using Geometry = OblaLio.Api.V23.Geometry;
    
    /// <summary>
    /// All flags default to false in default(IdentifyHoleOptions), so a default-constructed value
    /// matches no hole types. Use Default instead.
    /// </summary>
    [Serializable()]
    public struct IdentifyHoleOptions {
        
        /// <summary>
        /// <para>Gets/sets whether the identified hole can have standard diameter for its configuration.</para>
        /// </summary>
        public bool MatchStandardSize { get; set; }
        
        /// <summary>
        /// <para>Gets/sets a value indicating whether holes of this series can be identified.</para>
        /// </summary>
        public string Series { get; set; }
        
        /// <summary>
        /// <para>Gets/sets maximum diameter of the identification sphere.</para>
        /// </summary>
        public double Tolerance { get; set; }
        
        /// <summary>
        /// <para>Gets/sets a value indicating whether through holes can be identified.</para>
        /// </summary>
        public bool Through { get; set; }
        
        /// <summary>
        /// <para>Gets/sets a value indicating whether blind holes can be identified.</para>
        /// </summary>
        public bool Blind { get; set; }
        
        /// <summary>
        /// <para>Gets/sets a value indicating whether holes with countersink can be identified.</para>
        /// </summary>
        public bool Countersink { get; set; }
        
        /// <summary>
        /// <para>Gets/sets a value indicating whether holes with counterbore can be identified.</para>
        /// </summary>
        public bool Counterbore { get; set; }

        /// <summary><para>Used as default set of identification rules.</para></summary>
        public static readonly IdentifyHoleOptions Default = new OblaLio.Api.V23.IdentifyHoleOptions() {Blind = true, Through = true, Counterbore = true, Countersink = true};
    }
}
