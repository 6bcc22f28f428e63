using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace M4
{
    /// <summary>
    /// A market-data feed the DataManager registers under FeedKey and logs in to.
    /// </summary>
    public interface IDataFeed
    {
        string FeedKey { get; }
        int Order { get; }
        bool CanBeSelected { get; set; }
        Image MiniLogo { get; }
        UserControl LoginControl { get; }
        FeedModuleStatus ModuleStatus { get; }
        FeedStatus Status { get; }
        bool LoggedIn { get; }
        bool Disposed { get; }
        string SignUpUrl { get; set; }

        /// <summary>
        /// Feed key and whether the connection is up.
        /// </summary>
        event Action<string, bool> OnConnectionChanged;

        /// <summary>
        /// onLogined gets an empty string on success, else the error text.
        /// </summary>
        Task Login(Action<string> onLogined);

        void StopData();
    }
}
