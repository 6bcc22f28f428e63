/*
 * Creates its ProgressDialog by passing the construction to AsyncHelper.Send, together with an
 * operation from the main form's CreateUIAsyncOperation. Every visualizer it hands out then comes
 * from that one dialog, so CreateVisualizer relies on the constructor's delegate having assigned
 * _progressForm.
 */
using M4.AsyncOperations.Controls;

namespace M4.AsyncOperations
{
    public class DefaultProgressService : IProgressService
    {
        #region public Properties

        public DefaultProgressService()
        {
            AsyncHelper.Send(
                frmMain.GInstance.CreateUIAsyncOperation(),
                () => { _progressForm = new ProgressDialog(); });
        }

        #endregion public Properties

        #region public Methods

        public IProgressVisualizer CreateVisualizer(ProgressWorkerParams workerParams)
        {
            return _progressForm.CreateVisualizer(workerParams);
        }

        #endregion public Methods

        #region private Properties

        private ProgressDialog _progressForm;

        #endregion private Properties
    }
}
