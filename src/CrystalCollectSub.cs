#pragma warning disable 1591

namespace Cremation {
    
    
    /// <summary>
    ///CrystalCollectSub の概要の説明です
    ///</summary>
    public class CrystalCollectSub : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        /// <summary>
        /// Made by CachedCrystalCollectSub.CreateReport (CachedCrystalCollectSub.cs).
        /// </summary>
        public CrystalCollectSub() {
        }
    }
}
#pragma warning restore 1591
