/*
 * Tracks where the edited configuration is stored and saves it there, asking the user for a path
 * the first time. The store path starts as the grain's source file name and feeds a derived Title.
 * Saving a new configuration to a chosen file therefore also changes its title. Writing is
 * delegated to the serializer.
 */
using JetBrains.Annotations;
using JetBrains.Common.Util.DataPipes;
using JetBrains.DataFlow;
using JetBrains.Profiler.Configuration;
using JetBrains.Profiler.Editor.Windows.ViewModel.Interface;
using JetBrains.Profiler.Editor.Windows.WPF.Core;
using JetBrains.Util;

namespace JetBrains.dotTrace.Configuration2Xml.Product.Components
{
  [ConfigurationComponent]
  public class ConfigurationPipeline
  {
    private readonly SaveOpenFileDialogComponent myFileDialog;
    private readonly ConfigurationSerializer mySerializer;
    private readonly IDataController<FileSystemPath> myConfigurationStorePath;

    public readonly IDataProvider<ConfigurationTitle> Title;

    public ConfigurationPipeline(Lifetime lifetime,
      [NotNull] ProfileConfigurationGrain config,
      [NotNull] IWpfConfigurator wpfConfigurator,
      [NotNull] SaveOpenFileDialogComponent fileDialog,
      [NotNull] ConfigurationSerializer serializer)
    {
      myFileDialog = fileDialog;
      mySerializer = serializer;

      myConfigurationStorePath = DataProviders.Create(config.SourceFileName);
      // Example: a null path yields the short title "New" with no full title. A path such as
      // C:\a\b.xml yields the short title b.xml and the full path as the full title.
      Title = myConfigurationStorePath.Transform(path => path == null
        ? new ConfigurationTitle {ShortTitle = "New"}
        : new ConfigurationTitle {ShortTitle = path.Name, FullTitle = path.FullPath});
    }

    public void SaveConfiguration(ProfileConfiguration configuration)
    {
      var savePath = myConfigurationStorePath.Value;
      // Only a configuration with no known path prompts for one. A cancelled or empty dialog
      // result aborts the save before anything is written.
      if (savePath.IsNullOrEmpty())
      {
        savePath = myFileDialog.GetSaveFile();
        if (savePath.IsNullOrEmpty())
          return;
      }

      mySerializer.SaveConfiguration(savePath, configuration);
      // The path is stored only after the serializer returns, so later saves reuse it without
      // prompting and Title updates. If serialization throws, the stored path stays unchanged.
      myConfigurationStorePath.Value = savePath;
    }

    public struct ConfigurationTitle
    {
      public string ShortTitle;
      public string FullTitle;
    }
  }
}
