/// <summary>
/// Contract for objects that expose a Restart and a Shutdown operation.
/// </summary>
public interface IRecycle
{
    #region Methods

    void Restart();

    void Shutdown();

    #endregion
}
