namespace Talrovel.Core.Produktdaten.Repository.Services.FormstückErmittlung
{
    using System.Collections.Generic;
    using Talrovel.Core.Produktdaten.RohreFormstücke;

    /// <summary>Vergleicht ob zwei Adapter untereinander gleichwertig sind. Es wird ein Adapter als gleichwertig angesehen wenn seine Anschlüsse zum anderen Adapter gleichwertig sind. Die Anschlüsse können über Kreuz kompatibel sein.</summary>
    public sealed class Anschluss1Anschluss2EqualityComparer : IEqualityComparer<IAdapter>
    {
        #region Implementierung von IEqualityComparer<TFormstück>

        /// <summary>Determines whether the specified objects are equal.</summary>
        /// <returns>true if the specified objects are equal; otherwise, false.</returns>
        /// <param name="x">The first object of type <paramref name="T" /> to compare.</param>
        /// <param name="y">The second object of type <paramref name="T" /> to compare.</param>
        public bool Equals(IAdapter x, IAdapter y)
        {
            // Adapters count as equal when their connections match in the same order or crossed
            // over, so the two orientations of one adapter compare equal.
            if (ReferenceEquals(x, y)) return true;
            if (ReferenceEquals(x, null)) return false;
            if (ReferenceEquals(y, null)) return false;
            // Adapters of different concrete types never compare equal, even with matching
            // connections.
            if (x.GetType() != y.GetType()) return false;
            return x.Anschluss1.Equals(y.Anschluss1) && x.Anschluss2.Equals(y.Anschluss2) || x.Anschluss1.Equals(y.Anschluss2) && x.Anschluss2.Equals(y.Anschluss1);
        }

        /// <summary>Returns a hash code for the specified object.</summary>
        /// <returns>A hash code for the specified object.</returns>
        /// <param name="obj">The <see cref="T:System.Object" /> for which a hash code is to be returned.</param>
        /// <exception cref="T:System.ArgumentNullException">The type of <paramref name="obj" /> is a reference type and <paramref name="obj" /> is null.</exception>
        public int GetHashCode(IAdapter obj)
        {
            // The addition may overflow; unchecked lets it wrap instead of throwing.
            unchecked
            {
                return obj.Anschluss1.GetHashCode() + obj.Anschluss2.GetHashCode();
            }
        }

        #endregion
    }
}
