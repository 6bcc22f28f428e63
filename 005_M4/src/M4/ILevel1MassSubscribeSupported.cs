namespace M4
{
    /// <summary>
    /// A level 1 feed that takes many symbols in one request.
    /// </summary>
    public interface ILevel1MassSubscribeSupported
    {
        void Subscribe(string[] symbols);

        void UnSubscribe(string[] symbols);
    }
}
