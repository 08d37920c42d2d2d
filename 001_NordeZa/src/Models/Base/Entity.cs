/*
 * Base for the persisted models: an integer Id and a TimeStamp, change notification that funnels
 * every name into one OnPropertyChanged path, and equality by Id once both sides carry a nonzero
 * Id.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NordeZa.Models.Base
{
    public partial class Entity
    {
        public int Id { get; set; }
        public long TimeStamp { get; set; }

        /// <summary>
        /// NotifyPropertyChanged and RaisePropertyChanged are pass-throughs; both end in
        /// OnPropertyChanged, which wraps the name in PropertyChangedEventArgs for the overload
        /// that takes them.
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName)
        {
            RaisePropertyChanged(propertyName);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (!(obj is Entity other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Id 0 counts as unassigned. Two distinct objects that both have Id 5 are equal, but
            // if either Id is 0 the base Equals decides.
            if (this.Id != 0 && other.Id != 0)
            {
                return (this.Id == other.Id);
            }

            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Mirrors Equals: a nonzero Id yields the Id's own hash, so equal entities hash
                // alike. The hash changes when Id goes from 0 to a nonzero value.
                if (Id != 0)
                {
                    return Id.GetHashCode();
                }

                return base.GetHashCode();
            }
        }
    }
}
