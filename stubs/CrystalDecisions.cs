namespace CrystalDecisions.CrystalReports.Engine { class X{} }
namespace CrystalDecisions.ReportSource { class Y{} }
namespace CrystalDecisions.Shared { class Z{} }
