namespace M4.AsyncOperations
{
    /// <summary>
    /// Makes the progress display of a run started through ProgressWorker.
    /// </summary>
    public interface IProgressService
    {
        IProgressVisualizer CreateVisualizer(ProgressWorkerParams workerParams);
    }
}
