/*
 * Wraps a single root object as the top of a tree for data binding. The constructor rejects null
 * and seeds a bindable collection with one ObjectViewModel for it.
 */
using Caliburn.Micro;
using Gemini.Framework.ObjectTree;
using System;

namespace Gemini.Framework.ObjectTree
{
    public class ObjectTreeViewModel : PropertyChangedBase
    {
        readonly IObservableCollection<ObjectViewModel> _firstGeneration;
        public ObjectTreeViewModel(object rootObject)
        {
            if (rootObject == null) throw new ArgumentNullException(nameof(rootObject));

            this._firstGeneration = new BindableCollection<ObjectViewModel>();
            // FirstGeneration therefore starts with exactly one item, and Caliburn.Micro's
            // BindableCollection raises change notifications for items added later.
            this.FirstGeneration.Add(new ObjectViewModel(rootObject));
        }

        public IObservableCollection<ObjectViewModel> FirstGeneration 
        {
            get => _firstGeneration ?? throw new InvalidOperationException($"The value of property '{nameof(ObjectTreeViewModel)}.{nameof(FirstGeneration)}' was null.");
        }
    }
}
