/*
 * Holds two types. CachedCrystalCollect1 is an ICachedReport component with constant caching
 * settings whose CreateReport builds CrystalCollect1 reports. CrystalCollect2 is the ReportClass
 * that CachedCrystalCollect2 creates; it names its layout through ResourceName and exposes seven
 * ReportDefinition sections by fixed index, including a group header and a group footer.
 */
#pragma warning disable 1591

namespace Cremation {
    
    
    /// <summary>
    ///CachedCrystalCollect1 の概要の説明です
    ///</summary>
    [global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrystalCollect1 : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
        
        /// <summary>
        /// The constructor does no work; the members below carry all the behaviour.
        /// </summary>
        public CachedCrystalCollect1() {
        }
        
        /// <summary>
        /// Always true; the empty setter ignores assignments.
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
        /// Always false; the empty setter ignores assignments.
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
        /// Returns the library's DEFAULT_TIMEOUT, and assignments have no effect.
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
        /// Each call creates a new CrystalCollect1 and copies this component's Site onto it, so the
        /// report joins the same container.
        /// </summary>
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            global::Cremation.CrystalCollect1 rpt;
            rpt = new global::Cremation.CrystalCollect1();
            rpt.Site = this.Site;
            return rpt;
        }
        
        /// <summary>
        /// Returns null for every request, without reading the request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request) {
            string key;
            key = null;
            return key;
        }
    }
    
    /// <summary>
    ///CrystalCollect2 の概要の説明です
    ///</summary>
    public class CrystalCollect2 : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        /// <summary>
        /// No work beyond ReportClass's own constructor.
        /// </summary>
        public CrystalCollect2() {
        }
        
        /// <summary>
        /// Returns the fixed layout name "CrystalCollect2.rpt" to the base ReportClass; the setter
        /// ignores writes, so the name cannot be changed.
        /// </summary>
        public override string ResourceName {
            get {
                return "CrystalCollect2.rpt";
            }
            set {
                // 読み取り専用プロパティです。
            }
        }
        
        /// <summary>
        /// Each section property indexes ReportDefinition.Sections by position: Section1 and
        /// Section2 at 0 and 1, GroupHeaderSection1 at 2, Section3 at 3, GroupFooterSection1 at 4,
        /// and Section4 and Section5 at 5 and 6. If the layout's section order changes, these
        /// properties return different sections.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return base.ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// Index 1.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return base.ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// Index 2; the group header at 2 and the group footer at 4 bracket Section3 at index 3.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            get {
                return base.ReportDefinition.Sections[2];
            }
        }
        
        /// <summary>
        /// Index 3. Its numeral matches its position here only because the group header sits at 2.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return base.ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// Index 4, directly after Section3.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                return base.ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// Index 5; the group footer has moved it one place past its numeral.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return base.ReportDefinition.Sections[5];
            }
        }
        
        /// <summary>
        /// Index 6, the highest position this class reads.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return base.ReportDefinition.Sections[6];
            }
        }
    }
}
#pragma warning restore 1591
