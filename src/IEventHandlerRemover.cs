/// <summary>
/// Lets GameObjectPool.DestroyLike unsubscribe an object's event handlers when it goes back to
/// the pool.
/// </summary>
public interface IEventHandlerRemover
{
    void RemoveHandler();
}
