#pragma warning disable 1591

namespace Cremation {
    
    
    /// <summary>
    ///CrystalPayment2 の概要の説明です
    ///</summary>
    public class CrystalPayment2 : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        /// <summary>
        /// Made by CachedCrystalPayment2.CreateReport (CrystalPayment.cs).
        /// </summary>
        public CrystalPayment2() {
        }
    }
}
#pragma warning restore 1591
