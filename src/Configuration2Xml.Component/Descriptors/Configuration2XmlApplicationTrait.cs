/*
 * Describes the standalone application to the environment: a single-instance product with a short
 * usage text, no main menu, and a main toolbar identified by the toolbar group's type name.
 */
using JetBrains.Application;
using JetBrains.Application.Environment;
using JetBrains.dotTrace.Configuration2Xml.Descriptors.Actions;
using JetBrains.UI.RichText;

namespace JetBrains.dotTrace.Configuration2Xml.Descriptors
{
  [EnvironmentComponent]
  public class Configuration2XmlApplicationTrait : IStandaloneApplicationTrait
  {
    #region Implementation of IApplicationTrait

    public RichText CommandLineHelpText
    {
      get { return "Usage:\nConfiguration2Xml.exe\n\n"; }
    }

    public bool IsSingleInstanceStandaloneProduct
    {
      get { return true; }
    }

    public string MainMenuActionID { get { return null; } }

    /// <summary>
    /// The ID is the type's short name, so renaming the group class changes this ID.
    /// </summary>
    public string MainToolbarActionID { get { return typeof(Configuration2XmlMainToolbarGroup).Name; } }

    #endregion
  }
}
