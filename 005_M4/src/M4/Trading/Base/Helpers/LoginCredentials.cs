/*
 * Base login-credential object that any property change marks as changed and announces through
 * PropertyChanged; IsValid is always true unless a subclass overrides it.
 */
namespace M4.Trading.Base.Helpers
{
    public class LoginCredentials : ILoginCredentials, System.ComponentModel.INotifyPropertyChanged
    {
        [System.ComponentModel.Browsable(false)]
        public virtual bool IsValid
        {
            get { return true; }
        }
		
		[System.ComponentModel.Browsable(false)]
        public bool Changed { get; set; }
		
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // The flag is set before subscribers are notified and is never cleared here.
            Changed = true;
			PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
