/*
 * A one-way cancel flag: IsCanceled starts false, and only Cancel sets it, to true, with no reset.
 */
namespace OblaLio.Api.V19 {
    using System;
    using OblaLio.Api.V19;
    using Geometry = OblaLio.Api.V19.Geometry;
    
    public class CancelStatus : MarshalByRefObject {
        
        public void Cancel() {
            this.IsCanceled = true;
        }
        
        public bool IsCanceled { get; private set; }
    }
}
