/// <summary>
/// Kinds of orb weapon; None is first, so it is the default.
/// </summary>
public enum OrbTypes {
	None,
	MachineGun,
	Missile
}
