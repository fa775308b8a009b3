/// <summary>
/// Kinds of projectile; None is first, so it is the default.
/// </summary>
public enum ProjectileTypes {
	None,
	Bullet,
	Missile
}
