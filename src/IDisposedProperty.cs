/// <summary>
/// Lets GameObjectPool.DestroyLike reset an object's disposed flag when it goes back to the pool,
/// so that it can be handed out again.
/// </summary>
public interface IDisposedProperty
{
    void SetDisposed(bool value);
}
