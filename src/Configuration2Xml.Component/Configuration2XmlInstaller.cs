/*
 * Describes the standalone launcher at run time. It binds the launcher to the environment zone,
 * the native subsystem, the product name and version, the embedded product icon and the tab-well
 * main method.
 */
using JetBrains.Application.BuildScript;
using JetBrains.Application.BuildScript.Install.Launcher;
using JetBrains.Application.BuildScript.Solution;
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.dotTrace.Configuration2Xml.BuildScript;
using JetBrains.dotTrace.Configuration2Xml.resources;
using JetBrains.Standalone.TabWell.Shell.Host;
using JetBrains.Util;

namespace JetBrains.dotTrace.Configuration2Xml.Descriptors
{
  public static class Configuration2XmlInstaller
  {
    public static StandaloneLauncherHostArtifact Configuration2XmlLauncher(AllAssembliesOnEverything allass)
    {
      // The version comes from the current wave info. The vendor and product strings match those
      // in the compile-time build step. The final false matches that step's openAsDocument: false.
      var productNameAndVersion = new ProductNameAndVersionArtifact("ExampleVendor", "ExampleVendor, Inc", "Configuration2Xml", WaveInfo.Current.AsVersionSemantic());

      return new StandaloneLauncherHostArtifact(
        ZonePart.FromType<IConfiguration2XmlEnvironmentZone>(),
        LauncherSubsystem.Native,
        productNameAndVersion,
        (ByteArrayIcon)Resources.ProductIcon,
        LauncherTabWell.MainMethod,
        false
      );
    }
  }
}
