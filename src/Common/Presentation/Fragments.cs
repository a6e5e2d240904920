using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace IXRIRIX.Common.Presentation
{
    /// <summary>A part of a view that a presenter binds.</summary>
    public interface IFragment
    {
    }

    /// <summary>A fragment made of other fragments, which a presenter binds one by one.</summary>
    public interface ICompoundFragment : IFragment
    {
        IEnumerable<IFragment> Fragments { get; }
    }

    /// <summary>Binds a view's fragments to the data once the view is handed to it.</summary>
    public interface IViewPresenter
    {
        object View { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ViewBehaviourAttribute : Attribute
    {
        public ViewBehaviourAttribute(ViewCreationMethod creationMethod)
        {
            this.CreationMethod = creationMethod;
        }

        public ViewCreationMethod CreationMethod { get; }

        public bool Restorable { get; set; }
    }

    /// <summary>One choice of an enum, with the text a menu shows for it.</summary>
    public class EnumViewModel : INotifyPropertyChanged
    {
        public EnumViewModel(Enum value, string description)
        {
            this.Value = value;
            this.TranslatedDescription = description;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Enum Value { get; }

        public string TranslatedDescription { get; }
    }

    /// <summary>The state a navigation hands to the view it opens: named values.</summary>
    public class StateObject
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public static StateObject New(object id) => new StateObject();

        public StateObject Add(string key, object value)
        {
            this._values[key] = value;
            return this;
        }

        public T Get<T>(string key) where T : class => this._values.TryGetValue(key, out var value) ? value as T : null;
    }
}
