/*
 * Activates the WPF UI, performance, timeline, remote profiler and shared zones for this product.
 * ActivatorEnabled returns true unconditionally, so activation does not depend on runtime state.
 */
using JetBrains.Application.Environment;
using JetBrains.Common.Util.Shell;
using JetBrains.Profiler.Zones;

namespace JetBrains.dotTrace.Configuration2Xml.Descriptors
{
  [ZoneActivator]
  public class Activator : IActivate<IWpfUIProfilerZone>, IActivate<IPerformanceProfilerZone>, IActivate<ITimelineProfilerZone>, IActivate<IRemoteProfilerZone>, IActivate<IDotCommonSharedZone>
  {
    #region Implementation of IActivateBase

    public bool ActivatorEnabled()
    {
      return true;
    }

    #endregion
  }
}
