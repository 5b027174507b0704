#pragma warning disable 1591

namespace Cremation {
    
    
    /// <summary>
    ///CrystalPayment1 の概要の説明です
    ///</summary>
    public class CrystalPayment1 : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        /// <summary>
        /// Made by CachedCrystalPayment1.CreateReport (CrystalPayment.cs).
        /// </summary>
        public CrystalPayment1() {
        }
    }
}
#pragma warning restore 1591
