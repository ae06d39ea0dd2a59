// Stand-in for the JetBrains platform's annotations, lifetimes, data pipes and utilities (JetBrains.Annotations,
// JetBrains.DataFlow, JetBrains.Common.Util.DataPipes, JetBrains.Util): only what Configuration2Xml calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using JetBrains.Application.Environment;
using JetBrains.DataFlow;

namespace JetBrains.Annotations
{
  [AttributeUsage(AttributeTargets.All)]
  public sealed class NotNullAttribute : Attribute
  {
  }

  [AttributeUsage(AttributeTargets.All)]
  public sealed class CanBeNullAttribute : Attribute
  {
  }

  [AttributeUsage(AttributeTargets.All)]
  public sealed class MeansImplicitUseAttribute : Attribute
  {
  }
}

namespace JetBrains.DataFlow
{
  /// <summary>
  /// Ending a lifetime runs its actions once, newest first; a nested lifetime ends with its parent.
  /// </summary>
  public class Lifetime
  {
    private readonly Stack<Action> myActions = new Stack<Action>();

    public Lifetime()
    {
    }

    public Lifetime(Lifetime parent)
    {
      parent.AddAction(Terminate);
    }

    public bool IsTerminated { get; private set; }

    public void AddAction(Action action)
    {
      if (IsTerminated)
        action();
      else
        myActions.Push(action);
    }

    public void Terminate()
    {
      if (IsTerminated)
        return;
      IsTerminated = true;
      while (myActions.Count > 0)
        myActions.Pop()();
    }
  }
}

namespace JetBrains.Common.Util.DataPipes
{
  public interface IDataProvider<T>
  {
    void Subscribe(Lifetime lifetime, Action<T> handler, bool fireNow);
    IDataProvider<TResult> Transform<TResult>(Func<T, TResult> transform);
  }

  public interface IDataController<T> : IDataProvider<T>
  {
    T Value { get; set; }
  }

  public static class DataProviders
  {
    public static IDataController<T> Create<T>(T value)
    {
      return new DataController<T> {Value = value};
    }

    private class DataController<T> : IDataController<T>
    {
      private T myValue;
      private Action<T> myHandlers = delegate { };

      public T Value
      {
        get { return myValue; }
        set
        {
          myValue = value;
          myHandlers(value);
        }
      }

      public void Subscribe(Lifetime lifetime, Action<T> handler, bool fireNow)
      {
        myHandlers += handler;
        lifetime.AddAction(() => myHandlers -= handler);
        if (fireNow)
          handler(myValue);
      }

      public IDataProvider<TResult> Transform<TResult>(Func<T, TResult> transform)
      {
        var result = new DataController<TResult> {Value = transform(myValue)};
        myHandlers += value => result.Value = transform(value);
        return result;
      }
    }
  }
}

namespace JetBrains.Util
{
  public interface ILogger
  {
  }

  [EnvironmentComponent]
  public class Logger : ILogger
  {
  }

  public class FileSystemPath
  {
    private FileSystemPath(string path)
    {
      FullPath = path;
    }

    public string FullPath { get; }
    public string Name => Path.GetFileName(FullPath);
    public bool IsAbsolute => Path.IsPathRooted(FullPath);
    public bool ExistsFile => File.Exists(FullPath);

    public static FileSystemPath TryParse(string path)
    {
      return new FileSystemPath(path ?? "");
    }

    public byte[] ReadAllBytes()
    {
      return File.ReadAllBytes(FullPath);
    }

    public Stream OpenFileForWriting()
    {
      return File.Create(FullPath);
    }
  }

  public sealed record RelativePath(string Path)
  {
    public static explicit operator RelativePath(string path) => new RelativePath(path);
  }

  public class ByteArrayIcon
  {
    private readonly byte[] myBytes;

    private ByteArrayIcon(byte[] bytes)
    {
      myBytes = bytes;
    }

    public static explicit operator ByteArrayIcon(byte[] bytes) => new ByteArrayIcon(bytes);

    public static explicit operator Icon(ByteArrayIcon icon) => new Icon(new MemoryStream(icon.myBytes));

    public static ByteArrayIcon FromIcon(Icon icon)
    {
      var stream = new MemoryStream();
      icon.Save(stream);
      return new ByteArrayIcon(stream.ToArray());
    }
  }

  public static class UtilExtensions
  {
    public static bool IsNullOrEmpty(this FileSystemPath path)
    {
      return path == null || path.FullPath.Length == 0;
    }

    public static XmlElement SelectSingleElement(this XmlNode node, string name)
    {
      return node.SelectSingleNode(name) as XmlElement;
    }
  }
}

namespace System.Runtime.CompilerServices
{
  internal static class IsExternalInit
  {
  }
}
