// Stand-in for CefSharp (Chromium Embedded Framework for .NET): Cef, the browser and frame
// interfaces and the event arguments the M4 code handles.
// Plain stand-in: there is no browser engine here. Written from the callers in 005_M4.
using System;
using System.Threading.Tasks;

namespace CefSharp
{
    public enum CefErrorCode
    {
        None = 0,
        Failed = -2,
        Aborted = -3,
        ConnectionRefused = -102,
        NameNotResolved = -105,
    }

    public abstract class CefSettingsBase { }

    public static class Cef
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>Marks CEF as set up; like CEF it may be done once per process.</summary>
        public static bool Initialize(CefSettingsBase settings)
        {
            if (IsInitialized)
                return false;
            IsInitialized = true;
            return true;
        }
    }

    public class JavascriptResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }

    public interface IBrowser
    {
        bool CanGoBack { get; }
        bool CanGoForward { get; }
        bool IsDisposed { get; }
        void GoBack();
        void GoForward();
    }

    public interface IFrame
    {
        bool IsDisposed { get; }
        string Url { get; }
        Task<JavascriptResponse> EvaluateScriptAsync(string script, string scriptUrl = "about:blank", int startLine = 1, TimeSpan? timeout = null);
    }

    public class AddressChangedEventArgs : EventArgs
    {
        public AddressChangedEventArgs(string address) { Address = address; }
        public string Address { get; }
    }

    public class IsBrowserInitializedChangedEventArgs : EventArgs
    {
        public IsBrowserInitializedChangedEventArgs(bool isBrowserInitialized) { IsBrowserInitialized = isBrowserInitialized; }
        public bool IsBrowserInitialized { get; }
    }

    public class LoadingStateChangedEventArgs : EventArgs { }

    public class FrameLoadStartEventArgs : EventArgs { }

    public class FrameLoadEndEventArgs : EventArgs
    {
        public FrameLoadEndEventArgs(IBrowser browser, IFrame frame) { Browser = browser; Frame = frame; }
        public IBrowser Browser { get; }
        public IFrame Frame { get; }
    }

    public class LoadErrorEventArgs : EventArgs
    {
        public LoadErrorEventArgs(CefErrorCode errorCode, string errorText, string failedUrl)
        {
            ErrorCode = errorCode; ErrorText = errorText; FailedUrl = failedUrl;
        }
        public CefErrorCode ErrorCode { get; }
        public string ErrorText { get; }
        public string FailedUrl { get; }
    }
}
