/*
 * Shows one configuration as a document window. At construction it asks the document window
 * manager to show content through a callback. The callback binds the window's title and tooltip to
 * the pipeline's Title, activates the window, and returns the provider's view model as its
 * content.
 */
using JetBrains.Annotations;
using JetBrains.Common.UI.Shell.Standalone.TabWell;
using JetBrains.Common.Util.DataPipes;
using JetBrains.DataFlow;
using JetBrains.Standalone.TabWell.StdApplicationUI.Docking;

namespace JetBrains.dotTrace.Configuration2Xml.Product.Components
{
  [ConfigurationComponent]
  public class ConfigurationWindow
  {
    private readonly ProfileConfigurationGrain myConfig;
    private readonly ConfigurationPipeline myPipeline;
    private readonly ConfigurationViewModelProvider myViewModelProvider;

    public ConfigurationWindow(Lifetime lifetime,
      [NotNull] ProfileConfigurationGrain config,
      [NotNull] ConfigurationPipeline pipeline,
      [NotNull] ConfigurationViewModelProvider viewModelProvider,
      [NotNull] DocumentWindowManager documentWindowManager)

    {
      myConfig = config;
      myPipeline = pipeline;
      myViewModelProvider = viewModelProvider;
      // The content is built by the callback, which receives a lifetime and the framed document
      // window.
      documentWindowManager.ShowContent(lifetime, BuildDocumentWindow);
    }

    private object BuildDocumentWindow(Lifetime lt, FramedDocumentWindow dw)
    {
      // The subscription is tied to lt, so it ends with that lifetime. A title change after the
      // first save appears on the window through this handler.
      myPipeline.Title.Subscribe(lt, t =>
      {
        dw.Title = t.ShortTitle;
        dw.ToolTip = t.FullTitle;
      }, true);

      dw.Activate(true);
      // CloseConfiguration runs when lt terminates, tying the configuration's end to the window's
      // lifetime.
      lt.AddAction(myConfig.CloseConfiguration);
      return myViewModelProvider.ConfiguratorViewModel;
    }
  }
}
