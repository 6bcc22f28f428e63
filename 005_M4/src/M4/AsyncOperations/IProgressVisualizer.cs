namespace M4.AsyncOperations
{
    /// <summary>
    /// What a long run started through ProgressWorker reports its progress to: the title and the
    /// current action, the range and position of the progress, and whether the user asked to
    /// cancel. Complete ends the display. The calls come from the worker's thread.
    /// </summary>
    public interface IProgressVisualizer
    {
        bool CancelReqested { get; }

        void SetProgressTitle(string title);

        void SetProgressAction(string action);

        void InitProgress(int minimum, int maximum);

        void ReportProgress(int value);

        void Complete();
    }
}
