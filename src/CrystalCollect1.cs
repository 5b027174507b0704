#pragma warning disable 1591

namespace Cremation {
    
    
    /// <summary>
    ///CrystalCollect1 の概要の説明です
    ///</summary>
    public class CrystalCollect1 : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        /// <summary>
        /// Made by CachedCrystalCollect1.CreateReport (CrystalReport1.cs).
        /// </summary>
        public CrystalCollect1() {
        }
    }
}
#pragma warning restore 1591
