/// <summary>
/// Horizontal placement choice: centred, left or right; centred is zero.
/// </summary>
public enum AdHorizontalPosition
{
  CENTER_HORIZONTAL = 0,
  LEFT = 1,
  RIGHT = 2
}
