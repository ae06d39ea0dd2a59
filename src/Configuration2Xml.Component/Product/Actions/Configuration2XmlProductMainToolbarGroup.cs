/*
 * Inserts itself first into the main toolbar group and lists the create and open actions as
 * constructor parameters. The constructor body does nothing with them.
 */
using JetBrains.dotTrace.Configuration2Xml.Descriptors.Actions;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.dotTrace.Configuration2Xml.Product.Actions
{
  [ActionGroup(ActionGroupInsertStyles.FirstOpt)]
  public class Configuration2XmlProductMainToolbarGroup
    : IAction
      , IInsertFirst<Configuration2XmlMainToolbarGroup>
  {
    public Configuration2XmlProductMainToolbarGroup(CreateNewConfigAction create, OpenConfigAction open) {}
  }
}
