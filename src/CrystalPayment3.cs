#pragma warning disable 1591

namespace Cremation {
    
    
    /// <summary>
    ///CrystalPayment3 の概要の説明です
    ///</summary>
    public class CrystalPayment3 : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        /// <summary>
        /// Made by CachedCrystalPayment3.CreateReport (CrystalPayment.cs).
        /// </summary>
        public CrystalPayment3() {
        }
    }
}
#pragma warning restore 1591
