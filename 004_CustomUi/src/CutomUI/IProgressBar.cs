namespace M4
{
    /// <summary>
    /// What a long download reports its progress through (M4's FeedsDataDownloader): steps added
    /// as the work is found, one step or several at a time counted as done. CutomUI.ctlProgressBar
    /// implements it, so it is declared here beside that control.
    /// </summary>
    public interface IProgressBar
    {
        void AddStepsCount(int count);

        void GoToNextStep();

        void IncrementStepsProgress(int count);
    }
}
