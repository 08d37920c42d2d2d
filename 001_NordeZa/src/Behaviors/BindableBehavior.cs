/*
 * Behavior base that keeps a reference to the element it is attached to and copies that element's
 * BindingContext onto itself, both at attach time and on every later change, so bindings declared
 * on the behavior resolve against the element's view model.
 */
using System;
using Xamarin.Forms;

namespace NordeZa.Behaviors
{
    public class BindableBehavior<T> : Behavior<T> where T : BindableObject
    {
        private T _AssociatedObject;
        public T AssociatedObject
        {
            get { return _AssociatedObject; }
            private set
            {
                if (Equals(_AssociatedObject, value)) return;
                _AssociatedObject = value;
                OnPropertyChanged();
            }
        }

        protected override void OnAttachedTo(T bindable)
        {
            base.OnAttachedTo(bindable);
            AssociatedObject = bindable;

            // A null context is not copied on attach; the change handler later copies whatever the
            // element has, null included.
            if (bindable.BindingContext != null)
                BindingContext = bindable.BindingContext;

            bindable.BindingContextChanged += OnBindingContextChanged;
        }

        void OnBindingContextChanged(object sender, EventArgs e)
        {
            OnBindingContextChanged();
        }

        protected override void OnDetachingFrom(T bindable)
        {
            bindable.BindingContextChanged -= OnBindingContextChanged;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            BindingContext = AssociatedObject.BindingContext;
        }
    }
}
