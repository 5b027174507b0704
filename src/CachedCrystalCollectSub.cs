/*
 * Lets the Crystal Reports caching layer build CrystalCollectSub reports. CachedCrystalCollectSub
 * implements ICachedReport with constant caching settings and a CreateReport factory. A caller
 * reads the settings before caching a report and calls CreateReport for each new instance, so the
 * component holds no state of its own beyond its Site.
 */
#pragma warning disable 1591

namespace Cremation {
    
    
    /// <summary>
    ///CachedCrystalCollectSub の概要の説明です
    ///</summary>
    [global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrystalCollectSub : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
        
        public CachedCrystalCollectSub() {
        }
        
        /// <summary>
        /// Constant true; the empty setter discards assignments, so every instance stays cacheable.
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
        /// Constant false, whatever value is assigned.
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
        
        /// <summary>
        /// Returns the library's CachedReportConstants.DEFAULT_TIMEOUT; setting a value has no
        /// effect.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual global::System.TimeSpan CacheTimeOut {
            get {
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// Returns a new CrystalCollectSub on each call, carrying this component's Site; nothing
        /// here keeps a reference to it.
        /// </summary>
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            global::Cremation.CrystalCollectSub rpt;
            rpt = new global::Cremation.CrystalCollectSub();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Always null, and the request is ignored.
        /// </summary>
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request) {
            string key;
            key = null;
            return key;
        }
    }
}
#pragma warning restore 1591
