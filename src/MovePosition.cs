/// <summary>
/// The next waypoint an NPC moves to. NPCCtl only tests nextMovePos against null, so no member is
/// read yet.
/// </summary>
public class MovePosition
{
}
