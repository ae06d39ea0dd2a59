/*
 * This action is bound to Control+O. It lets the user pick a file through the shared dialog
 * component and passes the chosen path, if the file exists, to the configuration manager for
 * editing.
 */
using System;
using JetBrains.ActionManagement;
using JetBrains.Application.DataContext;
using JetBrains.dotTrace.Configuration2Xml.Product.Components;
using JetBrains.UI.ActionsRevised;
using JetBrains.Util;

namespace JetBrains.dotTrace.Configuration2Xml.Product.Actions
{
  [Action("Open Config", Id = 5944,
    IdeaShortcuts = new[] {"Control+O"},
    VsShortcuts = new[] {"Control+O"})]
  public class OpenConfigAction : IExecutableAction
  {
    public const string Id = "OpenConfig";

    #region Implementation of IActionWithUpdate

    public bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate)
    {
      return context.TryGetComponent<ConfigurationManager>() != null;
    }

    #endregion

    #region Implementation of IActionWithExecute

    public void Execute(IDataContext context, DelegateExecute nextExecute)
    {
      var manager = context.TryGetComponent<ConfigurationManager>();
      if (manager == null)
        return;

      var dialog = context.TryGetComponent<SaveOpenFileDialogComponent>();
      if (dialog == null)
        return;

      var openPath = dialog.GetOpenFile();
      // GetOpenFile already returns null for cancelled or nonexistent choices. This test repeats
      // the existence check, so a file removed after it was selected is also skipped.
      if (openPath.IsNullOrEmpty() || !openPath.ExistsFile)
        return;

      // Reached only when a manager, a dialog component and an existing file were all found. Any
      // missing step ends the action silently.
      manager.EditConfig(openPath);
    }

    #endregion
  }
}
