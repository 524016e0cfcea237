/*
 * Builds the lists of choices for the attributes of the Hzk_700 object from DS_Main tables and
 * shows them to a property grid through ICustomTypeDescriptor. Fill reads rows keyed by
 * R700.Ind110 from the SA tables into string lists. It keeps each current selection only if that
 * selection is still in its new list; otherwise it falls back to the first entry, or to
 * Localization.NotSpecified when the list is empty. GetCustomProperties then creates one
 * Hzk_AttributesDescriptor per attribute and one per accessory entry. The descriptors read and
 * write values by reflection, and accessory names such as "OptZubehör3" first set a selector field
 * that the shared value property then uses. Hzk_700 must be assigned before any Fill method runs,
 * and the list getters return null until the matching fill has run.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using Talrovel.VDI_Blatt6.Properties;

namespace Talrovel.VDI_Blatt6
{
	/// <summary>
	/// Holds the selected attribute strings, the lists they were picked from, and the accessory
	/// entries; every GetProperties call builds a new descriptor collection from this state.
	/// </summary>
	public class Hzk_Attributes : ICustomTypeDescriptor
	{
		#region Felddefinitionen

		private string druckstufe = "";
		private string oberfläche = Localization.NotSpecified;
		private string oberflächenvariante = Localization.NotSpecified;
		private string anschlussart = Localization.NotSpecified;
		private string anschlussvariante = Localization.NotSpecified;
		private string verfügbarkeit = Localization.NotSpecified;
		/// <summary>
		/// Index into optZubehörlist that OptZubehörValue reads and writes;
		/// Hzk_AttributesDescriptor.GetProperty sets it from the descriptor name suffix just before
		/// each access, so it holds whichever entry was touched last.
		/// </summary>
		public int OptZubehörSelector = 0;
		public int FestZubehörSelector = 0;

		/// <summary>
		/// Supplies the data set DS, the current row R700 and the stored attribute indices; Fill,
		/// FillOberfläche and FillAnschluss all dereference it without a null check.
		/// </summary>
		private Hzk_700 hzk_700 = null;

		private bool readOnly = false;

		/// <summary>
		/// Each list stays null until Fill (or FillOberfläche / FillAnschluss for their own lists)
		/// creates it, so the matching getters return null before then.
		/// </summary>
		private ArrayList druckstufen = null,
				  oberflächen = null,
				  oberflächenvarianten = null,
				  anschlussarten = null,
				  anschlussvarianten = null,
				  verfügbarkeiten = null;

		/// <summary>
		/// Contains Zubehör objects; the position of an entry is the number in its descriptor name
		/// ("OptZubehör{i}"), so the list order must not change between building descriptors and
		/// reading values.
		/// </summary>
		internal ArrayList optZubehörlist = new ArrayList();
		internal ArrayList festZubehörlist = new ArrayList();

		#endregion

		#region Properties

		[Browsable(false)]
		public Hzk_700 Hzk_700
		{
			get
			{
				return hzk_700;
			}
			set
			{
				hzk_700 = value;
			}
		}

		/// <summary>
		/// readOnly is copied into each descriptor when GetCustomProperties builds it, so a change
		/// shows only after the next GetProperties call.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return readOnly;
			}
			set
			{
				readOnly = value;

				// reset "Property Descriptor Collection" to PropertyGrid 
				pdc = null;
			}
		}

		#region Optionen

		#region Druckstufen, Oberflächen etc. auffüllen

		/// <summary>
		/// Rebuilds every list in a fixed order: pressure stages (SA200), surfaces and their
		/// variants, connections and their variants, availability (SA500), then accessories from
		/// SA160 and SA760. The selection fields are not cleared first, so an earlier selection
		/// survives whenever its string is still in the new list.
		/// </summary>
		public void Fill()
		{
			// --- Druckstufen auffüllen (SA 200)  ---------------------------

			this.druckstufen = new ArrayList();

			// With no R700 the list stays empty and the selection falls back to
			// Localization.NotSpecified below.
			if (hzk_700.R700 != null)
			{
				DataRow[] rows_SA200 = hzk_700.DS.SA200.Select(String.Format("Ind110 = {0}", hzk_700.R700.Ind110));

				DS_Main.SA200Row row_SA200;
				for (int i = 0; i < rows_SA200.Length; i++)
				{
					row_SA200 = (DS_Main.SA200Row)rows_SA200[i];
					druckstufen.Add(row_SA200.Variante);

					// The stored index picks the preselected name; if several rows match, the last
					// one wins.
					if (row_SA200.Index_ == hzk_700.Attributes.Druckstufe.Index)
					{
						this.druckstufe = row_SA200.Variante;
					}
				}
			}

			// Fallback example: with list ["X","Y"] and a current value "Z", the selection becomes
			// "X"; with an empty list it becomes NotSpecified.
			if (druckstufen.Count > 0)
			{
				// Es sind Druckstufen Vorhanden
				// Erstelle die Liste der für den Heizkörper gültigen Druckstufen

				// Ist die aktuell ausgewählte Druckstufe in der Liste enthalten?
				if (!druckstufen.Contains(druckstufe))
				{
					// neue Druckstufe auswählen
					druckstufe = (string)druckstufen[0];
				}
			}
			else druckstufe = Localization.NotSpecified;

			// --- Oberflächen auffüllen (SA 300) inkl. Oberflächenvarianten (SA 350)  ---

			FillOberfläche();

			// --- Anschlüsse auffüllen (SA 400) inkl. Anschlussvarianten (SA 450)  ---

			FillAnschluss();

			// --- Verfügbarkeit auffüllen (SA 500)  ---------------------------

			verfügbarkeiten = new ArrayList();

			if (hzk_700.R700 != null)
			{
				DataRow[] rows_SA500 = hzk_700.DS.SA500.Select(String.Format("Ind110 = {0}", hzk_700.R700.Ind110));

				DS_Main.SA500Row row_SA500;
				for (int i = 0; i < rows_SA500.Length; i++)
				{
					row_SA500 = (DS_Main.SA500Row)rows_SA500[i];
					verfügbarkeiten.Add(row_SA500.Variante);

					if (row_SA500.Index_ == hzk_700.Attributes.Index500)
					{
						this.verfügbarkeit = row_SA500.Variante;
					}
				}
			}

			if (verfügbarkeiten.Count > 0)
			{
				// Es sind Verfügbarkeiten Vorhanden
				// Erstelle die Liste der für den Heizkörper gültigen Verfügbarkeiten

				// Ist die aktuell ausgewählte Verfügbarkeit in der Liste enthalten?
				if (!verfügbarkeiten.Contains(verfügbarkeit))
				{
					// neue Verfügbarkeit auswählen
					verfügbarkeit = (string)verfügbarkeiten[0];
				}
			}
			else verfügbarkeit = Localization.NotSpecified;

			// --- Zubehör (optional) auffüllen (SA 160)  -----------------

			optZubehörlist.Clear();
			// Both accessory lists are emptied so that repeated Fill calls do not add duplicates;
			// the Checked state of each new entry is taken from IsMarked instead.
			festZubehörlist.Clear();

			// SA160 accessories are only read when r710_01 is set; the filter inside still uses
			// R700.Ind110.
			if (hzk_700.r710_01 != null)
			{
				DataRow[] rows_SA160 = hzk_700.DS.SA160.Select(String.Format("Ind110 = {0}", hzk_700.R700.Ind110));
				if (rows_SA160 != null)
				{
					DS_Main.SA160Row row_SA160;
					for (int i = 0; i < rows_SA160.Length; i++)
					{
						row_SA160 = (DS_Main.SA160Row)rows_SA160[i];

						// Gibt es Verknüpfungs-Daten mit Baulänge?
						if (hzk_700.DS.Abfrage_BLZubehoer.Select(
							String.Format("Ind110 = {0:d} AND Ind160 = {1:d}", hzk_700.R700.Ind110, row_SA160.Ind)).Length > 0)
						{
							// The Abfrage_BLZubehoer check above found links for this SA160 entry,
							// so only those links that also match Ind700 and a Gesamtbaulänge
							// equal to hzk_700.Baulänge are used here.
							DS_Main.Abfrage_BLZubehoerRow[] rows =
								(DS_Main.Abfrage_BLZubehoerRow[])hzk_700.DS.Abfrage_BLZubehoer.Select(
								String.Format("Ind110 = {0:d} AND Ind700 = {1:d} AND Ind160 = {2:d} AND Gesamtbaulänge = {3:d}",
								hzk_700.R700.Ind110, hzk_700.Ind700, row_SA160.Ind, hzk_700.Baulänge));

							for (int j = 0; j < rows.Length; j++)
							{
								// An entry is only added if its Index900 resolves to an SA900 row;
								// the shown text is the Zubehörbeschreibung of the first such row.
								DataRow[] SA900rows = hzk_700.DS.SA900.Select(String.Format("Index_ = {0}", rows[j].Index900));
								if (SA900rows.Length > 0)
								{
									// The SA160_01 row is looked up by the link's Ind, and the
									// link is skipped if none exists; FestOpt "O" sends the entry
									// to the optional list, and any other value sends it to the
									// fixed list.
									DataRow[] SA160_01rows = hzk_700.DS.SA160_01.Select(String.Format("Ind = {0:d}", rows[j].Ind));
									DS_Main.SA160_01Row row_SA160_01 = null;
									if (SA160_01rows.Length > 0)
										row_SA160_01 = (DS_Main.SA160_01Row)SA160_01rows[0];
									if (row_SA160_01 == null)
										continue;

									// Prüfen, ob ev. schon markiert ...
									bool Checked = hzk_700.Attributes.IsMarked(DSTypeHzk.DS160,
										row_SA160.Index_, row_SA160_01.Index_);

									// Zubehör auffüllen
									if (row_SA160_01.FestOpt == "O")
										optZubehörlist.Add(new Zubehör(((DS_Main.SA900Row)SA900rows[0]).Zubehörbeschreibung,
											Checked, true, DSTypeHzk.DS160, row_SA160.Index_, row_SA160_01.Index_));
									else
										festZubehörlist.Add(new Zubehör(((DS_Main.SA900Row)SA900rows[0]).Zubehörbeschreibung,
											Checked, true, DSTypeHzk.DS160, row_SA160.Index_, row_SA160_01.Index_));
								}
							}
						}
						else
						{
							// Daten ohne Baulänge
							DataRow[] SA160_01rows = hzk_700.DS.SA160_01.Select(String.Format("Ind160 = {0}", row_SA160.Ind));
							if (SA160_01rows != null)
							{
								// Without length-linked data, every SA160_01 row with this Ind160
								// that resolves in SA900 goes to the optional list, whatever its
								// FestOpt.
								for (int j = 0; j < SA160_01rows.GetLength(0); j++)
								{
									DataRow[] SA900rows = hzk_700.DS.SA900.Select(
										String.Format("Index_ = {0}", ((DS_Main.SA160_01Row)SA160_01rows[j]).Index900));

									if (SA900rows.Length > 0)
									{
										// Prüfen, ob ev. schon markiert ...
										bool Checked = hzk_700.Attributes.IsMarked(DSTypeHzk.DS160,
											row_SA160.Index_, ((DS_Main.SA160_01Row)SA160_01rows[j]).Index_);

										// Zubehör auffüllen
										optZubehörlist.Add(new Zubehör(((DS_Main.SA900Row)SA900rows[0]).Zubehörbeschreibung, Checked, true,
											DSTypeHzk.DS160, row_SA160.Index_, ((DS_Main.SA160_01Row)SA160_01rows[j]).Index_));
									}

								}
							}
						}
					}
				}
			}

			// --- Zubehör (fest & optional) auffüllen nach Anschlussart (SA 760)  ---

			if (hzk_700.R700 != null)
			{
				// The RowFilter is set on the table's shared DefaultView, so it stays in effect
				// for every other user of that view after Fill returns.
				hzk_700.DS.Abfrage_Zubehoer760.DefaultView.RowFilter =
					string.Format("Ind110 = {0:d} AND Ind700 = {1:d}", hzk_700.R700.Ind110, hzk_700.Ind700);

				// Iterates the filtered view, so only query rows for the current Ind110 and Ind700
				// are visited.
				for (int i = 0; i < hzk_700.DS.Abfrage_Zubehoer760.DefaultView.Count; i++)
				{
					// Query DataRow holen
					DataRow dr_760_AB = hzk_700.DS.Abfrage_Zubehoer760.DefaultView[i].Row;

					DataRow[] SA900rows = hzk_700.DS.SA900.Select(String.Format("Index_ = {0}", dr_760_AB["Index900"]));

					if (SA900rows.Length > 0)
					{
						// Passendes Verknüpfungs-Datarow holen
						int foundIndex = hzk_700.DS.SA760_01.DefaultView.Find(dr_760_AB["Ind"]);

						// DataView.Find searches by the view's Sort key, which must already be set
						// on SA760_01.DefaultView; it returns -1 when no row matches, and that
						// query row is then skipped.
						if (foundIndex < 0)
							continue;

						// Columns "SA760.Index_" and "SA760_01.Index_" of the query row are cast
						// to int, so they must hold int values.
						DS_Main.SA760_01Row dr_SA760_01 = (DS_Main.SA760_01Row)hzk_700.DS.SA760_01.DefaultView[foundIndex].Row;

						// Prüfen, ob ev. schon markiert ...
						bool Checked = hzk_700.Attributes.IsMarked(DSTypeHzk.DS760,
							(int)dr_760_AB["SA760.Index_"], dr_SA760_01.Index_);

						// fest oder optional - wenn der Eintrag aus der SA760_01 optional ist ...
						if (dr_SA760_01.FestOpt == "O")
							optZubehörlist.Add(new Zubehör(((DS_Main.SA900Row)SA900rows[0]).Zubehörbeschreibung,
								Checked, true, DSTypeHzk.DS760, (int)dr_760_AB["SA760.Index_"],
								(int)dr_760_AB["SA760_01.Index_"]));
						else
							// ... sonst sind die Artikel fix im Programm markiert - Zubehör auffüllen
							festZubehörlist.Add(new Zubehör(((DS_Main.SA900Row)SA900rows[0]).Zubehörbeschreibung,
								Checked, true, DSTypeHzk.DS760, (int)dr_760_AB["SA760.Index_"],
								(int)dr_760_AB["SA760_01.Index_"]));
					}
				}
			}
		}

		/// <summary>
		///     Oberflächen & Oberflächenvariante auswählen
		/// </summary>
		public void FillOberfläche()
		{
			// The selected SA300 rows are kept so that, after the fallback below, the Ind of the
			// chosen surface name can be looked up again.
			DataRow[] r300;

			// --- Oberflächen auffüllen (SA 300)  ---------------------------
			this.oberflächen = new ArrayList();

			if (hzk_700.R700 != null)
			{
				r300 = hzk_700.DS.SA300.Select(String.Format("Ind110 = {0}", hzk_700.R700.Ind110));

				DS_Main.SA300Row row_SA300;
				for (int i = 0; i < r300.Length; i++)
				{
					row_SA300 = (DS_Main.SA300Row)r300[i];
					oberflächen.Add(row_SA300.Variante);

					if (row_SA300.Index_ == hzk_700.Attributes.Oberfläche.Index)
					{
						this.oberfläche = row_SA300.Variante;
					}
				}
			}
			else r300 = null;

			if (oberflächen.Count > 0)
			{
				if (!oberflächen.Contains(oberfläche))
				{
					oberfläche = (string)oberflächen[0];
				}
			}
			else oberfläche = Localization.NotSpecified;

			// Stays -1 when no SA300 row has the chosen name; the SA350 query below then filters
			// on Ind300 = -1.
			int ind300 = -1;

			if (r300 != null)
			{
				for (int i = 0; i < r300.Length; i++)
				{
					DS_Main.SA300Row r = (DS_Main.SA300Row)r300[i];

					// Matches by display string, so if two rows share a name the Ind of the first
					// one is used.
					if (r.Variante == oberfläche)
					{
						ind300 = r.Ind;

						break;
					}
				}
			}

			// --- Oberflächenvarianten auffüllen (SA 350)  ---------------------------
			DataRow[] rows_Oberflächenvarianten = hzk_700.DS.SA350.Select(
				String.Format("Ind300 = {0}", ind300));

			// Variants come only from SA350 rows of the surface just chosen; the preselected
			// variant is the one whose Index_ equals Attributes.Oberfläche.Variante.Index.
			this.oberflächenvarianten = new ArrayList();
			for (int i = 0; i < rows_Oberflächenvarianten.Length; i++)
			{
				DS_Main.SA350Row row_vari = (DS_Main.SA350Row)rows_Oberflächenvarianten[i];
				oberflächenvarianten.Add(row_vari.VariantenArt);

				if (row_vari.Index_ == hzk_700.Attributes.Oberfläche.Variante.Index)
				{
					this.oberflächenvariante = row_vari.VariantenArt;
				}
			}

			if (oberflächenvarianten.Count > 0)
			{
				// Es sind Oberflächenvarianten Vorhanden
				// Erstelle die Liste der für den Heizkörper gültigen Oberflächenvarianten

				// Ist die aktuell ausgewählte Oberflächenvariante in der Liste enthalten?
				if (!oberflächenvarianten.Contains(oberflächenvariante))
				{
					// neue Oberflächenvariante auswählen
					this.oberflächenvariante = (string)oberflächenvarianten[0];
				}
			}
			else oberflächenvariante = Localization.NotSpecified;
		}

		/// <summary>
		///     Anschlussart & Anschlussvarianten auswählen
		/// </summary>
		public void FillAnschluss()
		{
			// --- Anschlussarten auffüllen (SA 400)  ---------------------------

			this.anschlussarten = new ArrayList();

			// Stays null when R700 is null, which leaves ind400 at -1 for the SA450 query.
			DataRow[] rows_SA400 = null;

			if (hzk_700.R700 != null)
			{
				rows_SA400 = hzk_700.DS.SA400.Select(String.Format("Ind110 = {0}", hzk_700.R700.Ind110));

				DS_Main.SA400Row row_SA400;
				for (int i = 0; i < rows_SA400.Length; i++)
				{
					row_SA400 = (DS_Main.SA400Row)rows_SA400[i];
					anschlussarten.Add(row_SA400.Variante);

					if (row_SA400.Index_ == hzk_700.Attributes.Anschluss.Index)
					{
						this.anschlussart = row_SA400.Variante;
					}
				}
			}

			if (anschlussarten.Count > 0)
			{
				if (!anschlussarten.Contains(anschlussart))
				{
					anschlussart = (string)anschlussarten[0];
				}
			}
			else anschlussart = Localization.NotSpecified;

			// Same lookup as for surfaces: the Ind of the first SA400 row whose Variante equals
			// the chosen connection type selects the SA450 variants.
			int ind400 = -1;

			if (rows_SA400 != null)
			{
				for (int i = 0; i < rows_SA400.Length; i++)
				{
					DS_Main.SA400Row r = (DS_Main.SA400Row)rows_SA400[i];

					if (r.Variante == anschlussart)
					{
						ind400 = r.Ind;

						break;
					}
				}
			}

			// --- Anschlußvarianten auffüllen (SA 450)  ---------------------------

			DataRow[] rows_Anschlussvarianten = hzk_700.DS.SA450.Select(
				String.Format("Ind400 = {0}", ind400));

			// The preselected variant is the SA450 row whose Index_ equals
			// Attributes.Anschluss.Variante.Index, unless the kept value is already in the list.
			this.anschlussvarianten = new ArrayList();

			for (int i = 0; i < rows_Anschlussvarianten.Length; i++)
			{
				DS_Main.SA450Row row_vari = (DS_Main.SA450Row)rows_Anschlussvarianten[i];
				anschlussvarianten.Add(row_vari.VariantenArt);

				if (row_vari.Index_ == hzk_700.Attributes.Anschluss.Variante.Index)
				{
					this.anschlussvariante = row_vari.VariantenArt;
				}
			}

			if (anschlussvarianten.Count > 0)
			{
				// Es sind Anschlussvarianten Vorhanden
				// Erstelle die Liste der für den Heizkörper gültigen Anschlussvarianten

				// Ist die aktuell ausgewählte Anschlussvariante in der Liste enthalten?
				if (!anschlussvarianten.Contains(anschlussvariante))
				{
					// neue Anschlussvariante auswählen
					anschlussvariante = (string)anschlussvarianten[0];
				}
			}
			else anschlussvariante = Localization.NotSpecified;
		}

		#endregion

		[Browsable(false)]
		public ArrayList Druckstufen
		{
			get
			{
				return druckstufen;
			}
		}

		public string Druckstufe
		{
			get
			{
				return druckstufe;
			}
			set
			{
				druckstufe = value;
			}
		}

		[Browsable(false)]
		public ArrayList Oberflächen
		{
			get
			{
				return oberflächen;
			}
		}

		public string Oberfläche
		{
			get
			{
				return oberfläche;
			}
			set
			{
				oberfläche = value;
			}
		}

		[Browsable(false)]
		public ArrayList Oberflächenvarianten
		{
			get
			{
				return oberflächenvarianten;
			}
		}

		public string Oberflächenvariante
		{
			get
			{
				return oberflächenvariante;
			}
			set
			{
				oberflächenvariante = value;
			}
		}

		[Browsable(false)]
		public ArrayList Anschlussarten
		{
			get
			{
				return anschlussarten;
			}
		}

		public string Anschlussart
		{
			get
			{
				return anschlussart;
			}
			set
			{
				anschlussart = value;
			}
		}

		[Browsable(false)]
		public ArrayList Anschlussvarianten
		{
			get
			{
				return anschlussvarianten;
			}
		}

		public string Anschlussvariante
		{
			get
			{
				return anschlussvariante;
			}
			set
			{
				anschlussvariante = value;
			}
		}

		public string Verfügbarkeit
		{
			get
			{
				return verfügbarkeit;
			}
			set
			{
				verfügbarkeit = value;
			}
		}

		[Browsable(false)]
		public ArrayList Verfügbarkeiten
		{
			get
			{
				return verfügbarkeiten;
			}
		}

		/// <summary>
		/// Reads or writes Checked of the entry at OptZubehörSelector; an index outside the list
		/// returns false on read and is ignored on write, e.g. selector 2 with two entries.
		/// </summary>
		public bool OptZubehörValue
		{
			get
			{
				if (OptZubehörSelector < 0 || OptZubehörSelector >= optZubehörlist.Count)
					return false;

				return ((Zubehör)optZubehörlist[OptZubehörSelector]).Checked;
			}
			set
			{
				if (OptZubehörSelector < 0 || OptZubehörSelector >= optZubehörlist.Count)
					return;

				((Zubehör)optZubehörlist[OptZubehörSelector]).Checked = value;
			}
		}

		/// <summary>
		/// Same as OptZubehörValue, applied to festZubehörlist and FestZubehörSelector.
		/// </summary>
		public bool FestZubehörValue
		{
			get
			{
				if (FestZubehörSelector < 0 || FestZubehörSelector >= festZubehörlist.Count)
					return false;

				return ((Zubehör)festZubehörlist[FestZubehörSelector]).Checked;
			}
			set
			{
				if (FestZubehörSelector < 0 || FestZubehörSelector >= festZubehörlist.Count)
					return;

				((Zubehör)festZubehörlist[FestZubehörSelector]).Checked = value;
			}
		}

		#endregion
			
		#endregion

		#region Benutzerdefinierte Parameterliste

		/// <summary>
		/// Set by GetCustomProperties and cleared by the ReadOnly setter; GetCustomProperties
		/// always creates a new collection rather than reusing it.
		/// </summary>
		private PropertyDescriptorCollection pdc = null;

		/// <summary>
		/// Adds the six string attributes with their list converters first, then one Boolean
		/// descriptor per accessory entry. Optional entries are read-only when the entry is
		/// disabled or the whole object is read-only; fixed entries are always read-only.
		/// </summary>
		protected virtual PropertyDescriptorCollection GetCustomProperties()
		{
			pdc = new PropertyDescriptorCollection(null);

			// Druckstufen
			DruckstufenConverter dc = new DruckstufenConverter();
			pdc.Add(new Hzk_AttributesDescriptor(
				"Druckstufe",
				Localization.Druckstufe,
				Localization.Cat_Attribute,
				Localization.Desc_Druckstufe,
				typeof(System.String),
				false, 
				this.readOnly, 
				dc, 
				null));

			// Oberflächen
			OberflächenConverter oc = new OberflächenConverter();
			pdc.Add(new Hzk_AttributesDescriptor(
				"Oberfläche",
				Localization.Oberfläche,
				Localization.Cat_Attribute,
				Localization.Desc_Oberfläche,
				typeof(System.String),
				false, 
				this.readOnly, 
				oc, 
				null));

			// Oberflächenvarianten
			OberflächenvariantenConverter sc = new OberflächenvariantenConverter();
			pdc.Add(new Hzk_AttributesDescriptor(
				"Oberflächenvariante",
				Localization.Oberflächenvariante,
				Localization.Cat_Attribute,
				Localization.Desc_Oberflächenvariante,
				typeof(System.String),
				false, 
				this.readOnly, 
				sc, 
				null));

			// Anschlussarten
			AnschlussartenConverter ac = new AnschlussartenConverter();
			pdc.Add(new Hzk_AttributesDescriptor(
				"Anschlussart",
				Localization.Anschlussart,
				Localization.Cat_Attribute,
				Localization.Desc_Anschlussart,
				typeof(System.String),
				false, 
				this.readOnly, 
				ac, 
				null));

			// Anschlussvarianten
			AnschlussvariantenConverter uc = new AnschlussvariantenConverter();
			pdc.Add(new Hzk_AttributesDescriptor(
				"Anschlussvariante",
				Localization.Anschlussvariante,
				Localization.Cat_Attribute,
				Localization.Desc_Anschlussvariante,
				typeof(System.String),
				false, 
				this.readOnly, 
				uc, 
				null));

			// Verfügbarkeiten
			VerfügbarkeitenConverter vc = new VerfügbarkeitenConverter();
			pdc.Add(new Hzk_AttributesDescriptor(
				"Verfügbarkeit",
				Localization.Verfügbarkeit,
				Localization.Cat_Attribute,
				Localization.Desc_Verfügbarkeit,
				typeof(System.String),
				false, 
				this.readOnly, 
				vc, 
				null));

            #region Optionales Zubehör

            // The index i becomes the numeric suffix, e.g. "OptZubehör0", which GetProperty later
            // parses back into OptZubehörSelector.
            for (int i = 0; i < optZubehörlist.Count; ++i)
			{
				Zubehör zub = (Zubehör)optZubehörlist[i];
				
				pdc.Add(new Hzk_AttributesDescriptor(
					String.Format("OptZubehör{0:d}", i),
					zub.Zubehörbezeichnung,
					Localization.Cat_OptZubh,
					Localization.Desc_Zubh,
					typeof(System.Boolean),
					false, 
					!zub.Enabled || this.readOnly, 
					new LocalizeableBooleanConverter(), 
					null));
			}

			#endregion

			#region Festes Zubehör

			for (int i = 0; i < festZubehörlist.Count; ++i)
			{
				Zubehör zub = (Zubehör)festZubehörlist[i];

				pdc.Add(new Hzk_AttributesDescriptor(
					String.Format("FestZubehör{0:d}", i),
					zub.Zubehörbezeichnung,
					Localization.Cat_FestZubh,
					Localization.Desc_FestZubh,
					typeof(System.Boolean),
					false,
					true, 
					new LocalizeableBooleanConverter(), 
					null));
			}

			#endregion

			return pdc;
		}

		#endregion
			
		#region ICustomTypeDescriptor Member

		/// <summary>
		/// These members pass true as noCustomTypeDesc so that TypeDescriptor uses default
		/// reflection and does not call back into this ICustomTypeDescriptor implementation.
		/// </summary>
		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		/// <summary>
		/// The overload with an attribute filter returns an empty event collection, while the
		/// parameterless one falls back to TypeDescriptor.
		/// </summary>
		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return new EventDescriptorCollection(null);
		}

		EventDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		/// <summary>
		/// Returning this makes each descriptor receive this instance as the component in GetValue
		/// and SetValue.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		/// <summary>
		/// The attribute filter is ignored; both overloads return a newly built descriptor
		/// collection.
		/// </summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			return GetCustomProperties();
		}

		PropertyDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetProperties()
		{
			return GetCustomProperties();
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		#endregion
	}

	/// <summary>
	/// The name passed to the base constructor is the localized display name; the reflection
	/// property name is stored separately in pdProperty.
	/// </summary>
	internal class Hzk_AttributesDescriptor : PropertyDescriptor
	{
		#region Fields

		private string		pdProperty;
		private string		pdName;
		private string		pdCategory;
		private string		pdDescription;
		private Type		pdType;
		private bool		pdIsExpandable;
		private bool		pdIsReadOny;
		private TypeConverter pdTypeConverter;
		private Type		pdEditor;

		#endregion

		#region Constructors

		public Hzk_AttributesDescriptor(
			string prop, 
			string name, 
			string cat, 
			string desc, 
			Type t, 
			bool isEx, 
			bool isRo, 
			TypeConverter typeConverter, 
			Type editor)
			: base(name, new Attribute[0])
		{
			// pdProperty is the name of a public property of Hzk_Attributes, or an
			// "OptZubehör{n}"/"FestZubehör{n}" name that GetProperty maps to one.
			this.pdProperty = prop;			// Klasseninterner Propertyname (ist nach außen nicht sichtbar)
			this.pdName = name;				// Property-Namen aus Stringtabelle lesen und hier signalisieren
											// -> Wird nach außen sichtbar
			this.pdCategory = cat;			// A categyory
			this.pdDescription = desc;		// A description
			this.pdType = t;				// Type of the property
			this.pdIsExpandable = isEx;		// true, if the property needs combo boxes with drop down arrows
			this.pdIsReadOny = isRo;		// true, if the property is read only
			this.pdTypeConverter = typeConverter; // TypCoverter for Converter case
			this.pdEditor = editor;
		}

		#endregion

		#region Overridden properties

		public override string DisplayName
		{
			get
			{
				return this.pdName;
			}
		}

		/// <summary>
		/// No component type is reported, so the descriptor only knows its component from the
		/// object passed to GetValue and SetValue.
		/// </summary>
		public override Type ComponentType
		{
			get
			{
				return null;
			}
		}

		public override string Category
		{
			get
			{
				return this.pdCategory;
			}
		}

		public override bool IsReadOnly
		{
			get
			{
				return this.pdIsReadOny;
			}
		}

		public override Type PropertyType
		{
			get
			{
				return this.pdType;
			}
		}

		/// <summary>
		/// Reset is always offered; ResetValue writes String.Empty through the resolved property.
		/// </summary>
		public override bool CanResetValue(object component)
		{
			return true;
		}

		public override string Description
		{
			get
			{
				return this.pdDescription;
			}
		}

		public override TypeConverter Converter
		{
			get
			{
				return this.pdTypeConverter;
			}
		}

		/// <summary>
		/// The base editor lookup is used only when no editor type was passed; a non-null editor
		/// type results in no editor. Every descriptor built in this document passes null.
		/// </summary>
		public override object GetEditor(Type editorBaseType)
		{
			if (this.pdEditor == null)
			{
				return base.GetEditor (editorBaseType);
			}
			else
				return null;
		}
		#endregion

		/// <summary>
		/// Maps a descriptor name to a public property and may set a selector as a side effect.
		/// "OptZubehör" is 10 characters long, so "OptZubehör3" sets OptZubehörSelector to 3 and
		/// resolves OptZubehörValue; "FestZubehör" is 11 characters and works the same way.
		/// int.Parse throws if the suffix is not a number.
		/// </summary>
		private PropertyInfo GetProperty(string name, Hzk_Attributes hzk_Attributes)
		{
			// Ab und zu gibt es für den Propertynamen eine erweiterte Notation mit einem index, der sagt, 
			// auf welches Property zugegriffen werden soll. Beispielsweise im Fall von OptZubehör:
			// Es soll immer nur auf OptZubehörValue zugegriffen werden, aber der Selector sagt, 
			// welches Zubehör verändert werden soll
			Type type = typeof(Hzk_Attributes);
			
			if (name.IndexOf("OptZubehör") == 0)
			{
				hzk_Attributes.OptZubehörSelector = int.Parse(name.Substring(10));

				name = "OptZubehörValue";
			}
			else if (name.IndexOf("FestZubehör") == 0)
			{
				hzk_Attributes.FestZubehörSelector = int.Parse(name.Substring(11));

				name = "FestZubehörValue";
			}


			// Type.GetProperty returns null when no public property has this name, so GetValue and
			// SetValue below would then fail.
			return type.GetProperty(name);
		}

		/// <summary>
		/// The selector set inside GetProperty is used at once by the reflected property, so
		/// resolving the property and accessing it must happen back to back.
		/// </summary>
		public override object GetValue(object component)
		{
			Hzk_Attributes t = (Hzk_Attributes)component;

			return GetProperty(this.pdProperty, t).GetValue(t, null);
		}

		public override void SetValue(object component, object value)
		{
			Hzk_Attributes t = (Hzk_Attributes)component;

			GetProperty(this.pdProperty, t).SetValue(t, value, null);
		}

		/// <summary>
		/// Returning false means a property grid never shows these values as changed from their
		/// default.
		/// </summary>
		public override bool ShouldSerializeValue(object component)
		{
			return false;
		}

		public override void ResetValue(object component)
		{
			Hzk_Attributes t = (Hzk_Attributes)component;

			GetProperty(this.pdProperty, t).SetValue(t, String.Empty, null);
		}
	}
}
