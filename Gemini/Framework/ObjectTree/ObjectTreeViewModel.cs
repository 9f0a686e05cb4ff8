/*
 * Holds the top level of an object tree, which starts with exactly one entry wrapping the root
 * object passed to the constructor. The collection is a Caliburn.Micro BindableCollection, so
 * views bound to FirstGeneration are notified when entries are added or removed.
 */
using System;
using Caliburn.Micro;

namespace Gemini.Framework.ObjectTree
{
    public class ObjectTreeViewModel : PropertyChangedBase
    {
        readonly IObservableCollection<ObjectViewModel> firstGeneration;

        public IObservableCollection<ObjectViewModel> FirstGeneration => firstGeneration ?? throw new InvalidOperationException("[NullGuard] Return value of property 'Caliburn.Micro.IObservableCollection`1<Gemini.Framework.ObjectTree.ObjectViewModel> Gemini.Framework.ObjectTree.ObjectTreeViewModel::FirstGeneration()' is null.");

        public ObjectTreeViewModel(object rootObject)
        {
            if (rootObject == null)
            {
                throw new ArgumentNullException(nameof(rootObject), "[NullGuard] rootObject is null.");
            }

            firstGeneration = new BindableCollection<ObjectViewModel>();
            FirstGeneration.Add(new ObjectViewModel(rootObject));
        }
    }
}
