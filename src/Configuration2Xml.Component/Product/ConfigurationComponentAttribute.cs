/*
 * A component attribute applied to classes such as the pipeline, view model provider and window.
 * The implicit-use marker keeps those classes from being reported as unused.
 */
using System;
using JetBrains.Annotations;
using JetBrains.Application.Parts;

namespace JetBrains.dotTrace.Configuration2Xml.Product
{
  [MeansImplicitUse]
  [AttributeUsage(AttributeTargets.Class)]
  public class ConfigurationComponentAttribute : ComponentAttribute
  {
  }
}
