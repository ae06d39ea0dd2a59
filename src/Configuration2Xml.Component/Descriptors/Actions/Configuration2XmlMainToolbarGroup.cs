/*
 * Declares an empty action group that is inserted as the first main toolbar group, so product
 * groups can attach to it.
 */
using JetBrains.UI.ActionsRevised;

namespace JetBrains.dotTrace.Configuration2Xml.Descriptors.Actions
{
  [ActionGroup(ActionGroupInsertStyles.AsFirstMainGroup, Id = 2975, Text = "Main toolbar")]
  public class Configuration2XmlMainToolbarGroup : IAction
  {
  }
}
