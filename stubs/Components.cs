// Stand-in for the JetBrains platform's component model (JetBrains.Application, .Parts, .Environment, .DataContext):
// component attributes, zone activation, the application trait and a container with constructor injection.
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application.DataContext;
using JetBrains.Application.Parts;
using JetBrains.UI.RichText;

namespace JetBrains.Application.Parts
{
  [AttributeUsage(AttributeTargets.Class)]
  public class ComponentAttribute : Attribute
  {
    /// <summary>
    /// The zone that must be on for the component to load; null when it always loads.
    /// </summary>
    public Type Zone { get; set; }
  }

  /// <summary>
  /// Resolves a constructor's parameters by type: registered instances first, then the catalog, then the parent.
  /// </summary>
  public class ComponentContainer : IDataContext
  {
    private readonly ComponentContainer myParent;
    private readonly List<Type> myCatalog;
    private readonly List<object> myInstances = new List<object>();

    public ComponentContainer(ComponentContainer parent, IEnumerable<Type> catalog)
    {
      myParent = parent;
      myCatalog = catalog.ToList();
      myInstances.Add(this);
    }

    public ComponentContainer Register(object instance)
    {
      myInstances.Add(instance);
      return this;
    }

    public ComponentContainer Compose()
    {
      foreach (var type in myCatalog)
        TryGet(type);
      return this;
    }

    public T TryGetComponent<T>() where T : class
    {
      return (T) TryGet(typeof(T));
    }

    private object TryGet(Type type)
    {
      var instance = myInstances.FirstOrDefault(type.IsInstanceOfType);
      if (instance != null)
        return instance;

      var implementation = myCatalog.FirstOrDefault(type.IsAssignableFrom);
      if (implementation == null)
        return myParent?.TryGet(type);

      var constructor = implementation.GetConstructors().Single();
      instance = constructor.Invoke(constructor.GetParameters().Select(parameter => TryGet(parameter.ParameterType)).ToArray());
      myInstances.Add(instance);
      return instance;
    }
  }
}

namespace JetBrains.Application
{
  public class ShellComponentAttribute : ComponentAttribute
  {
  }

  public interface IStandaloneApplicationTrait
  {
    RichText CommandLineHelpText { get; }
    bool IsSingleInstanceStandaloneProduct { get; }
    string MainMenuActionID { get; }
    string MainToolbarActionID { get; }
  }
}

namespace JetBrains.Application.DataContext
{
  public interface IDataContext
  {
    T TryGetComponent<T>() where T : class;
  }
}

namespace JetBrains.Application.Environment
{
  public class EnvironmentComponentAttribute : ComponentAttribute
  {
  }

  [AttributeUsage(AttributeTargets.Class)]
  public class ZoneActivatorAttribute : Attribute
  {
  }

  public interface IActivateBase
  {
    bool ActivatorEnabled();
  }

  public interface IActivate<TZone> : IActivateBase
  {
  }

  [EnvironmentComponent]
  public class HostInfo
  {
  }
}
