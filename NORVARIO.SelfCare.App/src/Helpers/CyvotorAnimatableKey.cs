using System;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Helpers
{
    /// <summary>
    /// Identifies a running animation by the animated object and the animation's name. Two keys
    /// are equal when they name the same object instance and the same name.
    /// </summary>
    public class CyvotorAnimatableKey : IEquatable<CyvotorAnimatableKey>
    {
        private readonly WeakReference<IAnimatable> _animatable;
        private readonly int _animatableHash;

        /// <summary>
        /// Both arguments are required.
        /// </summary>
        public CyvotorAnimatableKey(IAnimatable animatable, string handle)
        {
            if (animatable == null)
            {
                throw new ArgumentNullException(nameof(animatable));
            }

            if (string.IsNullOrEmpty(handle))
            {
                throw new ArgumentException("The animation needs a name.", nameof(handle));
            }

            _animatable = new WeakReference<IAnimatable>(animatable);
            _animatableHash = animatable.GetHashCode();
            Handle = handle;
        }

        /// <summary>
        /// The animation's name.
        /// </summary>
        public string Handle { get; }

        /// <summary>
        /// Same handle and the same, still living, animated object.
        /// </summary>
        public bool Equals(CyvotorAnimatableKey other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Handle == other.Handle
                   && _animatable.TryGetTarget(out IAnimatable mine)
                   && other._animatable.TryGetTarget(out IAnimatable theirs)
                   && ReferenceEquals(mine, theirs);
        }

        /// <summary>
        /// See <see cref="Equals(CyvotorAnimatableKey)"/>.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as CyvotorAnimatableKey);
        }

        /// <summary>
        /// Combines the object's hash (taken when the key was made) with the handle's.
        /// </summary>
        public override int GetHashCode()
        {
            return (_animatableHash * 397) ^ Handle.GetHashCode();
        }
    }
}
