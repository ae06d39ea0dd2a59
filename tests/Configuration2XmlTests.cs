/*
 * Drives the Configuration2Xml product end to end through the shell. Each test gets a freshly
 * composed container and a shown main window, then clicks toolbar items or calls
 * ConfigurationManager and checks the tabs that DocumentWindowManager holds. Xunit creates a new
 * instance for each test, so the constructor and Dispose give every test its own lifetime, window
 * and temporary directory. The tests cover the title and toolbar, new and opened configurations,
 * saving back to the file, rejecting a file with the wrong root element, closing tabs and the
 * window, and the compile-time launcher step.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.Application.BuildScript.Solution;
using JetBrains.Application.Parts;
using JetBrains.Common.UI.Shell.Standalone.TabWell;
using JetBrains.DataFlow;
using JetBrains.dotTrace.Configuration2Xml.BuildScript;
using JetBrains.dotTrace.Configuration2Xml.Descriptors;
using JetBrains.dotTrace.Configuration2Xml.Product.Components;
using JetBrains.dotTrace.Configuration2Xml.Product.ViewModel;
using JetBrains.Profiler.Configuration;
using JetBrains.Profiler.Editor.Windows.ViewModel.Interface;
using JetBrains.Standalone.TabWell.Shell.Host;
using JetBrains.Util;
using Xunit;

namespace JetBrains.dotTrace.Configuration2Xml.Tests
{
  /// <summary>
  /// Builds the shell as Main does, without the message loop; run under an X display (xvfb-run).
  /// </summary>
  public class Configuration2XmlTests : IDisposable
  {
    private readonly Lifetime myLifetime = new Lifetime();
    private readonly ComponentContainer myContainer;
    private readonly Form myWindow;
    /// <summary>
    /// A new directory under the temp folder, named by a fresh Guid, so no two test instances share
    /// config.xml; Dispose deletes it recursively.
    /// </summary>
    private readonly string myDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

    public Configuration2XmlTests()
    {
      // Uses the same zone as the launcher Program runs, so the catalog holds the same components
      // Main would compose.
      myContainer = LauncherTabWell.Compose(myLifetime, Configuration2XmlInstaller.Configuration2XmlLauncher(null).Zone);
      // CreateMainWindow composes the container and builds the toolbar. Application.Run is never
      // called, so no message loop runs and clicks are simulated with PerformClick, which raises
      // Click directly.
      myWindow = LauncherTabWell.CreateMainWindow(myLifetime, myContainer);
      myWindow.Show();
    }

    private ToolStrip Toolbar => myWindow.Controls.OfType<ToolStrip>().Single();
    private TabControl.TabPageCollection Tabs => myContainer.TryGetComponent<DocumentWindowManager>().Tabs.TabPages;
    private ConfigurationManager Manager => myContainer.TryGetComponent<ConfigurationManager>();

    private FileSystemPath WriteFile(string text)
    {
      // The file name is always the same, so each test writes at most one configuration, and the
      // tab title checked below is this name.
      var path = Path.Combine(myDirectory, "config.xml");
      File.WriteAllText(path, text);
      return FileSystemPath.TryParse(path);
    }

    public void Dispose()
    {
      // Closing the form raises FormClosed, which terminates myLifetime and with it every nested
      // configuration lifetime still open.
      myWindow.Close();
      myWindow.Dispose();
      Directory.Delete(myDirectory, true);
    }

    [Fact]
    public void StartShowsTitleAndToolbarActionsInOrder()
    {
      Assert.Equal("dotTrace Configuration2Xml", myWindow.Text);
      Assert.NotNull(myWindow.Icon);
      // The order comes from the constructor parameters of the groups that insert first into the
      // main toolbar, as CreateMainWindow collects them.
      Assert.Equal(new[] {"Create New Config", "Open Config"}, Toolbar.Items.Cast<ToolStripItem>().Select(item => item.Text));
    }

    [Fact]
    public void CreateNewConfigOpensNewTab()
    {
      // Item 0 is Create New Config; clicking it runs the action's Update and, only when that
      // returns true, its Execute with the container as data context.
      Toolbar.Items[0].PerformClick();

      var tab = Tabs.Cast<TabPage>().Single();
      Assert.Equal("New", tab.Text);
      // The tab's Tag holds whatever the content builder returned, which here must be the
      // new-configuration wrapper.
      Assert.IsType<NewConfigurationWrapperViewModel>(tab.Tag);
    }

    [Fact]
    public void OpenedConfigIsSavedBackToItsFile()
    {
      var path = WriteFile("<root><Executable>app.exe</Executable></root>");
      Manager.EditConfig(path);

      var tab = Tabs.Cast<TabPage>().Single();
      // A tab for an opened file shows the file name as its title and the full path as its
      // tooltip.
      Assert.Equal(("config.xml", path.FullPath), (tab.Text, tab.ToolTipText));
      Assert.IsType<EditConfigurationWrapperViewModel>(tab.Tag);
      // The PropertyGrid edits the very ProfileConfiguration held by the configurator view model,
      // so the Arguments change below is what Save hands to Accept.
      var configuration = (ProfileConfiguration) tab.Controls.OfType<PropertyGrid>().Single().SelectedObject;
      Assert.Equal("app.exe", configuration.Executable);

      configuration.Arguments = "--fast";
      // The tab's only Button is Save, whose click calls Accept on the configurator view model.
      tab.Controls.OfType<Button>().Single().PerformClick();

      var document = new XmlDocument();
      document.Load(path.FullPath);
      // The saved document is expected to hold two comment nodes before the root element.
      Assert.Equal(new[] {"#comment", "#comment", "root"}, document.ChildNodes.Cast<XmlNode>().Select(node => node.Name));
      // Reading back through the product's own serializer checks that Executable survived and
      // Arguments was added.
      var saved = myContainer.TryGetComponent<ConfigurationSerializer>().ReadConfigurationFromXml(path);
      Assert.Equal(("app.exe", "--fast"), (saved.Executable, saved.Arguments));
    }

    [Fact]
    public void FileWithoutRootElementOpensNothing()
    {
      // The root element is named configuration rather than root. The test expects no tab, which
      // ConfigurationManager gives only when the serializer returns null.
      Manager.EditConfig(WriteFile("<configuration><Executable>app.exe</Executable></configuration>"));

      Assert.Empty(Tabs);
    }

    [Fact]
    public void ClosingTabEndsItsConfigurationAndClosingWindowEndsAll()
    {
      Manager.CreateNewConfig();
      Manager.CreateNewConfig();
      // Captures both configurator view models before closing anything, so their lifetimes can
      // still be checked after the tabs are gone.
      var configurators = Tabs.Cast<TabPage>().Select(tab => (ConfiguratorViewModel) ((NewConfigurationWrapperViewModel) tab.Tag).ViewModel).ToList();

      myContainer.TryGetComponent<DocumentWindowManager>().CloseActiveWindow();
      // The active tab is expected to be the second one: only its configurator's lifetime has
      // ended, and one tab remains.
      Assert.Equal(new[] {false, true}, configurators.Select(configurator => configurator.Lifetime.IsTerminated));
      Assert.Single(Tabs);

      // Closing the window ends the shell lifetime, which reaches the remaining tab and its
      // configurator through the nested lifetimes.
      myWindow.Close();
      Assert.True(configurators[0].Lifetime.IsTerminated);
      Assert.Empty(Tabs);
    }

    [Fact]
    public void BuildStepYieldsLauncherOnlyWithPerformanceFeatures()
    {
      // Two subplatforms given as backslash relative paths; only the Performance.Features one
      // should make the build step yield a launcher.
      var other = new SubplatformOnSources(new SubplatformName((RelativePath) @"dotTrace\Legacy\Other"));
      var features = new SubplatformOnSources(new SubplatformName((RelativePath) @"dotTrace\Legacy\Performance.Features"));

      // Single asserts that exactly one artifact comes back when the features subplatform is
      // present; the last assertion expects none without it.
      var artifact = Configuration2XmlInstaller_CompileTime.Configuration2XmlLauncher_CompileTime(new AllAssembliesOnEverything(other, features)).Single();
      Assert.Equal(ZonePart.FromType<IConfiguration2XmlEnvironmentZone>(), artifact.Zone);
      Assert.Equal("Configuration2Xml", artifact.ProductNameAndVersion.ProductName);
      // The explicit cast builds a System.Drawing.Icon from the artifact's bytes, and the Icon
      // constructor throws unless those bytes form a readable icon.
      Assert.NotNull((System.Drawing.Icon) artifact.Icon);
      Assert.Empty(Configuration2XmlInstaller_CompileTime.Configuration2XmlLauncher_CompileTime(new AllAssembliesOnEverything(other)));
    }
  }
}
