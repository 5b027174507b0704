/*
 * Defines the CrystalPayment report class and four caching wrappers. CrystalPayment is a
 * ReportClass whose ResourceName fixes its layout name and whose seven section properties return
 * ReportDefinition sections by position. CachedCrystalPayment, CachedCrystalPayment1,
 * CachedCrystalPayment2 and CachedCrystalPayment3 each implement ICachedReport with the same
 * constant settings; they differ only in which report class CreateReport creates. A cache reads a
 * wrapper's IsCacheable, CacheTimeOut and GetCustomizedCacheKey, then calls CreateReport to get a
 * new report that carries the wrapper's Site.
 */
#pragma warning disable 1591

namespace Cremation {
    
    
    /// <summary>
    ///CrystalPayment の概要の説明です
    ///</summary>
    public class CrystalPayment : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        /// <summary>
        /// Adds nothing to ReportClass's own setup; the layout is identified only through
        /// ResourceName.
        /// </summary>
        public CrystalPayment() {
        }
        
        /// <summary>
        /// Returns the fixed name "CrystalPayment.rpt", which identifies this report's layout to
        /// the base ReportClass; the setter does nothing, so the name cannot be redirected at run
        /// time.
        /// </summary>
        public override string ResourceName {
            get {
                return "CrystalPayment.rpt";
            }
            set {
                // 読み取り専用プロパティです。
            }
        }
        
        /// <summary>
        /// The section properties below index ReportDefinition.Sections by fixed position, 0
        /// through 6, so they match only while the layout keeps this exact order of sections.
        /// Adding or reordering sections in the .rpt shifts which section each property returns.
        /// They are hidden from the property grid and from designer serialization, so they are read
        /// only from code.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return base.ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// Returns the second position, index 1.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return base.ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// Returns index 2, the last position before the two detail sections.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return base.ReportDefinition.Sections[2];
            }
        }
        
        /// <summary>
        /// DetailSection3 takes position 3 and DetailSection4 takes position 4, which pushes the
        /// next two properties one place past their numerals.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section DetailSection3 {
            get {
                return base.ReportDefinition.Sections[3];
            }
        }
        
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section DetailSection4 {
            get {
                return base.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// For example, Section4 reads Sections[5], not Sections[4], because the two detail
        /// sections occupy positions 3 and 4.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return base.ReportDefinition.Sections[5];
            }
        }
        
        /// <summary>
        /// Section5 reads Sections[6], the highest position this class uses.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return base.ReportDefinition.Sections[6];
            }
        }
    }
    
    /// <summary>
    ///CachedCrystalPayment の概要の説明です
    ///</summary>
    [global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrystalPayment : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
        
        /// <summary>
        /// The constructor does no work; all behaviour comes from the members below.
        /// </summary>
        public CachedCrystalPayment() {
        }
        
        /// <summary>
        /// Reports the wrapper as cacheable in every case, and a value written to it is dropped.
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
        /// Stays false; with the empty setter, this property never reports true.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        /// <summary>
        /// Returns the library's DEFAULT_TIMEOUT constant, so only a change to that constant
        /// changes this timeout; assigning a TimeSpan here has no effect.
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
        /// Builds a new CrystalPayment on every call and copies this component's Site onto it
        /// before returning it; this wrapper keeps no reference to the report.
        /// </summary>
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            global::Cremation.CrystalPayment rpt;
            rpt = new global::Cremation.CrystalPayment();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Yields null for every request and reads nothing from the request argument.
        /// </summary>
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request) {
            string key;
            key = null;
            return key;
        }
    }
    /// <summary>
    ///CachedCrystalPayment1 の概要の説明です
    ///</summary>
    [global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrystalPayment1 : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
        
        /// <summary>
        /// CachedCrystalPayment1 repeats CachedCrystalPayment's settings; only the report type
        /// created in CreateReport differs.
        /// </summary>
        public CachedCrystalPayment1() {
        }
        
        /// <summary>
        /// Constant true; assignments are discarded.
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
        /// Constant false; assignments are discarded.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        /// <summary>
        /// Always the library's default timeout constant.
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
        /// Creates a new CrystalPayment1 on each call and gives it this component's Site.
        /// </summary>
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            global::Cremation.CrystalPayment1 rpt;
            rpt = new global::Cremation.CrystalPayment1();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Null for every request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request) {
            string key;
            key = null;
            return key;
        }
    }
    /// <summary>
    ///CachedCrystalPayment2 の概要の説明です
    ///</summary>
    [global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrystalPayment2 : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
        
        /// <summary>
        /// CachedCrystalPayment2 has the same constant settings as the other wrappers and creates
        /// CrystalPayment2 reports.
        /// </summary>
        public CachedCrystalPayment2() {
        }
        
        /// <summary>
        /// True regardless of writes.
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
        /// False regardless of writes.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        /// <summary>
        /// Fixed to DEFAULT_TIMEOUT.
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
        /// Returns a new CrystalPayment2 that shares this component's Site.
        /// </summary>
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            global::Cremation.CrystalPayment2 rpt;
            rpt = new global::Cremation.CrystalPayment2();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Null key; the request goes unread.
        /// </summary>
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request) {
            string key;
            key = null;
            return key;
        }
    }
    /// <summary>
    ///CachedCrystalPayment3 の概要の説明です
    ///</summary>
    [global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrystalPayment3 : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
        
        /// <summary>
        /// CachedCrystalPayment3 follows the same pattern and creates CrystalPayment3 reports.
        /// </summary>
        public CachedCrystalPayment3() {
        }
        
        /// <summary>
        /// True regardless of writes.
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
        /// False regardless of writes.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        /// <summary>
        /// Fixed to DEFAULT_TIMEOUT.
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
        /// Returns a new CrystalPayment3 per call, set to this component's Site.
        /// </summary>
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            global::Cremation.CrystalPayment3 rpt;
            rpt = new global::Cremation.CrystalPayment3();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Null for any request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request) {
            string key;
            key = null;
            return key;
        }
    }
}
#pragma warning restore 1591
