/// <summary>
/// Three-valued gender setting where zero stands for unknown.
/// </summary>
public enum AdGender
{
  UNKNOWN = 0,
  MALE = 1,
  FEMALE = 2
}
