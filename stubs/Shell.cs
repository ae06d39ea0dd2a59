// Stand-in for the JetBrains TabWell shell (JetBrains.Standalone.TabWell.*, JetBrains.Common.UI.Shell.Standalone.TabWell),
// in WinForms: composes the product's components, shows the main window with its toolbar and the document tabs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using JetBrains.ActionManagement;
using JetBrains.Application;
using JetBrains.Application.BuildScript.Application.Zones;
using JetBrains.Application.BuildScript.Install.Launcher;
using JetBrains.Application.Environment;
using JetBrains.Application.Parts;
using JetBrains.Common.UI.Shell.Standalone.TabWell;
using JetBrains.DataFlow;
using JetBrains.DotTrace.DataStructures;
using JetBrains.Profiler.Editor.Windows.ViewModel.Interface;
using JetBrains.Standalone.TabWell.StdApplicationUI.Docking;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.Standalone.TabWell.Shell.Host
{
  public static class LauncherTabWell
  {
    public static int MainMethod(StandaloneLauncherHostArtifact artifact, string[] args)
    {
      var lifetime = new Lifetime();
      var container = Compose(lifetime, artifact.Zone);
      var trait = container.TryGetComponent<IStandaloneApplicationTrait>();
      if (args.Length > 0)
      {
        Console.Write(trait.CommandLineHelpText);
        return 0;
      }

      if (trait.IsSingleInstanceStandaloneProduct)
      {
        // A named mutex is not shared between processes under Mono: a loopback port derived from the name is.
        var name = container.TryGetComponent<DotTraceBaseProductInfo>().ProductPresentableName;
        var listener = new TcpListener(IPAddress.Loopback, 49152 + name.Sum(c => c) % 16384);
        try
        {
          listener.Start();
        }
        catch (SocketException)
        {
          Console.WriteLine(name + " is already running.");
          return 1;
        }
        lifetime.AddAction(listener.Stop);
      }

      System.Windows.Forms.Application.Run(CreateMainWindow(lifetime, container));
      return 0;
    }

    /// <summary>
    /// One container over the zone's assembly and the shell's: its environment and shell components in the zones that are on.
    /// </summary>
    public static ComponentContainer Compose(Lifetime lifetime, ZonePart zone)
    {
      var types = zone.ZoneType.Assembly.GetTypes().Concat(typeof(LauncherTabWell).Assembly.GetTypes()).ToList();
      var zones = types.Where(type => type.IsDefined(typeof(ZoneActivatorAttribute), false))
        .Select(type => (IActivateBase) Activator.CreateInstance(type))
        .Where(activator => activator.ActivatorEnabled())
        .SelectMany(activator => activator.GetType().GetInterfaces())
        .Where(type => type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IActivate<>))
        .Select(type => type.GetGenericArguments()[0]).ToList();
      var catalog = types.Where(type => type.GetCustomAttributes<ComponentAttribute>(false)
        .Any(a => (a is ShellComponentAttribute || a is EnvironmentComponentAttribute) && (a.Zone == null || zones.Contains(a.Zone))));
      return new ComponentContainer(null, catalog).Register(lifetime);
    }

    public static Form CreateMainWindow(Lifetime lifetime, ComponentContainer container)
    {
      container.Compose();
      var info = container.TryGetComponent<DotTraceBaseProductInfo>();
      var trait = container.TryGetComponent<IStandaloneApplicationTrait>();
      var documents = container.TryGetComponent<DocumentWindowManager>();
      var form = new MainWindow {Text = info.ProductPresentableName, Icon = info.ProductIcon, Size = new Size(800, 600)};
      var toolbar = new ToolStrip();
      form.Shortcuts[Keys.Control | Keys.F4] = documents.CloseActiveWindow;

      var types = trait.GetType().Assembly.GetTypes();
      var mainToolbar = types.Single(type => type.Name == trait.MainToolbarActionID);
      var actions = types.Where(typeof(IInsertFirst<>).MakeGenericType(mainToolbar).IsAssignableFrom)
        .SelectMany(group => group.GetConstructors().Single().GetParameters())
        .Select(parameter => (IExecutableAction) Activator.CreateInstance(parameter.ParameterType));
      foreach (var action in actions)
      {
        var attribute = action.GetType().GetCustomAttribute<ActionAttribute>();
        Action execute = () =>
        {
          if (action.Update(container, new ActionPresentation(), null))
            action.Execute(container, null);
        };
        toolbar.Items.Add(attribute.Text, null, (sender, args) => execute());
        foreach (var shortcut in attribute.IdeaShortcuts)
          form.Shortcuts[(Keys) Enum.Parse(typeof(Keys), shortcut.Replace('+', ','))] = execute;
      }

      form.Controls.Add(documents.Tabs);
      form.Controls.Add(toolbar);
      form.FormClosed += (sender, args) => lifetime.Terminate();
      return form;
    }

    private class MainWindow : Form
    {
      public readonly Dictionary<Keys, Action> Shortcuts = new Dictionary<Keys, Action>();

      protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
      {
        if (!Shortcuts.TryGetValue(keyData, out var handler))
          return base.ProcessCmdKey(ref msg, keyData);
        handler();
        return true;
      }
    }
  }
}

namespace JetBrains.Standalone.TabWell.StdApplicationUI.Docking
{
  public class FramedDocumentWindow : TabPage
  {
    internal readonly Lifetime Lifetime;

    internal FramedDocumentWindow(Lifetime lifetime)
    {
      Lifetime = lifetime;
    }

    public string Title
    {
      get { return Text; }
      set { Text = value; }
    }

    public string ToolTip
    {
      get { return ToolTipText; }
      set { ToolTipText = value; }
    }

    public void Activate(bool focus)
    {
      ((TabControl) Parent).SelectedTab = this;
    }
  }
}

namespace JetBrains.Common.UI.Shell.Standalone.TabWell
{
  [ShellComponent]
  public class DocumentWindowManager
  {
    public readonly TabControl Tabs = new TabControl {Dock = DockStyle.Fill, ShowToolTips = true};

    /// <summary>
    /// Opens a tab showing what <paramref name="buildContent"/> returns; the tab closes when its lifetime,
    /// nested in <paramref name="lifetime"/>, ends.
    /// </summary>
    public void ShowContent(Lifetime lifetime, Func<Lifetime, FramedDocumentWindow, object> buildContent)
    {
      var window = new FramedDocumentWindow(new Lifetime(lifetime));
      Tabs.TabPages.Add(window);
      window.Lifetime.AddAction(() => Tabs.TabPages.Remove(window));
      window.Tag = buildContent(window.Lifetime, window);

      // The wrappers' views were WPF templates presenting their ViewModel, the configurator's: show its fields instead.
      var viewModel = (ConfiguratorViewModel) window.Tag.GetType().GetProperty("ViewModel").GetValue(window.Tag);
      var save = new Button {Text = "Save", Dock = DockStyle.Bottom};
      save.Click += (sender, args) => viewModel.Accept();
      window.Controls.Add(new PropertyGrid {SelectedObject = viewModel.Configuration, Dock = DockStyle.Fill});
      window.Controls.Add(save);
    }

    public void CloseActiveWindow()
    {
      (Tabs.SelectedTab as FramedDocumentWindow)?.Lifetime.Terminate();
    }
  }
}
