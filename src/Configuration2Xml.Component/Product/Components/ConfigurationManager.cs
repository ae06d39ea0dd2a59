/*
 * Opens profiling configurations, new ones or ones read from an XML file, each in its own child
 * component container. The constructor collects the types in this assembly that carry
 * ConfigurationComponentAttribute. Each OpenConfiguration call composes a fresh container from
 * those types over the shell's container. Before composing, it registers a nested lifetime and a
 * ProfileConfigurationGrain that carries the source file and configuration. Ending that nested
 * lifetime, or the manager's own lifetime, ends the configuration.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.Parts;
using JetBrains.DataFlow;
using JetBrains.Profiler.Configuration;
using JetBrains.Util;

namespace JetBrains.dotTrace.Configuration2Xml.Product.Components
{
  [ShellComponent]
  public class ConfigurationManager
  {
    private readonly Lifetime myLifetime;
    private readonly ComponentContainer myContainer;
    private readonly ConfigurationSerializer mySerializer;
    private readonly Type[] myConfigurationComponents;

    public ConfigurationManager(Lifetime lifetime, [NotNull] ComponentContainer container, [NotNull] ConfigurationSerializer serializer)
    {
      myLifetime = lifetime;
      myContainer = container;
      mySerializer = serializer;
      // Only the assembly of the runtime type is scanned, with inherit set to false, so a type
      // gets in only if it carries the attribute itself. The array is built once and reused for
      // every configuration opened.
      myConfigurationComponents = GetType().Assembly.GetTypes().Where(type => type.IsDefined(typeof(ConfigurationComponentAttribute), false)).ToArray();
    }

    public void CreateNewConfig()
    {
      // With both arguments null, the grain carries no source file and no configuration to start
      // from.
      OpenConfiguration(null, null);
    }

    public void EditConfig([NotNull] FileSystemPath configurationFileName)
    {
      var configuration = mySerializer.ReadConfigurationFromXml(configurationFileName);
      // A null result opens nothing and tells the caller nothing; the tests expect this for a file
      // whose root element is not the expected one.
      if (configuration != null)
        OpenConfiguration(configurationFileName, configuration);
    }

    private void OpenConfiguration([CanBeNull] FileSystemPath sourceFileName, [CanBeNull] ProfileConfiguration sourceConfiguration)
    {
      // This lifetime is nested in the manager's, so it ends either through the grain's
      // CloseConfiguration or when the manager's lifetime ends. The same instance goes to the
      // container and to the grain.
      var lifetime = new Lifetime(myLifetime);
      // Registration has to come before Compose so the configuration components' constructors can
      // receive this lifetime and grain. Types this container cannot supply are looked up in the
      // shell container.
      new ComponentContainer(myContainer, myConfigurationComponents)
        .Register(lifetime)
        .Register(new ProfileConfigurationGrain(lifetime, sourceFileName, sourceConfiguration))
        .Compose();
    }
  }
}
