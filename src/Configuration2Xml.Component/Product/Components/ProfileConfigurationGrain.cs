/*
 * Holds one open configuration: the file it came from and the configuration read from that file,
 * both null for a new one, along with the lifetime its components live under. CloseConfiguration
 * ends that lifetime, which closes the configuration.
 */
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Profiler.Configuration;
using JetBrains.Util;

namespace JetBrains.dotTrace.Configuration2Xml.Product.Components
{
  /// <summary>
  /// One open configuration.
  /// </summary>
  public class ProfileConfigurationGrain
  {
    private readonly Lifetime myLifetime;

    public ProfileConfigurationGrain([NotNull] Lifetime lifetime, [CanBeNull] FileSystemPath sourceFileName,
      [CanBeNull] ProfileConfiguration sourceConfiguration)
    {
      myLifetime = lifetime;
      SourceFileName = sourceFileName;
      SourceConfiguration = sourceConfiguration;
    }

    [CanBeNull]
    public FileSystemPath SourceFileName { get; private set; }

    [CanBeNull]
    public ProfileConfiguration SourceConfiguration { get; private set; }

    public void CloseConfiguration()
    {
      myLifetime.Terminate();
    }
  }
}
