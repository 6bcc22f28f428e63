namespace CommonObjects
{
    /// <summary>
    /// Processing state of a custodial data file, stored by name in the file status on the server.
    /// </summary>
    public enum Status
    {
        Unprocesed,
        WIP,
        Completed
    }
}
