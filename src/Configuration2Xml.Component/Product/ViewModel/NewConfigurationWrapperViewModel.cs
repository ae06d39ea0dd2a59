using System.ComponentModel;

namespace JetBrains.dotTrace.Configuration2Xml.Product.ViewModel
{
  /// <summary>
  /// View model for new configuration.
  /// </summary>
  public class NewConfigurationWrapperViewModel : INotifyPropertyChanged
  {
    /// <summary>
    /// This is the only way to build the wrapper. Its type marks a new configuration, as distinct
    /// from an edited one.
    /// </summary>
    public static NewConfigurationWrapperViewModel Wrap(object model) => new NewConfigurationWrapperViewModel(model);

    private NewConfigurationWrapperViewModel(object viewModel)
    {
      ViewModel = viewModel;
    }

    /// <summary>
    /// This holds the opaque view model from BuildNewLocalConfigurationViewModel. It is set once,
    /// so PropertyChanged is never raised.
    /// </summary>
    public object ViewModel { get; private set; }

    #region Implementation of INotifyPropertyChanged

    // Suppress warning as there is no need to use this event
#pragma warning disable 67
    public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore 67

    #endregion
  }
}
