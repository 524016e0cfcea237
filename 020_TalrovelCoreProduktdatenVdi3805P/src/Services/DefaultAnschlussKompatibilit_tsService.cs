/*
 * Connection compatibility service backed by a fixed table of allowed connection-form pairs. The
 * base class receives an empty string, and every instance reports the same static list through the
 * AnschlussformKombinationen override.
 */
using System.Collections;
using System.Collections.Generic;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Services
{
    public class DefaultAnschlussKompatibilitätsService : AnschlussKompatibilitätsService
    {
        #region ctor

        public DefaultAnschlussKompatibilitätsService()
            : base(string.Empty)
        { }

        #endregion

        /// <summary>
        /// Nine ordered pairs: A, D and E pair with themselves, and the mixed pairs B–C, D–F and
        /// E–F are each listed in both orders, so either connection may come first. B–B, C–C and
        /// F–F are not listed.
        /// </summary>
        public static readonly List<Adapters.Blatt29.AnschlussformKombination> DefaultAnschlussFormKombinationen
            = new List<Adapters.Blatt29.AnschlussformKombination>()
            {
                new Adapters.Blatt29.AnschlussformKombination()
                {
                    Anschluss1 = Anschlüsse.AnschlussFormKennung.A,
                    Anschluss2 = Anschlüsse.AnschlussFormKennung.A,
                },
                new Adapters.Blatt29.AnschlussformKombination()
                {
                    Anschluss1 = Anschlüsse.AnschlussFormKennung.B,
                    Anschluss2 = Anschlüsse.AnschlussFormKennung.C,
                },
                new Adapters.Blatt29.AnschlussformKombination()
                {
                    Anschluss1 = Anschlüsse.AnschlussFormKennung.C,
                    Anschluss2 = Anschlüsse.AnschlussFormKennung.B,
                },
                new Adapters.Blatt29.AnschlussformKombination()
                {
                    Anschluss1 = Anschlüsse.AnschlussFormKennung.D,
                    Anschluss2 = Anschlüsse.AnschlussFormKennung.D,
                },
                new Adapters.Blatt29.AnschlussformKombination()
                {
                    Anschluss1 = Anschlüsse.AnschlussFormKennung.E,
                    Anschluss2 = Anschlüsse.AnschlussFormKennung.E,
                },
                new Adapters.Blatt29.AnschlussformKombination()
                {
                    Anschluss1 = Anschlüsse.AnschlussFormKennung.F,
                    Anschluss2 = Anschlüsse.AnschlussFormKennung.D,
                },
                new Adapters.Blatt29.AnschlussformKombination()
                {
                    Anschluss1 = Anschlüsse.AnschlussFormKennung.D,
                    Anschluss2 = Anschlüsse.AnschlussFormKennung.F,
                },
                new Adapters.Blatt29.AnschlussformKombination()
                {
                    Anschluss1 = Anschlüsse.AnschlussFormKennung.F,
                    Anschluss2 = Anschlüsse.AnschlussFormKennung.E,
                },
                new Adapters.Blatt29.AnschlussformKombination()
                {
                    Anschluss1 = Anschlüsse.AnschlussFormKennung.E,
                    Anschluss2 = Anschlüsse.AnschlussFormKennung.F,
                },
            };

        /// <summary>
        /// Returns the shared static list itself, so entries added or removed through the field
        /// change the result for every instance.
        /// </summary>
        public override IEnumerable<Adapters.Blatt29.AnschlussformKombination> AnschlussformKombinationen { get { return DefaultAnschlussFormKombinationen; } }
    }
}
