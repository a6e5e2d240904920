using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace IXRIRIX.Presentation.ViewModels
{
    /// <summary>
    /// The base of the view models: raises PropertyChanged, and knows which owners (fragments)
    /// have it active.
    /// </summary>
    public class ViewModelWithLifecycle : INotifyPropertyChanged
    {
        private readonly HashSet<IOwner> _owners = new HashSet<IOwner>();

        public interface IOwner
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void Activate(IOwner owner) => this._owners.Add(owner);

        public void Deactivate(IOwner owner) => this._owners.Remove(owner);

        /// <summary>Stores the value and raises PropertyChanged when it differs from the old one.</summary>
        protected void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
