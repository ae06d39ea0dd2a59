/*
 * This action is bound to Control+N in both shortcut schemes. It asks the configuration manager
 * found in the data context to create a new configuration, and is available only when a manager is
 * present.
 */
using JetBrains.ActionManagement;
using JetBrains.Application.DataContext;
using JetBrains.dotTrace.Configuration2Xml.Product.Components;
using JetBrains.UI.ActionsRevised;

namespace JetBrains.dotTrace.Configuration2Xml.Product.Actions
{
  [Action("Create New Config", Id = 1243,
    IdeaShortcuts = new[] {"Control+N"},
    VsShortcuts = new[] {"Control+N"}
  )]
  public class CreateNewConfigAction : IExecutableAction
  {
    public const string Id = "CreateNewConfig";

    #region Implementation of IActionWithUpdate

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      // Availability depends only on whether the context supplies a ConfigurationManager. The
      // presentation and the next-update delegate are not used.
      return context.TryGetComponent<ConfigurationManager>() != null;
    }

    #endregion

    #region Implementation of IActionWithExecute

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var manager = context.TryGetComponent<ConfigurationManager>();
      // The manager is null-checked again, so executing without one does nothing instead of
      // throwing.
      if (manager != null)
        manager.CreateNewConfig();
    }

    #endregion
  }
}
