/*
 * A build step that produces the packaged launcher artifact at compile time. It looks for the
 * source subplatform at a fixed relative path. When that subplatform is present, it yields one
 * launcher host artifact for the environment zone. When it is absent, it yields nothing and no
 * such launcher is packaged.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.BuildScript;
using JetBrains.Application.BuildScript.Install.Launcher;
using JetBrains.Application.BuildScript.Solution;
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.Build;
using JetBrains.Standalone.TabWell.BuildScript.Compile;
using JetBrains.Util;
using System.Drawing;

namespace JetBrains.dotTrace.Configuration2Xml.BuildScript
{
  public static class Configuration2XmlInstaller_CompileTime
  {
    [BuildStep]
    public static IEnumerable<StandaloneLauncherHostInPackageArtifact> Configuration2XmlLauncher_CompileTime(AllAssembliesOnEverything allass)
    {
      var subplatformName = new SubplatformName((RelativePath) @"dotTrace\Legacy\Performance.Features");
      // Only subplatforms built from sources are considered, and the first one whose name equals
      // the fixed path is taken.
      var subplatform = allass.Subplatforms.OfType<SubplatformOnSources>()
        .FirstOrDefault(sub => sub.Name == subplatformName);

      // Because the method is an iterator, a missing subplatform produces an empty sequence rather
      // than an error.
      if (subplatform != null)
      {
        var productNameAndVersion = new ProductNameAndVersionArtifact("ExampleVendor", "ExampleVendor, Inc", "Configuration2Xml", WaveInfo.Current.AsVersionSemantic());

        yield return new StandaloneLauncherHostInPackageArtifact(
          hostOnSources: subplatform.Name,
          zone: ZonePart.FromType<IConfiguration2XmlEnvironmentZone>(),
          launcherSubsystem: LauncherSubsystem.Native,
          productNameAndVersion: productNameAndVersion,
          icon: ByteArrayIcon.FromIcon(SystemIcons.Shield),
          mainMethod: LauncherTabWellCompileTimeConstants.MainMethod,
          openAsDocument: false
        );
      }
    }
  }
}
