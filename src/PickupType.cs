/// <summary>
/// Two pickup kinds, Health and ExtraScore, numbered 0 and 1 in order.
/// </summary>
public enum PickupType
{
	Health,
	ExtraScore
}
