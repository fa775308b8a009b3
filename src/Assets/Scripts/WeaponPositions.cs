/// <summary>
/// Weapon side to fire: Primary by left click or right trigger, Secondary by right click or left
/// trigger.
/// </summary>
public enum WeaponPositions {
	None,
	Primary,
	Secondary
}
