/*
 * Builds the configurator view model for one configuration. An empty source file name means a new
 * configuration; otherwise the existing configuration is loaded. Both variants use sampling
 * profiling and are wrapped in a type that marks new or edit mode.
 */
using JetBrains.Annotations;
using JetBrains.DataFlow;
using JetBrains.Profiler.Editor.Windows.WPF.Core;
using JetBrains.dotTrace.Configuration2Xml.Product.ViewModel;
using JetBrains.Util;

namespace JetBrains.dotTrace.Configuration2Xml.Product.Components
{
  [ConfigurationComponent]
  public class ConfigurationViewModelProvider
  {
    public readonly object ConfiguratorViewModel;

    public ConfigurationViewModelProvider(Lifetime lifetime,
      [NotNull] ProfileConfigurationGrain config, 
      [NotNull] IWpfConfigurator wpfConfigurator, 
      [NotNull] ConfigurationPipeline pipeline)
    {
      // Accepting the configuration in the editor calls the pipeline's save, which prompts for a
      // path if none is known yet.
      var acceptAction = new AcceptConfigurationAction(pipeline.SaveConfiguration);
      // Checked once at construction and stored in a readonly field. The view model therefore
      // stays in new mode after a first save, even though the pipeline then knows a path.
      if (config.SourceFileName.IsNullOrEmpty())
      {
        ConfiguratorViewModel = NewConfigurationWrapperViewModel.Wrap(
          wpfConfigurator.BuildNewLocalConfigurationViewModel(lifetime, ConfiguratorProfilationType.Sampling,
            acceptAction));
        return;
      }
      ConfiguratorViewModel = EditConfigurationWrapperViewModel.Wrap(
        wpfConfigurator.BuildExistingConfigurationViewModel(lifetime, ConfiguratorProfilationType.Sampling,
          config.SourceConfiguration, acceptAction));
    }
  }
}
