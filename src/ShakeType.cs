/// <summary>
/// Kinds of camera shake; each ShakeSetings entry is keyed by one.
/// </summary>
public enum ShakeType
{
    OnKilled,
    SmallShake,
}
