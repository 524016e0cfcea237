/*
 * Derives the technical data of a heating element from three rows: length, section counts, norm
 * heat output, water content, paint area and weight, plus accessory reduction factors and a zeta
 * loss coefficient. The constructor stores the rows and runs Calculate at once. Calculate picks
 * one of four formulas by the Kennung_Leistg code. GetZeta reads technischeBaulänge and Q_Norm
 * from that run, so it depends on Calculate having happened first. GetFaktorMinderleistung walks a
 * separate query view to find matching accessory rows. StatusOk reports whether the last
 * calculation found everything it needed.
 */
using System;
using System.Linq;

namespace Talrovel.VDI_Blatt6
{
    class TechDataCalculator
    {
        DS_Main.SA700Row r700;
        DS_Main.SA710_01Row r710_01;
        DS_Main.SA710_02Row r710_02;

        /// <summary>
        /// Set in Calculate as r710_01.Gesamtbaulänge minus r700.Differenzlänge, and read again by
        /// GetZeta.
        /// </summary>
        double technischeBaulänge;
        int n_Sektionen;
        int n_SektionenBlind;
        double q_Norm;
        double wasserinhalt;
        double anstrichfläche;
        double gewicht;

        /// <summary>
        /// Multiplicative factors where 1.0 means no reduction; only GetFaktorMinderleistung
        /// changes them from that value.
        /// </summary>
        double faktorMinderleistung160;
        double faktorMinderleistung300;
        double faktorMinderleistung400450;

        /// <summary>
        /// Reset sets this true; it turns false for a missing r710_02, an unknown code, a failed
        /// Sektionslänge check or any exception in Calculate, and GetZeta can also clear it.
        /// </summary>
        internal bool StatusOk;

        public double TechnischeBaulänge { get { return technischeBaulänge; } }
        public int N_Sektionen { get { return n_Sektionen; } }
        public int N_SektionenBlind { get { return n_SektionenBlind; } }
        public double Q_Norm { get { return q_Norm; } }
        public double Wasserinhalt { get { return wasserinhalt; } }
        public double AnstrichFläche { get { return anstrichfläche; } }
        public double Gewicht { get { return gewicht; } }

        public double FaktorMinderleistung160 { get { return faktorMinderleistung160; } }
        public double FaktorMinderleistung300 { get { return faktorMinderleistung300; } }
        public double FaktorMinderleistung400450 { get { return faktorMinderleistung400450; } }

        /// <summary>
        /// The properties are already filled when construction returns, because Calculate runs
        /// here.
        /// </summary>
        internal TechDataCalculator(DS_Main.SA700Row r700, DS_Main.SA710_01Row r710_01, DS_Main.SA710_02Row r710_02)
        {
            this.r700 = r700;
            this.r710_01 = r710_01;
            this.r710_02 = r710_02;

            Calculate();
        }

        void Reset()
        {
            technischeBaulänge = 0;
            n_Sektionen = 0;
            n_SektionenBlind = 0;
            q_Norm = 0;
            wasserinhalt = 0;
            anstrichfläche = 0;
            gewicht = 0;

            // The factors reset to 1.0 rather than 0 because they are multiplied together.
            faktorMinderleistung160 = 1.0;
            faktorMinderleistung300 = 1.0;
            faktorMinderleistung400450 = 1.0;

            StatusOk = true;
        }

        internal void Calculate()
        {
            Reset();

            if (r700 == null)
                return;

            try
            {
                // If r710_01 is null, the exception lands in the catch below and only StatusOk
                // changes.
                technischeBaulänge = r710_01.Gesamtbaulänge - r700.Differenzlänge;

                if (r710_02 == null)
                    StatusOk = false;

                if (r700.Kennung_Leistg == "S")
                {
                    if (HzkMath.gl(r700.Sektionslänge, 0, 3))
                    {
                        StatusOk = false;
                        return;
                    }

                    // Worked example: a length of 1000 with a Sektionslänge of 60 gives 16.67,
                    // truncated to 16 sections; a Blindlänge of 130 gives 2 blind sections.
                    n_Sektionen = (int)Math.Truncate(technischeBaulänge / r700.Sektionslänge);
                    n_SektionenBlind = (int)Math.Truncate(r700.Blindlänge / r700.Sektionslänge);

                    if (r710_02 != null)
                    {
                        // Non-blind sections count in full, and blind sections are reduced by the
                        // Minderleistg_BlLg percentage; with 16 sections, 2 of them blind, and 50
                        // percent, this gives (14 + 2*50/100) = 15 times NormWärmeleistung.
                        q_Norm = ((n_Sektionen - n_SektionenBlind) + (n_SektionenBlind * (100 - r700.Minderleistg_BlLg) / 100)) * r710_02.NormWärmeleistung;
                        wasserinhalt = (n_Sektionen + n_SektionenBlind) * r710_02.Wasserinhalt;
                        anstrichfläche = (n_Sektionen + n_SektionenBlind) * r710_02.Anstrichfläche;
                        gewicht = (n_Sektionen + n_SektionenBlind) * r710_02.Gewicht;
                    }
                }
                else if (r700.Kennung_Leistg == "M")
                {
                    if (r710_02 != null)
                    {
                        // Table values count per 1000 length units; a length of 1200, a Blindlänge
                        // of 200 and 25 percent give (1000 + 150) / 1000 = 1.15 times
                        // NormWärmeleistung.
                        q_Norm = ((TechnischeBaulänge - r700.Blindlänge) + (r700.Blindlänge * (100 - r700.Minderleistg_BlLg) / 100)) * r710_02.NormWärmeleistung / 1000;
                        wasserinhalt = TechnischeBaulänge / 1000 * r710_02.Wasserinhalt;
                        anstrichfläche = TechnischeBaulänge / 1000 * r710_02.Anstrichfläche;
                        gewicht = TechnischeBaulänge / 1000 * r710_02.Gewicht;
                    }
                }
                else if (r700.Kennung_Leistg == "A")
                {
                    if (r710_02 != null)
                    {
                        // For "A" the row values are taken once, without scaling by length or
                        // section count.
                        q_Norm = r710_02.NormWärmeleistung;
                        wasserinhalt = r710_02.Wasserinhalt;
                        anstrichfläche = r710_02.Anstrichfläche;
                        gewicht = r710_02.Gewicht;
                    }
                }
                else if (r700.Kennung_Leistg == "E")
                {
                    if (r710_02 != null)
                    {
                        // "E" matches "A" except that the water content is forced to zero.
                        q_Norm = r710_02.NormWärmeleistung;
                        wasserinhalt = 0;
                        anstrichfläche = r710_02.Anstrichfläche;
                        gewicht = r710_02.Gewicht;
                    }
                }
                else
                {
                    StatusOk = false;
                }
            }
            catch (Exception)
            {
                StatusOk = false;
            }
        }

        /// <summary>
        /// Fills the three factor fields from accessory rows linked to r700 and returns their
        /// product.
        /// </summary>
        internal double GetFaktorMinderleistung(VDI_DS vdi_ds, AttrZubhChoise attrchoise)
        {
            faktorMinderleistung160 = 1.0;
            faktorMinderleistung300 = 1.0;
            faktorMinderleistung400450 = 1.0;

            if (r700 == null)
                return 1.0;

            int attrIndex = 0;
            DS_Main.Abfrage_TD_04Row attrRow = null;
            if (attrIndex < vdi_ds.Db.dS_Main.Abfrage_TD_04.DefaultView.Count)
                attrRow = (DS_Main.Abfrage_TD_04Row)vdi_ds.Db.dS_Main.Abfrage_TD_04.DefaultView[attrIndex].Row;

            // There is one slot per entry of Zubh160s, and -1 marks an entry with no matching
            // accessory row.
            int[] indizes160 = new int[attrchoise.Zubh160s.Count];
            for (int i = 0; i < indizes160.GetLength(0); i++)
                indizes160[i] = -1;
            int index300 = -1;
            int index400 = -1;
            int index400_450 = -1;

            // Skips the rows of lower _SA700_Ind values, so the view must be ordered by that
            // column for the next loop to find the rows of r700.
            while (attrRow != null && attrRow._SA700_Ind < r700.Ind)
            {
                attrIndex++;
                if (attrIndex < vdi_ds.Db.dS_Main.Abfrage_TD_04.DefaultView.Count)
                    attrRow = (DS_Main.Abfrage_TD_04Row)vdi_ds.Db.dS_Main.Abfrage_TD_04.DefaultView[attrIndex].Row;
                else
                    attrRow = null;
            }
            // Collects the rows of r700 until the index changes; for 300 and 400, a later row
            // overwrites the one found before it.
            while (attrRow != null && attrRow._SA700_Ind == r700.Ind)            
            {
                if (attrRow.Index160 != 0)
                {
                    // Index160 is formatted as a zero-padded three-digit string, so 7 becomes
                    // "007" before it is matched against the Zubh160s choices.
                    int ind = attrchoise.Zubh160s.IndexOf(new Choise(String.Format("{0:d3}", attrRow.Index160)));
                    if (ind >= 0)
                        indizes160[ind] = attrRow._SA710_04_Ind;
                }
                
                if (attrRow.Index300 != 0)
                {
                    index300 = attrRow._SA710_04_Ind;
                }
                
                // A row that sets both 400 and 450 goes to the combined slot, and that slot wins
                // over a plain 400 row further down.
                if (attrRow.Index400 != 0 && attrRow.Index450 != 0)
                {
                    index400_450 = attrRow._SA710_04_Ind;
                }
                else if (attrRow.Index400 != 0)
                {
                    index400 = attrRow._SA710_04_Ind;
                }

                attrIndex++;
                if (attrIndex < vdi_ds.Db.dS_Main.Abfrage_TD_04.DefaultView.Count)
                    attrRow = (DS_Main.Abfrage_TD_04Row)vdi_ds.Db.dS_Main.Abfrage_TD_04.DefaultView[attrIndex].Row;
                else
                    attrRow = null;
            }

            // Each matched 160 entry overwrites the factor, so the last matched slot decides it;
            // the values are not multiplied.
            for (int i = 0; i < indizes160.GetLength(0); i++)
            {
                if (indizes160[i] != -1)
                {
                    DS_Main.SA710_04Row r710_04 = (DS_Main.SA710_04Row)vdi_ds.Db.dS_Main.SA710_04.Rows.Find(indizes160[i]);
                    // The reduction is a percentage, so a Minderlstg160 of 15 gives a factor of
                    // 0.85.
                    faktorMinderleistung160 = 1 - (r710_04.Minderlstg160 / 100);
                }
            }
            if (index300 != -1)
            {
                DS_Main.SA710_04Row r710_04 = (DS_Main.SA710_04Row)vdi_ds.Db.dS_Main.SA710_04.Rows.Find(index300);
                faktorMinderleistung300 = 1 - (r710_04.Minderlstg300 / 100);
            }
            if (index400_450 != -1)
            {
                DS_Main.SA710_04Row r710_04 = (DS_Main.SA710_04Row)vdi_ds.Db.dS_Main.SA710_04.Rows.Find(index400_450);
                faktorMinderleistung400450 = 1 - (r710_04.Minderlstg400450 / 100);
            }
            else if (index400 != -1)
            {
                DS_Main.SA710_04Row r710_04 = (DS_Main.SA710_04Row)vdi_ds.Db.dS_Main.SA710_04.Rows.Find(index400);
                faktorMinderleistung400450 = 1 - (r710_04.Minderlstg400450 / 100);
            }

            // Example: factors of 0.85, 0.9 and 1.0 give 0.765.
            return faktorMinderleistung160 * faktorMinderleistung300 * faktorMinderleistung400450;
        }

        /// <summary>
        /// Picks zeta in this order: the stored Zeta, then a value derived from Druckabfall, then a
        /// value from the kV values.
        /// </summary>
        public double GetZeta(DS_Main.SA710_03Row r710_03)
        {
            if (r710_03.Zeta != 0)
                return r710_03.Zeta;

            // Sektionszahl bestimmen

            Double sektionsAnzahl;
            if (r700.Kennung_Leistg == "S")
            {
                if (HzkMath.gl(r700.Sektionslänge, 0, 3))
                {
                    StatusOk = false;
                    return 0;
                }

                // These lines overwrite the section count fields that Calculate set, using the
                // same formula.
                n_Sektionen = (int)Math.Truncate(technischeBaulänge / r700.Sektionslänge);
                n_SektionenBlind = (int)Math.Truncate(r700.Blindlänge / r700.Sektionslänge);

                sektionsAnzahl = n_Sektionen + n_SektionenBlind;
            }
            else if (r700.Kennung_Leistg == "M")
            {
                sektionsAnzahl = TechnischeBaulänge / 1000;
            }
            else
            {
                sektionsAnzahl = 1;
            }

            if (r710_03.Druckabfall != 0)
            {
                double dp = r710_03.Druckabfall;
                // Q_Norm must already have been computed by Calculate, because the flow used to
                // turn the pressure drop into zeta is derived from it. GetVolStr gives l/h, so
                // the flow is turned into m³/s for zeta = 2 * dp / (rho * v²).
                double m_w = GetVolStr(Q_Norm, HzkMath.TVNormVDI, HzkMath.SprNormVDI) / 3600 / 1000;
                // With v = 4V/(pi d²), the formula 2dp/(rho v²) rearranges to dp pi² d⁴ / (8 rho
                // V²).
                return dp * Math.PI * Math.PI * Math.Pow(HzkMath.InnenDurchmesserAnschluss, 4) / (8 * GetRho(HzkMath.TNorm_Mittel) * m_w * m_w);
            }

            Double? kV;
            if (r710_03.kV_Wert > 0)
            {
                // Sections act in series, so the kV of the element falls with the square root of
                // the count: a kV of 4 over 4 sections gives 2.
                Double? kVsektionen = r710_03.kV_Wert / Math.Sqrt(sektionsAnzahl);
                // The connection kV is then combined in series with the kV of the sections.
                if (r710_03.kV_Anschluss > 0)
                    kV = GetKvGesamt(kVsektionen.Value, r710_03.kV_Anschluss);
                else
                    kV = kVsektionen;
            }
            else
            {
                kV = r710_03.kV_Anschluss;
            }
            // The diameter is scaled by 1000 before it enters the d⁴ / (626.3 kV²) relation.
            return Math.Pow(HzkMath.InnenDurchmesserAnschluss * 1000, 4) / (626.3 * kV.Value * kV.Value);
        }

        double GetKvGesamt(double kv1, double kv2)
        {
            // Series combination: 1/kV² = 1/kv1² + 1/kv2²; kv1 = 3 and kv2 = 4 give 25/144, so the
            // result is 2.4.
            return Math.Sqrt(1 / (1 / (kv1 * kv1) + 1 / (kv2 * kv2)));
        }

        double? GetKvGesamt(double kv, int anzahlKv)
        {
            // Gives n equal resistances in series, which equals kv / sqrt(anzahlKv).
            return Math.Sqrt(1 / ((double)anzahlKv / (kv * kv)));
        }

        double GetRho(double tm)
        {
            // Water density approximation that returns exactly 1000 at 4 degrees.
            return 1000.0 - Math.Pow((tm - 4.0) / 10.0, 1.65);
        }

        double GetCw(double tm)
        {
            // Specific heat approximation that returns 4.18 at 40 degrees and rises on both sides
            // of it.
            double tk = (tm - 40.0) / 320.0;
            tk *= tk;
            return 4.18 + tk + tk * tk;
        }

        double GetVolStr(double qHk, double tV, double spr)
        {
            // Volume flow is Q / (cw * spread * rho), with cw and rho taken at the mean
            // temperature tV - spr/2 (75 and 20 give 65), and 3600 converts the per-second value
            // to per hour.
            return qHk / (GetCw(tV - spr / 2.0) * spr * GetRho(tV - spr / 2.0)) * 3600.0;
        }
    }
}
