// Stand-in for the dotTrace profiler parts (JetBrains.Profiler.*, JetBrains.Common.Util.Shell,
// JetBrains.DotTrace.DataStructures): the zones, the host manager, a profiling configuration that really
// writes its fields into XML and reads them back, and the configurator with a plain view model.
using System.Drawing;
using System.Xml;
using JetBrains.Application;
using JetBrains.Application.BuildScript.Application;
using JetBrains.Application.Environment;
using JetBrains.DataFlow;
using JetBrains.Profiler.Configuration;
using JetBrains.Profiler.Editor.Windows.ViewModel.Interface;
using JetBrains.Profiler.Editor.Windows.WPF.Core;
using JetBrains.Profiler.Zones;
using JetBrains.Util;

namespace JetBrains.Common.Util.Shell
{
  public interface IDotCommonSharedZone
  {
  }
}

namespace JetBrains.Profiler.Zones
{
  public interface IWpfUIProfilerZone
  {
  }

  public interface IPerformanceProfilerZone
  {
  }

  public interface ITimelineProfilerZone
  {
  }

  public interface IRemoteProfilerZone
  {
  }
}

namespace JetBrains.Profiler
{
  public interface IHostManager
  {
  }

  [ShellComponent(Zone = typeof(IPerformanceProfilerZone))]
  public class HostManager : IHostManager
  {
  }
}

namespace JetBrains.Profiler.Configuration
{
  public class ProfileConfiguration
  {
    public string Executable { get; set; }
    public string Arguments { get; set; }
    public string WorkingDirectory { get; set; }
    public string ProfilingType { get; set; }

    public void WriteToXml(XmlElement element)
    {
      foreach (var property in GetType().GetProperties())
      {
        var value = (string) property.GetValue(this);
        if (value != null)
          element.AppendChild(element.OwnerDocument.CreateElement(property.Name)).InnerText = value;
      }
    }

    public void ReadFromXml(IHostManager hostManager, XmlElement element)
    {
      foreach (var property in GetType().GetProperties())
        property.SetValue(this, element.SelectSingleElement(property.Name)?.InnerText);
    }
  }
}

namespace JetBrains.Profiler.Editor.Windows.ViewModel.Interface
{
  public class ConfiguratorViewModel
  {
    private readonly AcceptConfigurationAction myAcceptAction;

    public ConfiguratorViewModel(Lifetime lifetime, ProfileConfiguration configuration, AcceptConfigurationAction acceptAction)
    {
      Lifetime = lifetime;
      Configuration = configuration;
      myAcceptAction = acceptAction;
    }

    public Lifetime Lifetime { get; }
    public ProfileConfiguration Configuration { get; }

    public void Accept()
    {
      myAcceptAction(Configuration);
    }
  }
}

namespace JetBrains.Profiler.Editor.Windows.WPF.Core
{
  public enum ConfiguratorProfilationType
  {
    Sampling
  }

  public delegate void AcceptConfigurationAction(ProfileConfiguration configuration);

  public interface IWpfConfigurator
  {
    ConfiguratorViewModel BuildNewLocalConfigurationViewModel(Lifetime lifetime, ConfiguratorProfilationType type, AcceptConfigurationAction acceptAction);

    ConfiguratorViewModel BuildExistingConfigurationViewModel(Lifetime lifetime, ConfiguratorProfilationType type,
      ProfileConfiguration configuration, AcceptConfigurationAction acceptAction);
  }

  [ShellComponent(Zone = typeof(IWpfUIProfilerZone))]
  public class WpfConfigurator : IWpfConfigurator
  {
    #region Implementation of IWpfConfigurator

    public ConfiguratorViewModel BuildNewLocalConfigurationViewModel(Lifetime lifetime, ConfiguratorProfilationType type, AcceptConfigurationAction acceptAction)
    {
      return new ConfiguratorViewModel(lifetime, new ProfileConfiguration {ProfilingType = type.ToString()}, acceptAction);
    }

    public ConfiguratorViewModel BuildExistingConfigurationViewModel(Lifetime lifetime, ConfiguratorProfilationType type,
      ProfileConfiguration configuration, AcceptConfigurationAction acceptAction)
    {
      return new ConfiguratorViewModel(lifetime, configuration, acceptAction);
    }

    #endregion
  }
}

namespace JetBrains.DotTrace.DataStructures
{
  public abstract class DotTraceBaseProductInfo
  {
    protected DotTraceBaseProductInfo(Lifetime lifetime, HostInfo hostInfo, ApplicationPackages applicationPackages, ILogger logger)
    {
    }

    public abstract string ProductPresentableName { get; }
    public abstract Icon ProductIcon { get; }
  }
}
