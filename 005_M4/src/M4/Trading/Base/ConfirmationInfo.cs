namespace M4.Trading.Base
{
    /// <summary>
    /// Options for how a confirmation is announced, as popup and/or sound.
    /// </summary>
    public class ConfirmationInfo
    {
        /// <summary>
        /// popup message is shown
        /// </summary>
        public bool IsPopupEnabled { get; set; } = true;

        /// <summary>
        /// audio message is played
        /// </summary>
        public bool IsSoundEnabled { get; set; }

        /// <summary>
        /// file name that will be played in case IsSoundEnabled == true
        /// </summary>
        public string SoundFileName { get; set; }

        public ConfirmationInfo(){}

        public ConfirmationInfo(bool isPopupEnabled, bool isSoundEnabled, string soundFileName)
        {
            IsPopupEnabled = isPopupEnabled;
            IsSoundEnabled = isSoundEnabled;
            SoundFileName = soundFileName;
        }

        /// <summary>
        /// Shallow copy; all members are value types or immutable strings, so the copy is
        /// independent.
        /// </summary>
        public ConfirmationInfo Clone()
        {
            return (ConfirmationInfo) MemberwiseClone();
        }
    }
}
