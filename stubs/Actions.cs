// Stand-in for the JetBrains platform's actions (JetBrains.UI.ActionsRevised, JetBrains.ActionManagement)
// and rich text (JetBrains.UI.RichText): what the toolbar's groups and actions declare and implement.
using System;
using JetBrains.ActionManagement;
using JetBrains.Application.DataContext;

namespace JetBrains.UI.ActionsRevised
{
  public enum ActionGroupInsertStyles
  {
    AsFirstMainGroup,
    FirstOpt
  }

  [AttributeUsage(AttributeTargets.Class)]
  public class ActionAttribute : Attribute
  {
    public ActionAttribute(string text)
    {
      Text = text;
    }

    public string Text { get; }
    public int Id { get; set; }
    public string[] IdeaShortcuts { get; set; }
    public string[] VsShortcuts { get; set; }
  }

  [AttributeUsage(AttributeTargets.Class)]
  public class ActionGroupAttribute : Attribute
  {
    public ActionGroupAttribute(ActionGroupInsertStyles insertStyles)
    {
    }

    public int Id { get; set; }
    public string Text { get; set; }
  }

  public interface IAction
  {
  }

  /// <summary>
  /// A group that puts its actions, its constructor's parameters, first into <typeparamref name="TGroup"/>.
  /// </summary>
  public interface IInsertFirst<TGroup>
  {
  }

  public interface IExecutableAction : IAction
  {
    bool Update(IDataContext context, ActionPresentation presentation, DelegateUpdate nextUpdate);
    void Execute(IDataContext context, DelegateExecute nextExecute);
  }
}

namespace JetBrains.ActionManagement
{
  public class ActionPresentation
  {
  }

  public delegate bool DelegateUpdate();

  public delegate void DelegateExecute();
}

namespace JetBrains.UI.RichText
{
  public class RichText
  {
    private readonly string myText;

    public RichText(string text)
    {
      myText = text;
    }

    public static implicit operator RichText(string text) => new RichText(text);

    public override string ToString()
    {
      return myText;
    }
  }
}
