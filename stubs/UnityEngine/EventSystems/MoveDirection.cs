// Stand-in for UnityEngine.EventSystems.MoveDirection (Unity engine): the direction of a UI move.
namespace UnityEngine.EventSystems
{
    public enum MoveDirection
    {
        Left,
        Up,
        Right,
        Down
    }
}
