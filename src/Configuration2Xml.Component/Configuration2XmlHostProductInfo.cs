/*
 * Supplies the product identity for the host environment: a fixed display name and an icon read
 * from embedded resources. Everything else is left to the base class, which gets the lifetime,
 * host info, packages and logger exactly as received.
 */
using JetBrains.Application.BuildScript.Application;
using JetBrains.Application.Environment;
using JetBrains.DataFlow;
using JetBrains.DotTrace.DataStructures;
using JetBrains.dotTrace.Configuration2Xml.resources;
using JetBrains.Util;

namespace JetBrains.dotTrace.Configuration2Xml.Descriptors
{
  [EnvironmentComponent]
  public class Configuration2XmlHostProductInfo : DotTraceBaseProductInfo
  {
    public Configuration2XmlHostProductInfo(Lifetime lifetime, HostInfo hostInfo, ApplicationPackages apppkgs, ILogger logger)
      : base(lifetime,  hostInfo, apppkgs, logger){}

    public override string ProductPresentableName
    {
      get { return "dotTrace Configuration2Xml"; }
    }

    public override System.Drawing.Icon ProductIcon
    {
      // The resource is cast to ByteArrayIcon first and then to a System.Drawing.Icon.
      get { return (System.Drawing.Icon)(ByteArrayIcon)Resources.ProductIcon; }
    }
  }
}
