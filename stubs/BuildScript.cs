// Stand-in for the JetBrains platform's build script model (JetBrains.Application.BuildScript.*, JetBrains.Build,
// JetBrains.Standalone.TabWell.BuildScript.Compile): the artifacts and names that the installers build and compare.
using System;
using System.Collections.Generic;
using JetBrains.Application.BuildScript;
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.Application.BuildScript.Solution;
using JetBrains.Application.Environment;
using JetBrains.Util;

namespace JetBrains.Build
{
  [AttributeUsage(AttributeTargets.Method)]
  public class BuildStepAttribute : Attribute
  {
  }
}

namespace JetBrains.Application.BuildScript
{
  public class WaveInfo
  {
    public static readonly WaveInfo Current = new WaveInfo();

    public Version AsVersionSemantic()
    {
      return typeof(WaveInfo).Assembly.GetName().Version;
    }
  }

  public sealed record ProductNameAndVersionArtifact(string CompanyNameShort, string CompanyNameLegal, string ProductName, Version Version);
}

namespace JetBrains.Application.BuildScript.Application
{
  [EnvironmentComponent]
  public class ApplicationPackages
  {
  }
}

namespace JetBrains.Application.BuildScript.Application.Zones
{
  public sealed record ZonePart(Type ZoneType)
  {
    public static ZonePart FromType<TZone>() => new ZonePart(typeof(TZone));
  }
}

namespace JetBrains.Application.BuildScript.Solution
{
  public sealed record SubplatformName(RelativePath RelativePath);

  public sealed record SubplatformOnSources(SubplatformName Name);

  public class AllAssembliesOnEverything
  {
    public AllAssembliesOnEverything(params object[] subplatforms)
    {
      Subplatforms = subplatforms;
    }

    public IEnumerable<object> Subplatforms { get; }
  }
}

namespace JetBrains.Application.BuildScript.Install.Launcher
{
  public enum LauncherSubsystem
  {
    Native
  }

  public class StandaloneLauncherHostArtifact
  {
    private readonly Func<StandaloneLauncherHostArtifact, string[], int> myMainMethod;

    public StandaloneLauncherHostArtifact(ZonePart zone, LauncherSubsystem launcherSubsystem, ProductNameAndVersionArtifact productNameAndVersion,
      ByteArrayIcon icon, Func<StandaloneLauncherHostArtifact, string[], int> mainMethod, bool openAsDocument)
    {
      Zone = zone;
      myMainMethod = mainMethod;
    }

    public ZonePart Zone { get; }

    public int Run(string[] args)
    {
      return myMainMethod(this, args);
    }
  }

  public class StandaloneLauncherHostInPackageArtifact
  {
    public StandaloneLauncherHostInPackageArtifact(SubplatformName hostOnSources, ZonePart zone, LauncherSubsystem launcherSubsystem,
      ProductNameAndVersionArtifact productNameAndVersion, ByteArrayIcon icon, string mainMethod, bool openAsDocument)
    {
      Zone = zone;
      ProductNameAndVersion = productNameAndVersion;
      Icon = icon;
    }

    public ZonePart Zone { get; }
    public ProductNameAndVersionArtifact ProductNameAndVersion { get; }
    public ByteArrayIcon Icon { get; }
  }
}

namespace JetBrains.Standalone.TabWell.BuildScript.Compile
{
  public static class LauncherTabWellCompileTimeConstants
  {
    public const string MainMethod = "JetBrains.Standalone.TabWell.Shell.Host.LauncherTabWell.MainMethod";
  }
}
