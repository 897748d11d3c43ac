/// <summary>
/// Dark or light style choice, with DARK as the zero value.
/// </summary>
public enum AdMockupStyle
{
  DARK = 0,
  LIGHT = 1
}
