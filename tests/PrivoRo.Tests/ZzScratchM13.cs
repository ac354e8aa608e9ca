using System; using System.Configuration; using Xunit; using Xunit.Abstractions;
namespace PrivoRo.Tests {
public class ZzScratchM13 {
  static ZzScratchM13() { System.Web.Util.HttpEncoder.Current = new System.Web.Util.HttpEncoder(); }
  private readonly ITestOutputHelper o; public ZzScratchM13(ITestOutputHelper o) { this.o = o; }
  [Fact] public void Probe() {
    o.WriteLine("cfg " + AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
    System.Web.Util.HttpEncoder.Current = new System.Web.Util.HttpEncoder();
    o.WriteLine("b " + ConfigurationManager.AppSettings["SmtpPickupFolder"]);
    o.WriteLine(System.Web.HttpUtility.HtmlEncode("a<b"));
    o.WriteLine("c " + ConfigurationManager.AppSettings["SmtpPickupFolder"]);
  }
}}
