/// <summary>
/// The particle form of a ranged monster's shot; it lands its hit as RemoteMonsterAttackAni does.
/// </summary>
public class RemoteMonsterAttackFx : RemoteMonsterAttackAni
{
}
