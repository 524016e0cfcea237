/*
 * Provides comparisons that work by rounding or by relative tolerance, plus heating-water formulas
 * for mass flow, specific heat and logarithmic temperature difference. GetSprLog inverts GetdtHLog
 * by bisection. GetdtHLog throws CalculationException when its inputs give no finite result.
 */
using System;

namespace Talrovel.VDI_Blatt6
{
    public static class HzkMath
    {
        /// <summary>
        /// Both values are rounded to nk decimals before comparing, so gl(1.2344, 1.2341, 3) is
        /// true because both become 1.234.
        /// </summary>
        public static bool gl(double a, double b, int nk)
        {
            return Math.Round(a, nk) == Math.Round(b, nk);
        }

        public static bool ug(double a, double b, int nk)
        {
            return !(Math.Round(a, nk) == Math.Round(b, nk));
        }

        public static bool kl(double a, double b, int nk)
        {
            return Math.Round(a, nk) < Math.Round(b, nk);
        }

        public static bool gr(double a, double b, int nk)
        {
            return Math.Round(a, nk) > Math.Round(b, nk);
        }

        public static bool klgl(double a, double b, int nk)
        {
            return Math.Round(a, nk) <= Math.Round(b, nk);
        }

        public static bool grgl(double a, double b, int nk)
        {
            return Math.Round(a, nk) >= Math.Round(b, nk);
        }

        /// <summary>
        /// The p_ variants measure deviation relative to b, and fall back to an exact comparison
        /// when b is zero. For example, p_gl(102, 100, 0.05) gives |2/100| = 0.02 ≤ 0.05, so it is
        /// true.
        /// </summary>
        public static bool p_gl(double a, double b, double pab)
        {
            if (b != 0)
                return Math.Abs((a - b) / b) <= pab;
            else
                return (a == b);
        }

        public static bool p_ug(double a, double b, double pab)
        {
            if (b != 0)
                return Math.Abs((a - b) / b) > pab;
            else
                return !(a == b);
        }

        /// <summary>
        /// True only if a lies below b by more than the fraction pab of |b|. For example, p_kl(90,
        /// 100, 0.05) is true since 10/100 &gt; 0.05.
        /// </summary>
        public static bool p_kl(double a, double b, double pab)
        {
            if (b != 0)
                return (b - a) / Math.Abs(b) > pab;
            else
                return (a < b);
        }

        public static bool p_gr(double a, double b, double pab)					// a > b
        {
            if (b != 0)
                return (a - b) / Math.Abs(b) > pab;
            else
                return (a > b);
        }

        // Randbedingungen für die Normberechnung
        //
        public static double DTHNormVDI = 49.8329;	// °C
        /// <summary>
        /// With these values, GetdtHLog(75, 10, 20) = 10 / ln(55/45) ≈ 49.83, the DTHNormVDI value
        /// above, and TNorm_Mittel equals 75 − 10/2.
        /// </summary>
        public static double TVNormVDI = 75.0;		// °C
        public static double SprNormVDI = 10;		// K	- Aufheizung von tVL - tRL
        public static double TInNormVDI = 20;		// °C
        public static double TNorm_Mittel = 70.0;	// °C	- mittlere Heizkörpertemperatur

        public static double InnenDurchmesserAnschluss = 0.013; //Anschluss_Durchfluesse in 0.013 [m]
        /// <summary>
        /// 
        /// Berechnet den zu einem Wärmestrom zugehörigen potentiellen Massestrom
        /// </summary>
        /// <param name="q">Wärmestrom[W]</param>
        /// <param name="tv">Temperatur Vorlauf[°C]</param>
        /// <param name="spr">Temperaturspreizung K[K]</param>
        /// <returns>potentieller Massestrom [kg/h]</returns>
        public static double Get_MSt(double q, double tv, double spr)
        {
            // The specific heat is taken at the mean water temperature tv − spr/2. With cw in
            // kJ/(kg·K), q/(cw·spr) gives g/s, and 3.6 converts that to kg/h. Example: q = 1000,
            // tv = 75, spr = 10 uses cw(70) ≈ 4.1889 and yields about 85.9.
            return q / (Get_cw(tv - (spr / 2)) * spr) * 3.6;
        }

        public static double Get_cw(double t)
        {
            // With x = (t − 40)/320, the result is 4.180 + x² + x⁴. That gives 4.180 at 40 °C and
            // about 4.1889 at 70 °C.
            double cw = (t - 40) / 320;
            cw *= cw;
            return 4.180 + cw + (cw * cw);
        }

        public static double GetdtHLog(double tV, double spr, double tI)
        {
            // Logarithmic mean of the inlet difference tV − tI and the outlet difference tV − spr
            // − tI. Both spr = 0 (giving 0/0) and an outlet difference of zero or below (giving an
            // infinite or undefined log) are caught by the next check.
            double dthlog = spr / Math.Log((tV - tI) / (tV - spr - tI));
            if (double.IsNaN(dthlog) || double.IsInfinity(dthlog))
            {
                throw new CalculationException();
            }
            return dthlog;
        }

        public static double GetSprLog(double tV, double dth, double tI)
        {
            // Bisection for the spread whose log mean equals dth. tis and tas bound spr between 0
            // and tV − tI, and a larger spread lowers dthlog, so an overshoot raises the lower
            // bound.
            double tas = tV - tI;
            double tis = 0.0;
            double spr = (tas + tis) / 2;
            double dthlog = GetdtHLog(tV, spr, tI);
            do
            {
                if (dthlog > dth)
                {
                    tis = spr;
                }
                else
                {
                    tas = spr;
                }
                spr = (tas + tis) / 2;
                dthlog = GetdtHLog(tV, spr, tI);
            } while (Math.Abs(dthlog - dth) >= 0.001 && Math.Abs(spr - tas) >= 0.001);
            return spr;
        }
    }
}
