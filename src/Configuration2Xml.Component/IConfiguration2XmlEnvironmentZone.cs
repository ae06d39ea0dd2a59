namespace JetBrains.dotTrace.Configuration2Xml.BuildScript
{
  /// <summary>
  /// The zone of the Configuration2Xml product.
  /// </summary>
  public interface IConfiguration2XmlEnvironmentZone
  {
  }
}
