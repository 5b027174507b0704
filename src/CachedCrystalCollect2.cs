/*
 * Lets the Crystal Reports caching layer build CrystalCollect2 reports. CachedCrystalCollect2 is a
 * component that implements ICachedReport: its three properties return fixed caching settings, and
 * CreateReport produces each new report. A caller reads IsCacheable, CacheTimeOut and
 * GetCustomizedCacheKey to decide whether to keep a report and under what key, then calls
 * CreateReport whenever it needs one.
 */
#pragma warning disable 1591

namespace Cremation {
    
    
    /// <summary>
    ///CachedCrystalCollect2 の概要の説明です
    ///</summary>
    [global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrystalCollect2 : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
        
        public CachedCrystalCollect2() {
        }
        
        /// <summary>
        /// Always returns true, and the setter is empty, so assigning false changes nothing.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }
        
        /// <summary>
        /// Always false, and values written to it are ignored in the same way.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public virtual global::System.TimeSpan CacheTimeOut {
            get {
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// Each call returns a new CrystalCollect2 that has been given this component's Site, so
        /// the report sits in the same container as this wrapper.
        /// </summary>
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            global::Cremation.CrystalCollect2 rpt;
            rpt = new global::Cremation.CrystalCollect2();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Returns null for every request, and the request argument is never read.
        /// </summary>
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request) {
            string key;
            key = null;
            return key;
        }
    }
}
#pragma warning restore 1591
