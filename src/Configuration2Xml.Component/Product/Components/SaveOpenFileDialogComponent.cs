/*
 * Shows modal Windows Forms dialogs for opening and saving XML files and converts the chosen name
 * to a FileSystemPath. It returns null when the user does not confirm the dialog or, on open, when
 * the chosen path is unusable.
 */
using System.Windows.Forms;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Util;

namespace JetBrains.dotTrace.Configuration2Xml.Product.Components
{
  [ShellComponent]
  public class SaveOpenFileDialogComponent
  {
    /// <summary>
    /// Display text and pattern pairs separated by bars: XML files first, then all files.
    /// </summary>
    private const string Filter = "Xml files (*.xml)|*.xml|All files (*.*)|*.*";

    [CanBeNull]
    public FileSystemPath GetOpenFile()
    {
      var dialog = new OpenFileDialog {
        CheckFileExists = true,
        AddExtension = false,
        ValidateNames = true,
        Multiselect = false,
        RestoreDirectory = true,
        Filter = Filter};

      if (dialog.ShowDialog() != DialogResult.OK)
        return null;

      var path = FileSystemPath.TryParse(dialog.FileName);
      // Relative and nonexistent paths are rejected too, so callers get either null or an absolute
      // path to an existing file.
      if (path.IsNullOrEmpty() || !path.IsAbsolute || !path.ExistsFile)
        return null;

      return path;
    }

    [CanBeNull]
    public FileSystemPath GetSaveFile()
    {
      var dialog = new SaveFileDialog {
        AddExtension = true,
        ValidateNames = true,
        RestoreDirectory = true,
        Filter = Filter};

      if (dialog.ShowDialog() != DialogResult.OK)
        return null;

      // Unlike opening, the result is checked only by parsing, because the file being saved may
      // not exist yet. Callers such as SaveConfiguration test it for null or empty.
      return FileSystemPath.TryParse(dialog.FileName);
    }
  }
}
