/*
 * Finds and ranks radiators from a loaded manufacturer catalogue that can cover a requested heat
 * demand. Load110 loads the manufacturer data through IF_Base and caches the SA100 and SA110 rows
 * named by a choice string. The other public methods read vdi_ds, rv100 and rv110, so Load110 has
 * to succeed first. Do walks the Abfrage_TD_01 rows of that SA110 row and passes each candidate
 * through a chain of filters taken from an IF_DimensioningInfo. It computes each survivor's output
 * and deviations, uses VDI6030_Ok to score it against the chosen VDI 6030 level, and collects
 * IF_HzkDim results in hzkdimlist, which the indexer exposes.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;

namespace Talrovel.VDI_Blatt6
{
	/// <summary>
	/// COM-visible with no generated class interface, so COM clients reach it only through
	/// IIF_Dimensioning.
	/// </summary>
	[Guid("3645797A-F2B6-448D-9079-CA193BB842C6")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class IF_Dimensioning : IIF_Dimensioning
	{
		#region Member

		#region properties

		/// <summary>
		/// Must be assigned before Load110, which calls Init and LoadHerst on it and uses its
		/// hzk_base for date conversion.
		/// </summary>
		private IF_Base if_base = null;
		public IF_Base IF_Base
		{
			get { return this.if_base; }
			set { this.if_base = value; }
		}

		#endregion

		#region containers

		/// <summary>
		/// Holds IF_HzkDim results of the latest Do call. It is cleared at the start of every call,
		/// then sorted, or reduced to the single best entry when DimInfo.One is set.
		/// </summary>
		public System.Collections.ArrayList hzkdimlist = new System.Collections.ArrayList();

		#endregion

		#region containers

		/// <summary>
		/// Set together by Load110. When rv110 is null, Do returns -1 and ElektroHk, Radiator and
		/// GetVentilQuerverweis cannot be used.
		/// </summary>
		private VDI_DS vdi_ds = null;
		private DataRowView rv100 = null;
		private DataRowView rv110 = null;

		#endregion

		#endregion

		#region indexer

		/// <summary>
		/// Explicit interface member that forwards to the public indexer, so both views return the
		/// same list entries.
		/// </summary>
		IIF_HzkDim IIF_Dimensioning.this[int index]
		{
			get { return this[index]; }
		}

		/// <summary>
		/// Exposes the indexer under the name Results instead of the default Item. An index outside
		/// hzkdimlist throws from ArrayList.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Results")]
		public IIF_HzkDim this[int index]
		{
			get { return (IIF_HzkDim)hzkdimlist[index]; }
		}

		#endregion

		#region some con
		/// <summary>
		/// The short date is converted to the VDI date form before loading. The choice string gives
		/// the SA100 index, and the SA110 index is looked up under the found SA100 row. Returns
		/// true only when both rows exist. If LoadHerst yields null, it returns false before rv100
		/// and rv110 are reassigned.
		/// </summary>
		public bool Load110(string Herst, string Datum, string Choise)
		{
			this.if_base.Init();
			this.vdi_ds = this.if_base.LoadHerst(Herst, this.if_base.hzk_base.ConvertShortDateToVDIDate(Datum));
			if (this.vdi_ds == null)
				return false;

			AttrZubhChoise attr = new AttrZubhChoise(Choise);
			this.rv100 = this.vdi_ds.GetDA100ByIndex(attr.Index100);
			if (this.rv100 != null)
				this.rv110 = this.vdi_ds.GetDA110ByIndex(this.rv100, attr.Index110);
			else
				this.rv110 = null;
			return (this.rv110 != null);
		}

		public string Product
		{
			get
			{
				// Returns an empty string rather than null when no SA110 row is loaded.
				System.String strProduct = System.String.Empty;
				if (this.rv110 != null)
					strProduct = (this.rv110.Row as DS_Main.SA110Row).Produktbezeichnung;
				return strProduct;
			}
		}
		#endregion

		#region some public functions

		/// <summary>
		/// Filters Abfrage_TD_01 to the loaded SA110 row and reads the SA700 record of the first
		/// matching row. Returns true when its Kennung_Leistg is "E", and false when no row
		/// matches.
		/// </summary>
		public bool ElektroHk()
		{
			DS_Main.SA110Row r110 = (DS_Main.SA110Row)rv110.Row;
			// The RowFilter stays on the shared DefaultView after return. Do sets its own filter
			// on the same view before reading it.
			vdi_ds.Db.dS_Main.Abfrage_TD_01.DefaultView.RowFilter = System.String.Format("Ind110 = {0:d}", r110.Ind);
			if (vdi_ds.Db.dS_Main.Abfrage_TD_01.DefaultView.Count > 0)
			{
				DS_Main.Abfrage_TD_01Row r = (DS_Main.Abfrage_TD_01Row)vdi_ds.Db.dS_Main.Abfrage_TD_01.DefaultView[0].Row;
				return (((DS_Main.SA700Row)vdi_ds.Db.dS_Main.SA700.Rows.Find(r._SA700_Ind)).Kennung_Leistg == "E");
			}
			return false;
		}

		/// <summary>
		/// Same lookup as ElektroHk, but tests the first matching SA700 record for Kennung_Leistg
		/// "S".
		/// </summary>
		public bool Radiator()
		{
			DS_Main.SA110Row r110 = (DS_Main.SA110Row)rv110.Row;
			vdi_ds.Db.dS_Main.Abfrage_TD_01.DefaultView.RowFilter = System.String.Format("Ind110 = {0:d}", r110.Ind);
			if (vdi_ds.Db.dS_Main.Abfrage_TD_01.DefaultView.Count > 0)
			{
				DS_Main.Abfrage_TD_01Row r = (DS_Main.Abfrage_TD_01Row)vdi_ds.Db.dS_Main.Abfrage_TD_01.DefaultView[0].Row;
				return (((DS_Main.SA700Row)vdi_ds.Db.dS_Main.SA700.Rows.Find(r._SA700_Ind)).Kennung_Leistg == "S");
			}
			return false;
		}

		/// <summary>
		/// Returns an empty array when the table has no SA710_01SA710_12 relation, so callers can
		/// enumerate without a null check.
		/// </summary>
		private DS_Main.SA710_12Row[] GetSA710_12Rows(DS_Main.SA710_01Row r710_01)
		{
			if (r710_01.Table.ChildRelations["SA710_01SA710_12"] == null)
				return new DS_Main.SA710_12Row[] { };
			return (DS_Main.SA710_12Row[])r710_01.GetChildRows(r710_01.Table.ChildRelations["SA710_01SA710_12"]);
		}

		/// <summary>
		/// The outputs are set to empty strings first, so they are defined when the method returns
		/// false.
		/// </summary>
		public bool GetVentilQuerverweis(string tga, out string herstellername, out string revisionsDatum, out string tgaMask, bool zweiRohr)
		{
			herstellername = "";
			revisionsDatum = "";
			tgaMask = "";

			DS_Main.SA710_01Row r710_01 = (DS_Main.SA710_01Row)vdi_ds.GetDA710_01(tga).Row;
			DS_Main.SA710_12Row[] r710_12s = this.GetSA710_12Rows(r710_01);
			// Rows with Kennung 0 match both pipe modes. For example, with zweiRohr false, rows
			// with Kennung 0 and 1 qualify and rows with Kennung 2 are skipped.
			int kennung = zweiRohr ? 2 : 1;

			//catch the youngest cross-reference
			DS_Main.SA710_12Row r710_12 = r710_12s.
				Where(r => r.Kennung == 0 || r.Kennung == kennung).
				OrderBy(r => r.Revisionsdatum).
				LastOrDefault();

			// Revisionsdatum is ordered as a string, so LastOrDefault takes the greatest value
			// under string comparison. The result is null when no row qualifies.
			if (r710_12 != null)
			{
				herstellername = r710_12.Herstellername;
				revisionsDatum = r710_12.Revisionsdatum;
				// Requires rv100 from Load110. The release row SA010 is reached through the
				// SA010SA100 parent relation.
				DS_Main.SA010Row r010 = (DS_Main.SA010Row)rv100.Row.GetParentRow("SA010SA100");
				// The mask pads Index100 and Index110 to three digits and Index700 and Index710_01
				// to five, with runs of question marks at every other position.
				tgaMask = (r010.Ausgabedatum == "200405") ?
					string.Format("{0:D3}{1:D3}???????????????????????????????????????{2:D5}???{3:D5}",
								  r710_12.Index100,
								  r710_12.Index110,
								  r710_12.Index700,
								  r710_12.Index710_01) :
					string.Format("{0:D3}{1:D3}???????????????????????????????????????{2:D5}???{3:D5}",
								  r710_12.Index100,
								  r710_12.Index110,
								  r710_12.Index700,
								  r710_12.Index710_01)
					;
			}
			return (r710_12 != null);
		}
		public string[] GetHerstellerBestellNummern(string tga)
		{
			// Passes NumberKind.Manufacturer so only manufacturer order numbers for this TGA are
			// returned.
			return vdi_ds.GetArtikelNummern(tga, NumberKind.Manufacturer);
		}
		/// <summary>
		/// Any exception while parsing the choice or building accessories makes the method return
		/// null rather than a partial list.
		/// </summary>
		public IF_Zubehoers GetZubehoers(string choise)
		{
			try
			{
				AttrZubhChoise attr = new AttrZubhChoise(choise);
				IF_Zubehoers zubhs = new IF_Zubehoers();
				// The active TGA is set before any CreateZubh call and stays set on vdi_ds
				// afterwards.
				if (this.vdi_ds.ActiveTGA == null)
					this.vdi_ds.ActiveTGA = new TGAParser();
				this.vdi_ds.ActiveTGA.TGA = attr.GetTGA();
				IF_Zubehoer zubh;

				// Accessories are added in a fixed order: Zubh160 choices, pressure stage,
				// surface, connection, connection variant, then Zubh760 choices. A null from
				// CreateZubh is skipped.
				foreach (Choise c in attr.Zubh160s)
				{
					zubh = c.CreateZubh(vdi_ds);
					if (zubh != null)
						zubhs.Add(zubh);
				}

				zubh = attr.Druckstufe.CreateZubh(vdi_ds);
				if (zubh != null)
					zubhs.Add(zubh);

				zubh = attr.Oberfläche.CreateZubh(vdi_ds);
				if (zubh != null)
					zubhs.Add(zubh);

				zubh = attr.Anschluss.CreateZubh(vdi_ds);
				if (zubh != null)
					zubhs.Add(zubh);

				zubh = attr.Anschluss.Variante.CreateZubh(vdi_ds);
				if (zubh != null)
					zubhs.Add(zubh);

				foreach (Choise c in attr.Zubh760s)
				{
					zubh = c.CreateZubh(vdi_ds);
					if (zubh != null)
						zubhs.Add(zubh);
				}
				return zubhs;
			}
			catch (Exception) { }
			return null;
		}
		#endregion

		/// <summary>
		/// Thresholds used only for the IsColdSurface flag: cVDI6030_Amin against A_U and
		/// cVDI6030_dTmin against DT_U.
		/// </summary>
		private const double cVDI6030_Amin = 0.5;
		private const double cVDI6030_dTmin = 4;
		/// <summary>
		/// Do passes lg and ho scaled by 1/1000 and a temperature difference in tm. xStr is tm over
		/// phiN, capped at 1. xFall is lg over BrFall, capped at 1. Example: A_U 2, DT_U 10, ho 0.6
		/// and lg 1.0 give phiN of about 33.3. A tm of 40 gives xStr = min(1.2, 1) = 1, which
		/// counts as compensated at level 2. At level 3 with BrFall 1.2, xFall is about 0.83, so
		/// the result is false.
		/// </summary>
		public bool VDI6030_Ok(IIF_DimensioningInfo diminfo, double tm, double lg, double ho,
			out double xStr, out double xFall, out bool xStr_Compensated, out bool xFall_Compensated, out bool IsColdSurface)
		{
			xFall = 0.0; xStr = 0.0;
			xStr_Compensated = xFall_Compensated = false;

			bool compensationPossible = false;

			double phiN = diminfo.A_U * diminfo.DT_U / (ho * lg);

			// IsColdSurface is only reported to the caller. It does not affect the return value.
			IsColdSurface = HzkMath.gr(diminfo.A_U, cVDI6030_Amin, 2) && HzkMath.grgl(diminfo.DT_U, cVDI6030_dTmin, 1);

			// Plattenheizkörper muss man wegen fehlendem Thermikanteil auf 0 setzen:
			if (diminfo.Konvektor)
				tm = 0;

			// Vdi6030Stufe is internal and not on the interface, so this only works with
			// IF_DimensioningInfo. Any other implementation gives null here and throws
			// NullReferenceException.
			switch ((diminfo as IF_DimensioningInfo).Vdi6030Stufe)
			{
				case VDI6030Stufen.Stufe1: //DIN VDI 6030, Stufe 1
					{
						xStr = 0;
						xFall = 0;
						// Level 1 sets no shares and always reports compensation as possible. Any
						// level outside the three cases leaves the result false.
						compensationPossible = true;
					}
					break;
				case VDI6030Stufen.Stufe2: //DIN VDI 6030, Stufe 2
					{
						xStr = Math.Min(tm / phiN, 1.0);
						xFall = 0;
						//3.2.2.4 Felder ausfüllen
						xStr_Compensated = HzkMath.grgl(xStr, 1.0, 2);
						compensationPossible = xStr_Compensated;
					}
					break;
				case VDI6030Stufen.Stufe3:
					{
						xStr = Math.Min(tm / phiN, 1.0);
						// When the HzkMath.gl test of BrFall against 0.0 holds, xFall is set to
						// 1.0 instead of dividing by BrFall.
						if (HzkMath.gl(diminfo.BrFall, 0.0, 2))
							xFall = 1.0;
						else
							xFall = Math.Min(lg / diminfo.BrFall, 1.0);

						xStr_Compensated = HzkMath.grgl(xStr, 1.0, 2);
						xFall_Compensated = HzkMath.grgl(xFall, 1.0, 2);
						compensationPossible = xStr_Compensated && xFall_Compensated;
					}
					break;
			}
			return compensationPossible;
		}

		//0			Ok
		//-1		Allgemeiner-Fehler
		//-2		Sektionsanzahl negativ oder nul.
		//-3		Keine Heizkörper gefunden-Oberbegriff
		//-4		Druckstufe->Listenauswahl versagt!
		//-5		Zeile ohne Druckstufe!
		//-6		Typ-Parameter falsch
		//-7		Bauhöhe-Parameter falsch
		//-8		Bautiefe-Parameter falsch
		//-9		Baulange-Parameter falsch
		//-10		Listen-Pointer falsch
		//-11		Nischenhöhe falsch
		//-12		Nischentiefe falsch
		//-13		Nischenlänge falsch
		//-14		Systemübertemperatur falsch
		//-15		Gemeinsame-Parametere für alle Heizkörper falsch

		public int Do(IF_DimensioningInfo DimInfo)
		{
			// The previous results are discarded first. Return codes follow the table above: 0
			// means hzkdimlist has entries, and negative values name the first filter stage that
			// no candidate passed.
			hzkdimlist.Clear();
			if (this.rv110 == null)
				return -1;

			// Setting Attributes, BHs, BTs, BLs or Types clears inited, so the choice lists are
			// parsed again before this run.
			if (!DimInfo.inited)
				DimInfo.Init();

			// bei Nullwärmebedarf nichts tun
			if (HzkMath.klgl(DimInfo.Q_Soll, 0.0, 1))
				return -3;

			int count = 0;
			try
			{
				DS_Main.SA100Row r100 = (DS_Main.SA100Row)rv100.Row;
				DS_Main.SA110Row r110 = (DS_Main.SA110Row)rv110.Row;

				DS_Main.SA700Row r700;
				DS_Main.SA710_01Row r710_01;
				DS_Main.SA710_02Row r710_02;
				DS_Main.SA710_03Row r710_03;

				DS_Main.Abfrage_TD_01Row a01r;
				DS_Main.Abfrage_TD_02Row a02r;

				// Only TD_01 rows of the loaded SA110 row are visited.
				vdi_ds.Db.dS_Main.Abfrage_TD_01.DefaultView.RowFilter = System.String.Format("Ind110 = {0:d}", r110.Ind);
				// TD_02 rows for the chosen pressure stage or the generic stage 0 remain. The sort
				// matches the three-key Find calls below, which require the keys in this order.
				vdi_ds.Db.dS_Main.Abfrage_TD_02.DefaultView.RowFilter = System.String.Format("Ind110 = {0:d} AND (Index200 = {1:d} OR Index200 = 0)", r110.Ind, DimInfo.attrchoise.Druckstufe.Index);
				vdi_ds.Db.dS_Main.Abfrage_TD_02.DefaultView.Sort = "Ind110, SA700.Ind, Index200";

				// For surface and connection, 0 in a column matches any choice. Index160 is
				// compared against 0 only.
				vdi_ds.Db.dS_Main.Abfrage_TD_04.DefaultView.RowFilter = System.String.Format("Ind110 = {0:d} AND ((Index160 = {1:d} OR Index160 = 0) AND (Index300 = {2:d} OR Index300 = 0) AND ((Index400 = {3:d} AND Index450 = {4:d}) OR (Index400 = {3:d} AND Index450 = 0) OR (Index400 = 0)))", r110.Ind, 0, DimInfo.attrchoise.Oberfläche.Index, DimInfo.attrchoise.Anschluss.Index, DimInfo.attrchoise.Anschluss.Variante.Index);
				vdi_ds.Db.dS_Main.Abfrage_TD_04.DefaultView.Sort = "Ind110, SA700.Ind, Index160, Index300, Index400, Index450";

				// Each bFnd flag records that at least one candidate reached a given filter stage.
				// After the loop, the first unset flag selects the error code.
				IF_HzkDim hzk_min = null;
				bool bFnd1 = false, bFnd2 = false, bFnd3 = false, bFnd4 = false,
					 bFnd5 = false, bFnd6 = false, bFnd7 = false, bFnd8 = false,
					 bFnd9 = false, bFnd11 = false, bFnd12 = false;
				int els = 0;
				double uphm = 0.0;
				int bts_uphm = 0;
				bool uptypeok = false;
				// Uptype "GK" followed by numbers means els/height/depth. Example: "gk 10/600/"
				// becomes "GK10/600/", giving els 10, uphm 600 and bts_uphm 0, because an empty
				// part does not parse. This rewrites DimInfo.Uptype itself.
				if (!System.String.IsNullOrEmpty(DimInfo.Uptype))
				{
					DimInfo.Uptype = DimInfo.Uptype.ToUpper();
					if (DimInfo.Uptype.StartsWith("GK"))
					{
						DimInfo.Uptype = DimInfo.Uptype.Replace(" ", "");
						uptypeok = true;
						int ezeros;
						string[] uptypenumbers = DimInfo.Uptype.Substring(2, DimInfo.Uptype.Length - 2).Split('/');
						if ((uptypenumbers.GetLength(0) >= 1) && (int.TryParse(uptypenumbers[0], out ezeros)))
							els = ezeros;
						if ((uptypenumbers.GetLength(0) >= 2) && (int.TryParse(uptypenumbers[1], out ezeros)))
							uphm = ezeros;
						if ((uptypenumbers.GetLength(0) >= 3) && (int.TryParse(uptypenumbers[2], out ezeros)))
							bts_uphm = ezeros;
					}
				}
				// Each TD_01 row pairs an SA700 row with an SA710_01 row, and each pair is one
				// candidate.
				for (int i = 0; i < vdi_ds.Db.dS_Main.Abfrage_TD_01.DefaultView.Count; i++)
				{
					count++;
					a01r = (DS_Main.Abfrage_TD_01Row)vdi_ds.Db.dS_Main.Abfrage_TD_01.DefaultView[i].Row;
					r700 = (DS_Main.SA700Row)vdi_ds.Db.dS_Main.SA700.Rows.Find(a01r._SA700_Ind);
					r710_01 = (DS_Main.SA710_01Row)vdi_ds.Db.dS_Main.SA710_01.Rows.Find(a01r._SA710_01_Ind);

					int k;
					// Prefers the stage-specific TD_02 row and falls back to the stage 0 row.
					// Without either, the candidate is skipped.
					k = vdi_ds.Db.dS_Main.Abfrage_TD_02.DefaultView.Find(new object[] { r110.Ind, r700.Ind, DimInfo.attrchoise.Druckstufe.Index });
					if (k == -1)
						k = vdi_ds.Db.dS_Main.Abfrage_TD_02.DefaultView.Find(new object[] { r110.Ind, r700.Ind, 0 });
					if (k != -1)
					{
						bFnd1 = true;
						a02r = (DS_Main.Abfrage_TD_02Row)vdi_ds.Db.dS_Main.Abfrage_TD_02.DefaultView[k].Row;
						r710_02 = (DS_Main.SA710_02Row)vdi_ds.Db.dS_Main.SA710_02.Rows.Find(a02r._SA710_02_Ind);
						r710_03 = null;
						System.Data.DataRow[] rows =
							vdi_ds.Db.dS_Main.Abfrage_TD_03.Select(
								System.String.Format("Ind110 = {0:d} AND SA700.Ind = {1:d} AND Index400 = {2:d} AND Index450 = {3:d}",
									r110.Ind, r700.Ind, DimInfo.attrchoise.Anschluss.Index, DimInfo.attrchoise.Anschluss.Variante.Index));
						// Connection data is searched from most to least specific: connection with
						// variant, then connection only, then any row for this SA700.
						if (rows.Length == 0)
						{
							//retry without variants
							rows = vdi_ds.Db.dS_Main.Abfrage_TD_03.Select(
								System.String.Format("Ind110 = {0:d} AND SA700.Ind = {1:d} AND Index400 = {2:d}",
									r110.Ind, r700.Ind, DimInfo.attrchoise.Anschluss.Index));
							if (rows.Length == 0)
							{
								//retry without connections
								rows = vdi_ds.Db.dS_Main.Abfrage_TD_03.Select(
									System.String.Format("Ind110 = {0:d} AND SA700.Ind = {1:d}",
										r110.Ind, r700.Ind));
							}
						}

						double q_norm_hk;
						// Only the first match is used. If nothing is found, r710_03 stays null
						// and zeta ends as 0.
						if (rows.Length != 0)
						{
							DS_Main.Abfrage_TD_03Row a03r = rows[0] as DS_Main.Abfrage_TD_03Row;
							rows = vdi_ds.Db.dS_Main.SA710_03.Select(System.String.Format("Ind = {0:d}", a03r._SA710_03_Ind));
							if (rows.Length != 0)
								r710_03 = (DS_Main.SA710_03Row)rows[0];
						}
						// Recomputed for each candidate, so GK mode applies only to SA700 rows
						// with Kennung_Leistg "S".
						uptypeok = !System.String.IsNullOrEmpty(DimInfo.Uptype) && DimInfo.Uptype.StartsWith("GK") && (r700.Kennung_Leistg == "S"); //check of radiator
						// An empty type list accepts every type.
						if (DimInfo.typ_choise.Count <= 0 || DimInfo.typ_choise.IndexOf(r700.Typ) >= 0)
						{
							bFnd2 = true;
							// Without GK mode, Uptype must be a case-insensitive prefix of the
							// SA700 type.
							if (System.String.IsNullOrEmpty(DimInfo.Uptype) || uptypeok || System.String.Compare(DimInfo.Uptype, 0, r700.Typ, 0, DimInfo.Uptype.Length, true) == 0)
							{
								bFnd3 = true;
								// In GK mode with a height given, the HzkMath.ug test of uphm
								// against Bauhöhe replaces the bh_choise list. The depth check
								// below works the same way with bts_uphm.
								if (uptypeok && uphm != 0)
								{
									if (HzkMath.ug(uphm, r700.Bauhöhe, 0))
										continue;
								}
								else
								if (DimInfo.bh_choise.Count > 0 && DimInfo.bh_choise.IndexOf(r700.Bauhöhe) < 0)
									continue;

								bFnd4 = true;
								if (uptypeok && bts_uphm != 0)
								{
									if (HzkMath.ug(bts_uphm, r700.Bautiefe, 0))
										continue;
								}
								else
								if (DimInfo.bt_choise.Count > 0 && DimInfo.bt_choise.IndexOf(r700.Bautiefe) < 0)
									continue;

								bFnd5 = true;
								if (DimInfo.bl_choise.Count <= 0 || DimInfo.bl_choise.IndexOf(r710_01.Gesamtbaulänge) >= 0)
								{
									q_norm_hk = 0;
									// An invalid section count ends the whole search with -2,
									// whatever has been collected so far.
									TechDataCalculator tdcalc = new TechDataCalculator(r700, r710_01, r710_02);
									tdcalc.Calculate();
									q_norm_hk = tdcalc.Q_Norm;
									if (!tdcalc.StatusOk)
										return -2; // ungueltige Sektionszahl
										
									// The section count check applies only to "S" rows in GK mode
									// with els set. It requires els to equal the real plus blind
									// sections.
									if ((r700.Kennung_Leistg != "S") || (!uptypeok) || (els == 0) || (els == tdcalc.N_Sektionen + tdcalc.N_SektionenBlind))										
									{
										bFnd6 = true;
										// A niche size of 0 disables that check. Otherwise the
										// size must not exceed niche minus margin, e.g. niche
										// height 700 with margin 100 allows at most 600.
										// BiggerAsNische also disables the length check.
										if (DimInfo.NI_Hoehe == 0 || !(r700.Bauhöhe > (DimInfo.NI_Hoehe - DimInfo.MM_Hoehe)))
										{
											bFnd7 = true;
											if (DimInfo.NI_Tiefe == 0 || !(r700.Bautiefe > (DimInfo.NI_Tiefe - DimInfo.MM_Tiefe)))
											{
												bFnd8 = true;
												if (DimInfo.BiggerAsNische || DimInfo.NI_Laenge == 0 || !(r710_01.Gesamtbaulänge > (DimInfo.NI_Laenge - DimInfo.MM_Laenge)))
												{
													bFnd9 = true;
													// 2.10.7.5 Additional: Multiplikator gemäß VDI 6030
													q_norm_hk = q_norm_hk * tdcalc.GetFaktorMinderleistung(vdi_ds, DimInfo.attrchoise);
													double q_sys_hk = 0.0;
                                                    if (r700.Kennung_Leistg == "E")
                                                        // electric units are not converted to other temperature differences
                                                        q_sys_hk = q_norm_hk;
                                                    else
                                                        q_sys_hk = q_norm_hk * Math.Pow(DimInfo.DTH_Sys / HzkMath.DTHNormVDI, r710_02.Heizkörperexponent);
                                                    
													IF_HzkDim hzk = new IF_HzkDim();
													double diff = 0.0, dirr = 0.0, dirr3 = 0.0;

													// Deviations are in per mille. Example: Q_Soll 1000
													// and q_sys 950 give diff 50. A usable niche height
													// of 600 with Bauhöhe 550 gives dirr of about 83.3.
													diff = (1000.0 * Math.Abs(DimInfo.Q_Soll - q_sys_hk)) / DimInfo.Q_Soll;
													//vertikale
													if (DimInfo.NI_Hoehe > 0)
													{
														dirr = 1000.0 * Math.Abs(r700.Bauhöhe - (DimInfo.NI_Hoehe - DimInfo.MM_Hoehe)) / (DimInfo.NI_Hoehe - DimInfo.MM_Hoehe);
													}
													//laengen
													if (DimInfo.NI_Laenge > 0)
													{
														if (DimInfo.BiggerAsNische)
															dirr3 = 1000.0 * Math.Abs(r710_01.Gesamtbaulänge - DimInfo.NI_Laenge) / DimInfo.NI_Laenge;
														else
															dirr3 = 1000.0 * Math.Abs(r710_01.Gesamtbaulänge - (DimInfo.NI_Laenge - DimInfo.MM_Laenge)) / (DimInfo.NI_Laenge - DimInfo.MM_Laenge);
													}
													if (r700.Kennung_Leistg != "E")
													{
														// Inverts the power law to find the excess
														// temperature that meets Q_Soll. The value is
														// clamped by DTH_Max first, then DTH_Min, so DTH_Min
														// wins if the bounds cross. Electric units keep the
														// default dth.
														hzk.dth = HzkMath.DTHNormVDI * Math.Pow((DimInfo.Q_Soll / q_norm_hk), 1.0 / r710_02.Heizkörperexponent);
														hzk.dth = Math.Min(hzk.dth, DimInfo.DTH_Max);
														hzk.dth = Math.Max(hzk.dth, DimInfo.DTH_Min);
													}
													// Stays 0 at level 1. Otherwise it becomes the
													// shortfall from full compensation: at level 3 with
													// xStr 1 and xFall 0.8, it is 0.2.
													hzk.difference[0] = 0.0;
													//VDI6030
													if ((int)DimInfo.Vdi6030Stufe > 0)
													{
														//Mit der END-Netto-Heizleistung bestimmen:
														double tm = HzkMath.GetSprLog(DimInfo.T_V, hzk.dth, DimInfo.T_I);
														double xStr, xFall;
														bool xStr_Compensated, xFall_Compensated, IsColdSurface;
														// Lengths are scaled by 1/1000. Only xStr and xFall
														// are used here, and the return value of VDI6030_Ok
														// is ignored.
														VDI6030_Ok(DimInfo, DimInfo.T_V - tm / 2.0 - DimInfo.T_I,
															r710_01.Gesamtbaulänge / 1000.0, r700.Bauhöhe / 1000.0,
															out xStr, out xFall, out xStr_Compensated, out xFall_Compensated, out IsColdSurface);
														switch (DimInfo.Vdi6030Stufe)
														{
															case VDI6030Stufen.Stufe2:
																hzk.difference[0] = 1.0 - xStr;
																break;
															case VDI6030Stufen.Stufe3:
																hzk.difference[0] = 2.0 - (xStr + xFall);
																break;
														}
													}
													hzk.difference[1] = dirr3 + dirr + diff;
													hzk.difference[2] = r700.Bautiefe;
													// Each result gets its own clone, so Index700 and
													// Index710_01 are set without changing
													// DimInfo.attrchoise.
													hzk.attrzubhchoise = DimInfo.attrchoise.Clone();
													hzk.attrzubhchoise.Index700 = r700.Index_;
													hzk.attrzubhchoise.Index710_01 = r710_01.Index_;
													hzk.bh = r700.Bauhöhe;
													hzk.bt = r700.Bautiefe;
													hzk.bl = r710_01.Gesamtbaulänge;
													hzk.sektionen = tdcalc.N_Sektionen + tdcalc.N_SektionenBlind;
													hzk.typ = r700.Typ;
													hzk.q_norm = q_norm_hk;
													hzk.expo = r710_02.Heizkörperexponent;
													hzk.wasserinhalt = tdcalc.Wasserinhalt;
													hzk.anstrichFlaeche = tdcalc.AnstrichFläche;
													hzk.zeta = 0.0;
													if (r710_03 != null)
														hzk.zeta = tdcalc.GetZeta(r710_03);
													if (r700.Kennung_Leistg != "E")
														hzk.minmst = r710_02.MindestMassenstrom / 100.0 * HzkMath.Get_MSt(q_norm_hk, HzkMath.TVNormVDI, HzkMath.SprNormVDI);
													if (r700.Kennung_Leistg != "E")
														hzk.ausl = Math.Pow(hzk.dth / DimInfo.DTH_Sys, r710_02.Heizkörperexponent);

													// test auf auslegung
													if (r700.Kennung_Leistg != "E")
													{
														// A limit of 0 disables that side of the range.
														// Electric units skip the test and mark both stages
														// as passed.
														if (DimInfo.Ausl_bis != 0 && HzkMath.gr(hzk.ausl, DimInfo.Ausl_bis, 3))
															continue;
														bFnd12 = true;
														if (DimInfo.Ausl_von != 0 && HzkMath.kl(hzk.ausl, DimInfo.Ausl_von, 3))
															continue;
														bFnd11 = true;
													}
													else
													{
														bFnd12 = true;
														bFnd11 = true;
													}

													if (r700.Kennung_Leistg != "E")
														hzk.q = q_norm_hk * Math.Pow((hzk.dth / HzkMath.DTHNormVDI), r710_02.Heizkörperexponent);
													else
														hzk.q = q_norm_hk;
													hzk.TalrovelHzkType = r110.Typ - 1;
													// In single-result mode, only the candidate with the
													// smallest CompareTo order is kept. On a tie, the
													// earlier candidate stays.
													if (DimInfo.One)
													{
														if (hzk_min == null)
															hzk_min = hzk;
														else
														{
															if (hzk.CompareTo(hzk_min) < 0) //we are looking for the smallest value in the HzkType collection
																hzk_min = hzk;
														}
													}
													else
														hzkdimlist.Add(hzk);
												}
											}
										}
									}
								}
							}
						}
					}
				}
				if (!DimInfo.One)
					hzkdimlist.Sort();
				else
				{
					if (hzk_min != null)
						hzkdimlist.Add(hzk_min);
				}

				if (hzkdimlist.Count > 0)
					return 0;
				// Stages are checked in filter order, but bFnd12 (-14) is tested before bFnd11
				// (-13). An empty TD_01 view yields -4.
				if (!bFnd1)
					return -4;
				if (!bFnd2)
					return -5;
				if (!bFnd3)
					return -6;
				if (!bFnd4)
					return -7;
				if (!bFnd5)
					return -8;
				if (!bFnd6)
					return -9;
				if (!bFnd7)
					return -10;
				if (!bFnd8)
					return -11;
				if (!bFnd9)
					return -12;
				if (!bFnd12)
					return -14;
				if (!bFnd11)
					return -13;
				return -3;
			}
			catch (Exception) { }
			// Any exception yields -1. Entries already added to hzkdimlist are not removed.
			return -1;
		}
	}
}
