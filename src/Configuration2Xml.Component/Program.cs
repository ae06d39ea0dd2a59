/*
 * Hands the command line to the Configuration2Xml launcher and returns that launcher's exit code.
 */
using System;
using JetBrains.dotTrace.Configuration2Xml.Descriptors;

namespace JetBrains.dotTrace.Configuration2Xml
{
  public static class Program
  {
    [STAThread]
    public static int Main(string[] args)
    {
      return Configuration2XmlInstaller.Configuration2XmlLauncher(null).Run(args);
    }
  }
}
