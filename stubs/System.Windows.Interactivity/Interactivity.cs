// Stand-in for System.Windows.Interactivity (Blend SDK behaviours), not served: Behavior, Behavior<T>,
// BehaviorCollection and Interaction.GetBehaviors as 016 uses them. Adding a behaviour to an element's
// collection attaches it (AssociatedObject, OnAttached); removing it detaches it (OnDetaching).
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media.Animation;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactivity", "System.Windows.Interactivity")]

namespace System.Windows.Interactivity
{
    public abstract class Behavior : Animatable
    {
        public DependencyObject AssociatedObject { get; private set; }
        protected virtual void OnAttached() { }
        protected virtual void OnDetaching() { }
        /// <summary>
        /// Attaches with no check here; the library's Behavior throws when it is already attached
        /// to another object, and Behavior&lt;T&gt; throws when the object is not a T.
        /// </summary>
        internal void Attach(DependencyObject dependencyObject) { AssociatedObject = dependencyObject; OnAttached(); }
        internal void Detach() { OnDetaching(); AssociatedObject = null; }
        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        public new T AssociatedObject => (T)base.AssociatedObject;
    }

    public sealed class BehaviorCollection : Collection<Behavior>
    {
        readonly DependencyObject owner;
        internal BehaviorCollection(DependencyObject owner) { this.owner = owner; }
        protected override void InsertItem(int index, Behavior item) { base.InsertItem(index, item); item.Attach(owner); }
        protected override void RemoveItem(int index) { this[index].Detach(); base.RemoveItem(index); }
    }

    public static class Interaction
    {
        static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached(
            "ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null) obj.SetValue(BehaviorsProperty, behaviors = new BehaviorCollection(obj));
            return behaviors;
        }
    }
}
