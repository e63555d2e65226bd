using UnityEngine;

/// <summary>
/// Receives clicks from MouseDown, which looks it up on its handler object. The position is the
/// click in world coordinates.
/// </summary>
public interface IMouseHandler
{
    void MouseDown(Vector2 position);
}
