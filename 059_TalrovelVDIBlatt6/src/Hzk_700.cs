/*
 * Presents one selected product row and its derived technical data as a set of property-grid
 * properties built at runtime through ICustomTypeDescriptor. A caller narrows the selection step
 * by step: VDI_Ds and Db supply the data, Index100 picks an SA100 row, Index110 picks an SA110 row
 * beneath it, and Ind700 or Index700 picks an SA700 row, with each step resetting the steps below
 * it. Choosing an SA700 row runs SetBaulänge, Hzk_Attributes.Fill, SetAuswahl and
 * SetTechnischeDaten. These pick the length row, copy the user's choices into Attributes as table
 * indices, pick the pressure-stage and connection rows, and feed them to a TechDataCalculator. The
 * read-only properties then round and expose those rows and results, and the descriptor list in
 * pdc is cached and cleared whenever the set of shown properties can change.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Resources;
using Talrovel.VDI_Blatt6.Properties;

namespace Talrovel.VDI_Blatt6
{
	/// <summary>
	/// Zusammenfassung für Hzk.
	/// </summary>
	[DefaultProperty("Typ")]
	public class Hzk_700 : ICustomTypeDescriptor
	{
		/// <summary>
		/// A value of -1 means no SA700 row is chosen; its sign decides whether GetCustomProperties
		/// lists the technical properties beyond the product header.
		/// </summary>
		private int ind700=-1;
		/// <summary>
		/// Collects the current choices as table indices; SetAuswahl rebuilds it, and GetTGA and
		/// TechDataCalculator.GetFaktorMinderleistung read it.
		/// </summary>
		internal AttrZubhChoise Attributes=new AttrZubhChoise();

		/// <summary>
		/// Rounding places for technical values; measurements use massDecimals instead.
		/// </summary>
		private int maxDecimals=5;

		private VDI_DS vdi_ds;
		public VDI_DS VDI_Ds
		{
			get
			{
				return vdi_ds;
			}
			// Also caches the row behind rv010 in r010, which Hersteller, Kuerzel, Revisionsdatum
			// and Kommentar read, so this must be set before those are read and before Index100 or
			// Index110 is set.
			set
			{
				vdi_ds=value;
				r010=(DS_Main.SA010Row)vdi_ds.rv010.Row;
			}
		}

		DS_Main ds;
		public DS_Main DS
		{
			get
			{
				return ds;
			}
		}

		Database db;
		public Database Db
		{
			get
			{
				return db;
			}
			// Caches db.dS_Main in ds; every Select and FindByInd in this class goes through ds,
			// so Db must be set before any SA700 row is chosen.
			set
			{
				db=value;
				ds=db.dS_Main;
			}
		}

		/// <summary>
		/// Optional; when null, Kuerzel and DenType update only the database rows and skip
		/// mirroring into the manufacturer list.
		/// </summary>
		Manufacturers manufacturers;
		public Manufacturers Manufacturers{set{manufacturers=value;}}

		/// <summary>
		/// Rows of the current selection, from the header row down to the SA110 row; r100 and r110
		/// feed the product name properties.
		/// </summary>
		DS_Main.SA010Row r010;
		DS_Main.SA100Row r100;
		DS_Main.SA110Row r110;

		Hzk_Attributes hzk_Attributes;
		[Browsable(false)]
		public Hzk_Attributes Hzk_Attributes
		{
			get
			{
				return hzk_Attributes;
			}
			set
			{
				hzk_Attributes=value;
			}
		}

		int index100;
		int index110;

		[Browsable(false)]
		public int Index100
		{
			get
			{
				return index100;
			}
			// Resolves the row through vdi_ds, then sets Index110 to -1, which in turn sets Ind700
			// to -1, so choosing a new SA100 row drops the lower choices; pdc is cleared because
			// the header properties now show another row.
			set
			{
				index100=value;
				DataRowView drv;
				drv=vdi_ds.GetDA100ByIndex(index100);
				r100=(DS_Main.SA100Row)drv.Row;
				Index110=-1;
				pdc=null;
			}
		}
		[Browsable(false)]
		public int Index110
		{
			get
			{
				return index110;
			}
			set
			{
				// Looks up the SA110 row beneath the current SA100 row; if none matches, r110
				// becomes null, the name properties return empty strings and DenType is read-only
				// in the rebuilt descriptor list.
				index110=value;
				DataRowView drv100;
				drv100=vdi_ds.GetDA100ByIndex(index100);
				DataRowView drv110;
				drv110=vdi_ds.GetDA110ByIndex(drv100,index110);
				if (drv110!=null)
				{
					r110=(DS_Main.SA110Row)drv110.Row;
				}
				else
				{
					r110=null;
				}
				// Cascades the reset to the SA700 level, which needs ds and therefore Db to be
				// set.
				Ind700=-1;
				pdc=null;
			}
		}

		/// <summary>
		/// All SA710_01 rows for ind700 as found by SetBaulänge; r710_01 is the one matching the
		/// chosen length, or null when there is none.
		/// </summary>
		internal DataRow[] r710_01s;
		internal DS_Main.SA710_01Row r710_01;
		/// <summary>
		/// Rebuilt by SetTechnischeDaten; computed properties such as Gliederanzahl and Gewicht
		/// read it, so they need a prior SA700 selection.
		/// </summary>
		TechDataCalculator td_Calculator;
		DS_Main.SA700Row r700;
		DS_Main.SA710_02Row r710_02;
		DS_Main.SA710_03Row r710_03;
		/// <summary>
		/// Measurements such as Bauhöhe are rounded to whole numbers with this value.
		/// </summary>
		int massDecimals=0;

		[Browsable(false)]
		public int Ind700
		{
			get{return ind700;}
			set
			{
				// The descriptor list changes only when the selection switches between none and
				// some: moving from -1 to 5 clears pdc, while moving from 5 to 8 keeps it.
				bool input700HasValue=(ind700>=0);
				if ((value>=0) != input700HasValue) pdc=null;
				ind700=value;
				// Rows are matched here by Ind, unlike Index700, which works with Index_ values.
				r700=ds.SA700.FindByInd(ind700);
				if (r700!=null)
				{
					// The order matters: SetAuswahl reads r710_01 from SetBaulänge and the values
					// Fill puts into Hzk_Attributes, and SetTechnischeDaten reads the Druckstufe
					// and Anschluss indices that SetAuswahl writes. When no row is found, none of
					// these run and the rows and results of the earlier selection stay in place.
					SetBaulänge();
					Hzk_Attributes.Fill();
					SetAuswahl();
					SetTechnischeDaten();
				}
			}
		}

		[Browsable(false)]
		public int Index700
		{
			// Returns the Index_ of the chosen row, or 0 when none is chosen, matching the
			// setter's use of 0.
			get
			{
				if(r700!=null)
					return(r700.Index_);
				else
					return(0);
			}
			set
			{
				// Finds the SA700 row through Index_ values rather than Ind: the SA100 row whose
				// Index_ equals Index100, below it the SA110 row whose Index_ equals Index110, and
				// below that the SA700 row. If any step finds nothing, r700 stays null while
				// ind700 keeps its old value.
				r700=null;
				var select100=ds.SA100.Select(string.Format("Index_ = {0:d}",Index100));
				if (select100.GetLength(0)>0)
				{
					// These locals shadow the r100 and r110 fields, which stay as Index100 and
					// Index110 set them.
					var r100=(DS_Main.SA100Row)select100[0];

					var select110=ds.SA110.Select(string.Format("Ind100 = {0:d} AND Index_ = {1:d}",r100.Ind,Index110));
					if(select110.GetLength(0)>0)
					{
						var r110=(DS_Main.SA110Row)select110[0];

						string sel;
						// A value of 0 takes the first SA700 row under the SA110 row instead of
						// matching Index_.
						if(value==0)
							sel=string.Format("Ind110 = {0:d}",r110.Ind);
						else
							sel=string.Format("Ind110 = {0:d} AND Index_ = {1:d}",r110.Ind,value);
						var select700=ds.SA700.Select(sel);
						if (select700.GetLength(0)>0)
						{
							r700=(DS_Main.SA700Row)(select700[0]);
							// Clears the cache only when moving from no selection to one, as in
							// Ind700; this setter never moves the other way.
							if (ind700<0) pdc=null;
							ind700=r700.Ind;
							// Runs the same steps as the Ind700 setter, but calls SetAuswahl
							// before Hzk_Attributes.Fill, so SetAuswahl reads what Hzk_Attributes
							// held before this Fill runs.
							SetBaulänge();
							SetAuswahl();
							Hzk_Attributes.Fill();
							SetTechnischeDaten();
						}
					}
				}
			}
		}

		/// <summary>
		/// Lists the overall lengths of all SA710_01 rows for ind700 as strings in Baulängen, and
		/// keeps the current baulänge if it matches one of them exactly as text, otherwise takes
		/// the first. With lengths 400, 500 and 600 and baulänge "500", gefundenIndex is 1 and that
		/// row becomes r710_01; with "700" the first row and "400" are taken; with no rows baulänge
		/// becomes "" and r710_01 stays null.
		/// </summary>
		public void SetBaulänge()
		{
			r710_01=null;
			string sel;
			sel=string.Format("Ind700 = {0}", ind700);
			r710_01s=ds.SA710_01.Select(sel);

			Baulängen=new string[r710_01s.Length];
			int i;
			int gefundenIndex=-1;
			for(i=0;i<r710_01s.Length;i++)
			{
				r710_01=(DS_Main.SA710_01Row)r710_01s[i];
				Baulängen[i]=r710_01.Gesamtbaulänge.ToString();
				// An empty baulänge never matches, so the first row is taken.
				if (baulänge!="")
				{
					if (Baulängen[i]==baulänge) gefundenIndex=i;
				}
			}
			if (gefundenIndex>=0)
			{
				baulänge=Baulängen[gefundenIndex];
				Attributes.Index710_01=((DS_Main.SA710_01Row)r710_01s[gefundenIndex]).Index_;
				r710_01=(DS_Main.SA710_01Row)r710_01s[gefundenIndex];
			}
			else
			{
				if (Baulängen.Length>0)
				{
					baulänge=Baulängen[0];
					Attributes.Index710_01=((DS_Main.SA710_01Row)r710_01s[0]).Index_;
					r710_01=(DS_Main.SA710_01Row)r710_01s[0];
				}
				else
				{
					baulänge="";
				}
			}
		}

		/// <summary>
		/// Picks the SA710_02 row for the chosen pressure stage and the SA710_03 row for the chosen
		/// connection, then computes the technical values from r700, r710_01 and r710_02. It must
		/// run after SetAuswahl, whose Druckstufe and Anschluss indices form the filters.
		/// </summary>
		public void SetTechnischeDaten()
		{
			string sel;

			DataRow[] drs02;
			sel = string.Format("Ind700 = {0} AND Index200 = {1}",ind700,Attributes.Druckstufe.Index);
			drs02 = ds.SA710_02.Select(sel);
			if (drs02.Length>0)
			{
				r710_02=(DS_Main.SA710_02Row)drs02[0];
			}
			else
			{
				// Falls back to the row stored for Index200 = 0 when the chosen pressure stage has
				// none; without either, r710_02 is null and the properties that read it return 0.
				sel = string.Format("Ind700 = {0} AND Index200 = {1}",ind700,0);
				drs02 = ds.SA710_02.Select(sel);
				if (drs02.Length>0)
				{
					r710_02=(DS_Main.SA710_02Row)drs02[0];
				}
				else
				{
					r710_02=null;
				}
			}

			r710_03=null;
			// Narrows in three steps: connection and its variant, then connection alone, then any
			// row for ind700; the first step that finds rows wins, and only its first row is used.
			var drs03 = ds.SA710_03.Select(string.Format("Ind700 = {0} AND Index400 = {1} AND Index450 = {2}",ind700,Attributes.Anschluss.Index, Attributes.Anschluss.Variante.Index));
			if(drs03.Length>0)
			{
				r710_03=(DS_Main.SA710_03Row)drs03[0];
			}
			else
			{
				drs03 = ds.SA710_03.Select(string.Format("Ind700 = {0} AND Index400 = {1}",ind700,Attributes.Anschluss.Index));
				if(drs03.Length>0)
				{
					r710_03=(DS_Main.SA710_03Row)drs03[0];
				}
				else
				{
					drs03 = ds.SA710_03.Select(string.Format("Ind700 = {0}",ind700));
					if(drs03.Length>0)
					{
						r710_03=(DS_Main.SA710_03Row)drs03[0];
					}
				}
			}

			td_Calculator=new TechDataCalculator(r700,r710_01,r710_02);
			td_Calculator.Calculate();
			td_Calculator.GetFaktorMinderleistung(vdi_ds,Attributes);
			// Turns each factor into a reduction in percent; for example, a factor of 0.97 gives
			// 3.
			minderleistung160=(1-td_Calculator.FaktorMinderleistung160)*100;
			minderleistung300=(1-td_Calculator.FaktorMinderleistung300)*100;
			minderleistung400450=(1-td_Calculator.FaktorMinderleistung400450)*100;
		}

		/// <summary>
		/// Reductions in percent from the calculator, combined in Minderleistg_Ges and shown by the
		/// Minderleistung_ properties.
		/// </summary>
		double minderleistung160;
		double minderleistung300;
		double minderleistung400450;

		/// <summary>
		/// Rebuilds Attributes from the current rows and the user's choices in hzk_Attributes,
		/// turning each chosen Variante name into the Index_ of the matching row below the SA110
		/// row of r700. With no SA700 row, only Index100 and Index110 are kept after the reset.
		/// </summary>
		public void SetAuswahl()
		{
			Attributes.Reset();
			Attributes.Index100=Index100;
			Attributes.Index110=Index110;

			if(r700==null) return;

			Attributes.Index700=r700.Index_;
			if(r710_01!=null) Attributes.Index710_01=r710_01.Index_;

			string sel;

			// The value is wrapped in single quotes to form a string literal in the DataTable
			// filter; when nothing matches, Druckstufe.Index keeps whatever Reset left.
			sel=string.Format("Ind110 = {0} AND Variante = {1}",R700.Ind110,"'"+hzk_Attributes.Druckstufe+"'");
			var drs200=ds.SA200.Select(sel);
			if(drs200.Length>0)
			{
				Attributes.Druckstufe.Index=((DS_Main.SA200Row)drs200[0]).Index_;
			}

			// Stays -1 when no surface row matches; the SA350 filter below then looks for rows
			// with Ind300 = -1.
			int r300rowInd=-1;

			sel=string.Format("Ind110 = {0}",R700.Ind110);
			var drs300=ds.SA300.Select(sel);

			for(var j=0;j<drs300.Length;j++)
			{
				if (hzk_Attributes.Oberfläche==((DS_Main.SA300Row)drs300[j]).Variante)
				{
					r300rowInd=((DS_Main.SA300Row)drs300[j]).Ind;
					Attributes.Oberfläche.Index=((DS_Main.SA300Row)drs300[j]).Index_;
					break;
				}
			}
			sel=string.Format("Ind300 = {0}",r300rowInd);
			var drs350=ds.SA350.Select(sel);

			bool gefunden=false;
			for(var j=0;j<drs350.Length;j++)
			{
				if (hzk_Attributes.Oberflächenvariante==((DS_Main.SA350Row)drs350[j]).VariantenArt)
				{
					Attributes.Oberfläche.Variante.Index=((DS_Main.SA350Row)drs350[j]).Index_;	
					gefunden=true;
					break;
				}
			}
			// Without a matching variant the first variant row is used, and 0 when the surface has
			// none.
			if(!gefunden)
			{
				if (drs350.Length>0)
				{
					Attributes.Oberfläche.Variante.Index=((DS_Main.SA350Row)drs350[0]).Index_;
				}
				else
				{
					Attributes.Oberfläche.Variante.Index=0;
				}
			}

			// Same scheme as for the surface: the connection row by Variante, then its variant
			// rows in SA450 by VariantenArt, with the same fallbacks.
			int r400rowInd=-1;
			sel=string.Format("Ind110 = {0}",R700.Ind110);
			var drs400=ds.SA400.Select(sel);
			for(var j=0;j<drs400.Length;j++)
			{
				if (hzk_Attributes.Anschlussart==((DS_Main.SA400Row)drs400[j]).Variante)
				{
					r400rowInd=((DS_Main.SA400Row)drs400[j]).Ind;
					Attributes.Anschluss.Index=((DS_Main.SA400Row)drs400[j]).Index_;
					break;
				}
			}
			sel=string.Format("Ind400 = {0}",r400rowInd);
			var drs450=ds.SA450.Select(sel);

			gefunden=false;
			for(var j=0;j<drs450.Length;j++)
			{
				if (hzk_Attributes.Anschlussvariante==((DS_Main.SA450Row)drs450[j]).VariantenArt)
				{
					Attributes.Anschluss.Variante.Index=((DS_Main.SA450Row)drs450[j]).Index_;
					gefunden=true;
					break;
				}
			}
			if(!gefunden)
			{
				if (drs450.Length>0)
				{
					Attributes.Anschluss.Variante.Index=((DS_Main.SA450Row)drs450[0]).Index_;
				}
				else
				{
					Attributes.Anschluss.Variante.Index=0;
				}
			}

			sel=string.Format("Ind110 = {0} AND Variante = {1}",R700.Ind110,"'"+hzk_Attributes.Verfügbarkeit+"'");
			var drs500=ds.SA500.Select(sel);
			if(drs500.Length>0)
			{
				Attributes.Index500=((DS_Main.SA500Row)drs500[0]).Index_;
			}

			// Only checked accessories are copied, each as a Choise in the list for its table;
			// types other than DS160 and DS760 are skipped.
			for(var i=0;i<hzk_Attributes.optZubehörlist.Count;i++)
			{
				var zubehör=(Zubehör)hzk_Attributes.optZubehörlist[i];
				if(zubehör.Checked)
				{
					Choise choise;
					switch (zubehör.DSType)
					{
						case DSTypeHzk.DS160:
							choise=new Choise("160");
							choise.Index=zubehör.DSIndex;
							choise.Index_01=zubehör.DSIndex_01;
							Attributes.Zubh160s.Add(choise);
							break;
						case DSTypeHzk.DS760:
							choise=new Choise("760");
							choise.Index=zubehör.DSIndex;
							choise.Index_01=zubehör.DSIndex_01;
							Attributes.Zubh760s.Add(choise);
							break;
					}
				}
			}
		}

		[Browsable(false)]
		public DS_Main.SA700Row R700
		{
			get
			{
				return r700;
			}
		}

		public string Hersteller
		{
			get
			{
				return r010.Herstellername;
			}
		}
		public string Kuerzel
		{
			get
			{
				return r010.Kuerzel;
			}
			set
			{
				// Writes the value to the header row and saves it at once through Db.Update010,
				// then mirrors it into the manufacturer entry found by Herstellername when a
				// Manufacturers list is set.
				r010.Kuerzel=value;
				db.Update010();
				if (manufacturers==null) return;
				manufacturers.Get(r010.Herstellername).Kuerzel=r010.Kuerzel;
			}
		}
		public string Revisionsdatum
		{
			get
			{
				// Reads the stored text as four year digits, then two month digits and two day
				// digits, and formats the date with the current culture's short date pattern. Any
				// failure, such as a shorter string, non-digits or an impossible day, shows the
				// stored text unchanged.
				try
				{
					int jahr=int.Parse(r010.Revisionsdatum.Substring(0,4));
					int monat=int.Parse(r010.Revisionsdatum.Substring(4,2));
					int tag=int.Parse(r010.Revisionsdatum.Substring(6,2));
					var dt=new DateTime(jahr,monat,tag);
					var tmpStr=string.Format("{0:d}",dt);
					return tmpStr;
				}
				catch(Exception)
				{
					return r010.Revisionsdatum;
				}
			}
		}
		public string Kommentar
		{
			get
			{
				return r010.Kommentar;
			}
		}

		/// <summary>
		/// The four name properties return "" while the row they read is not set, so the header can
		/// be shown before the lower rows are chosen.
		/// </summary>
		public string Heizkörperart
		{
			get
			{
				if (r100!=null)
				{
					return r100.Produktbezeichnung;
				}
				return "";
			}
		}
		public string Warenhauptgruppe1
		{
			get
			{
				if (r100!=null)
				{
					return r100.Warenhauptgruppe;
				}
				return "";
			}
		}
		public string HeizkörperTypbezeichnung
		{
			get
			{
				if (r110!=null)
				{
					return r110.Produktbezeichnung;
				}
				return "";
			}
		}
		public string Warenhauptgruppe2
		{
			get
			{
				if (r110!=null)
				{
					return r110.Warenhauptgruppe;
				}
				return "";
			}
		}

		/// <summary>
		/// The position in this array is the value stored in SA110.Typ and also the position of the
		/// matching TalrovelHzkType value, so the order must match that enum.
		/// </summary>
		internal string[] dentypes=new string[]{
												   Talrovel.VDI_Blatt6.Properties.Localization.DenType_NotSpecified,
												   Talrovel.VDI_Blatt6.Properties.Localization.DenType_PlattenHzk,
												   Talrovel.VDI_Blatt6.Properties.Localization.DenType_Radiator,
												   Talrovel.VDI_Blatt6.Properties.Localization.DenType_Konvektor,
												   Talrovel.VDI_Blatt6.Properties.Localization.DenType_KompaktHzk,
												   Talrovel.VDI_Blatt6.Properties.Localization.DenType_KompaktHzk_X2,
												   Talrovel.VDI_Blatt6.Properties.Localization.DenType_BadHzk
											   };

		public string DenType
		{
			get
			{
				if (r110==null) return null;
				// r110.Typ is used directly as the position in dentypes.
				return dentypes[r110.Typ];
			}
			set
			{
				// The cached descriptors are dropped on every assignment.
				pdc=null;
				if (r110==null) return;
				// Typ is reset to 0 before the search; a value not in dentypes leaves Typ at 0
				// without calling Db.Update110.
				r110.Typ=0;
				for(int i=0;i<dentypes.Length;i++)
				{
					if(value==dentypes[i])
					{
						r110.Typ=i;
						db.Update110();
						if (manufacturers==null) return;
						var manufacturer=manufacturers.Get(r010.Herstellername);
						var product=manufacturer.GetByName(r110.Produktbezeichnung);
						// A product missing from the manufacturer's list is first added under the
						// SA110 product name.
						if (product==null)
						{
							product=new Talrovel.VDI_Blatt6.Product();
							product.Name=r110.Produktbezeichnung;
							manufacturer.Products.Add(product);
						}
						// Takes the enum value at the same position i as the matched text, which
						// ties the order of dentypes to the order of TalrovelHzkType.
						var values=Enum.GetValues(typeof(Talrovel.VDI_Blatt6.TalrovelHzkType));
						product.Talrovelhzktype=(Talrovel.VDI_Blatt6.TalrovelHzkType)values.GetValue(i);
						break;
					}
				}
			}
		}

		public string Typ
		{
			get
			{
				// The getters reading r700 are listed by GetCustomProperties only when ind700 is
				// not negative.
				return this.r700.Typ;
			}
		}
		public double Bauhöhe
		{
			get
			{
				// massDecimals is 0, so heights and lengths show as whole numbers.
				return Math.Round(this.r700.Bauhöhe,massDecimals);
			}
		}

		string[] baulängen=new string[0];
		public string[] Baulängen
		{
			get
			{
				return baulängen;
			}
			set
			{
				baulängen=value;
			}
		}

		string baulänge="";
		public string Baulänge
		{
			get
			{
				return baulänge;
			}
			set
			{
				// Only stores the text; r710_01 and the calculator follow it when SetBaulänge and
				// SetTechnischeDaten run next, and SetBaulänge keeps it only if it equals one of
				// Baulängen.
				baulänge=value;
			}
		}
		public double Bautiefe
		{
			get
			{
				return Math.Round(this.r700.Bautiefe,massDecimals);
			}
		}
		public string Registriernummer
		{
			get
			{
				return this.r700.Registriernummer;
			}
		}
		public string Kennung_Leistg
		{
			get
			{
				return this.r700.Kennung_Leistg;
			}
		}
		public double Sektionslänge
		{
			get
			{
				return Math.Round(this.r700.Sektionslänge,massDecimals);
			}
		}
		public double Differenzlänge
		{
			get
			{
				return Math.Round(this.r700.Differenzlänge,massDecimals);
			}
		}
		public double Blindlänge
		{
			get
			{
				return Math.Round(this.r700.Blindlänge,massDecimals);
			}
		}
		public double Minderleistg_Ges
		{
			get
			{
				// Combines the four reductions multiplicatively, not by adding them. With 2 for
				// Minderleistg_BlLg, 3 for minderleistung160, 0 for minderleistung300 and 5 for
				// minderleistung400450, the remaining factor is 0.98 × 0.97 × 1 × 0.95 = 0.90307,
				// which gives 9.693.
				double faktor=(100-this.r700.Minderleistg_BlLg)/100;
				faktor=faktor*((100-minderleistung160)/100);
				faktor=faktor*((100-minderleistung300)/100);
				faktor=faktor*((100-minderleistung400450)/100);
				return Math.Round((1-faktor)*100,maxDecimals);
			}
		}
		public double Minderleistg_BlLg
		{
			get
			{
				return Math.Round(this.r700.Minderleistg_BlLg,maxDecimals);
			}
		}
		public double Strahlungsanteil
		{
			get
			{
				return Math.Round(this.r700.Strahlungsanteil,maxDecimals);
			}
		}

		private double GetGesamtBaulänge()
		{
			// double.Parse uses the current culture and throws FormatException when baulänge is
			// empty.
			return double.Parse(baulänge);
		}

		public int Gliederanzahl
		{
			get
			{
				// Counts the regular and the blind sections from the calculator together.
				return td_Calculator.N_Sektionen+td_Calculator.N_SektionenBlind;
			}
		}
		public double Norm_Wärmeleistung_spez
		{
			get
			{
				// Returns 0 when neither the chosen pressure stage nor stage 0 had an SA710_02
				// row.
				if (r710_02==null) return 0;
				return Math.Round(r710_02.NormWärmeleistung,maxDecimals);
			}
		}
		public double Norm_Wärmeleistung
		{
			get
			{
				// Without a length, 0 is shown; otherwise the calculator's Q_Norm is rounded to
				// whole units.
				if (baulänge=="") return 0;
				return Math.Round(td_Calculator.Q_Norm,0);
			}
		}

		public double Heizkörperexponent
		{
			get
			{
				if (r710_02==null) return 0;
				return Math.Round(r710_02.Heizkörperexponent,maxDecimals);
			}
		}
		public double Anstrichfläche
		{
			get
			{
				return Math.Round(td_Calculator.AnstrichFläche,maxDecimals);
			}
		}
		public double Wasserinhalt
		{
			get
			{
				return Math.Round(td_Calculator.Wasserinhalt,maxDecimals);
			}
		}
		public double Mindestmassenstrom
		{
			get
			{
				if (r710_02==null) return 0;
				return Math.Round(r710_02.MindestMassenstrom,maxDecimals);
			}
		}
		public double Gewicht
		{
			get
			{
				return Math.Round(td_Calculator.Gewicht,maxDecimals);
			}
		}
		public double Zusatzgewicht
		{
			get
			{
				if (r710_02==null) return 0;
				return Math.Round(r710_02.Zusatzgewicht,maxDecimals);
			}
		}
		public double Zeta
		{
			get
			{
				// Returns 0 only when SA710_03 had no row even for ind700 alone.
				if (r710_03==null) return 0;
				return Math.Round(r710_03.Zeta,maxDecimals);
			}
		}
		public double Druckabfall
		{
			get
			{
				if (r710_03==null) return 0;
				return Math.Round(r710_03.Druckabfall,maxDecimals);
			}
		}
		public double kv_Wert_Anschluss
		{
			get
			{
				if (r710_03==null) return 0;
				return Math.Round(r710_03.kV_Anschluss,maxDecimals);
			}
		}
		public double kv_Wert
		{
			get
			{
				if (r710_03==null) return 0;
				return Math.Round(r710_03.kV_Wert,maxDecimals);
			}
		}
		public double Minderleistung_Produkt
		{
			get
			{
				return Math.Round(minderleistung160,maxDecimals);
			}
		}
		public double Minderleistung_Oberfläche
		{
			get
			{
				return Math.Round(minderleistung300,maxDecimals);
			}
		}
		public double Minderleistung_Anschluss
		{
			get
			{
				return Math.Round(minderleistung400450,maxDecimals);
			}
		}

		public string Artikelnummern
		{
			get
			{
				// Each number property asks VDI_Ds for the numbers of one kind under the current
				// TGA key and joins them with semicolons; the key comes from Attributes, so it
				// reflects the last SetAuswahl.
				return String.Join(";",VDI_Ds.GetArtikelNummern(TGA,NumberKind.Manufacturer));
			}
		}
		public string DATANORMNummer
		{
			get
			{
				return String.Join(";",VDI_Ds.GetArtikelNummern(TGA,NumberKind.DataNorm));
			}
		}
		public string StLBNummer
		{
			get
			{
				return String.Join(";",VDI_Ds.GetArtikelNummern(TGA,NumberKind.StLB));
			}
		}
		public string EANNummer
		{
			get
			{
				return String.Join(";",VDI_Ds.GetArtikelNummern(TGA,NumberKind.EAN));
			}
		}
		public string TGA
		{
			get
			{
				return GetTGA();
			}
		}
		public string GetTGA()
		{
			return(Attributes.GetTGA());
		}

		/// <summary>
		/// BinarySearch needs intArrayList sorted ascending; a negative result is the complement of
		/// the position where von would be inserted. For [10, 20, 30] with von 15 and bis 25 the
		/// position is 1, and 20 ≤ 25 gives true; with von 35 the position is 3, past the end,
		/// giving false.
		/// </summary>
		private bool IsInIntArraylist(ArrayList intArrayList, int von, int bis)
		{
			int index=intArrayList.BinarySearch(von);
			if (index<0) index=~index;
			if (index<intArrayList.Count)
			{
				// The element here is never below von, so the first test holds only on an exact
				// match.
				if ((int)intArrayList[index]<=von || (int)intArrayList[index]<=bis)
				{
					return true;
				}
			}
			return false;
		}

		void Select850860()
		{
		}

		#region custom Properties
		/// <summary>
		/// Cached descriptor list; the setters clear it whenever the listed properties or their
		/// read-only state can change, and the next request rebuilds it.
		/// </summary>
		PropertyDescriptorCollection pdc;
		private PropertyDescriptorCollection GetCustomProperties()
		{
			if (pdc==null)
			{
				pdc=new PropertyDescriptorCollection(new PropertyDescriptor[0]);
				pdc.Add(new Hzk_700Descriptor("Hersteller",Properties.Localization.Hersteller,
					Properties.Localization.Cat_Product,Properties.Localization.Desc_Hersteller,typeof(string),false,true));
				pdc.Add(new Hzk_700Descriptor("Kuerzel",Properties.Localization.Kürzel,
					Properties.Localization.Cat_Product,Properties.Localization.Desc_Kürzel,typeof(string),false,false));
				pdc.Add(new Hzk_700Descriptor("Revisionsdatum",Properties.Localization.RevDatum,
					Properties.Localization.Cat_Product,Properties.Localization.Desc_RevDatum,typeof(string),false,true));
				pdc.Add(new Hzk_700Descriptor("Kommentar",Properties.Localization.Kommentar,
					Properties.Localization.Cat_Product,Properties.Localization.Desc_Kommentar,typeof(string),false,true));

				pdc.Add(new Hzk_700Descriptor("Heizkörperart",Properties.Localization.HzkArt,
					Properties.Localization.Cat_Product,Properties.Localization.Desc_HzkArt,typeof(string),false,true));
				pdc.Add(new Hzk_700Descriptor("HeizkörperTypbezeichnung",Properties.Localization.HeizkörperTypbezeichnung,
					Properties.Localization.Cat_Product,Properties.Localization.Desc_HeizkörperTypbezeichnung,typeof(string),false,true));
				var talrovelHzkTypeConveter=new TalrovelHzkTypeConverter();
				// The last flag is false only for Kuerzel, for Baulänge and, once an SA110 row
				// exists, for DenType, which are the properties with a setter.
				pdc.Add(new Hzk_700Descriptor("DenType",Properties.Localization.HzkTyp,
					Properties.Localization.Cat_Product,Properties.Localization.Desc_HzkTyp,typeof(string),false,r110==null,talrovelHzkTypeConveter));

				// Without a chosen SA700 row only the product header is listed, and the cache
				// keeps that short list until pdc is cleared.
				if (ind700<0) return pdc;

				pdc.Add(new Hzk_700Descriptor("Typ",Properties.Localization.Typ,
					Properties.Localization.Cat_BasisDaten,Properties.Localization.Heizkörpertyp,typeof(string),false,true));
				pdc.Add(new Hzk_700Descriptor("Bauhöhe",Properties.Localization.Bauhöhe,
					Properties.Localization.Cat_BasisDaten,Properties.Localization.Desc_BH,typeof(double),false,true));
				var baulängeConverter=new BaulängeConverter();
				pdc.Add(new Hzk_700Descriptor("Baulänge",Properties.Localization.Baulänge,
					Properties.Localization.Cat_BasisDaten,Properties.Localization.Desc_BL,typeof(string),false,false,baulängeConverter));
				pdc.Add(new Hzk_700Descriptor("Bautiefe",Properties.Localization.Bautiefe,
					Properties.Localization.Cat_BasisDaten,Properties.Localization.Desc_BT,typeof(double),false,true));
				pdc.Add(new Hzk_700Descriptor("Registriernummer",Properties.Localization.Registriernummer,
					Properties.Localization.Cat_BasisDaten,Properties.Localization.Desc_Registriernummer,typeof(string),false,true));
				pdc.Add(new Hzk_700Descriptor("Kennung_Leistg",Properties.Localization.Kennung,
					Properties.Localization.Cat_BasisDaten,Properties.Localization.Desc_Kennung,typeof(string),false,true));
				pdc.Add(new Hzk_700Descriptor("Sektionslänge",Properties.Localization.Sektionslänge,
					Properties.Localization.Cat_BasisDaten,Properties.Localization.desc_Sektionslänge,typeof(double),false,true));
				pdc.Add(new Hzk_700Descriptor("Differenzlänge",Properties.Localization.Differenzlänge,
					Properties.Localization.Cat_BasisDaten,Properties.Localization.Desc_Differenzlänge,typeof(double),false,true));
				pdc.Add(new Hzk_700Descriptor("Blindlänge",Properties.Localization.Blindlänge,
					Properties.Localization.Cat_BasisDaten,Properties.Localization.Desc_Blindlänge,typeof(double),false,true));
				pdc.Add(new Hzk_700Descriptor("Strahlungsanteil",Properties.Localization.Strahlungsanteil,
					Properties.Localization.Cat_BasisDaten,Properties.Localization.Desc_Strahlungsanteil,typeof(double),false,true));
				pdc.Add(new Hzk_700Descriptor("Gliederanzahl",Properties.Localization.Gliederanzahl,
					Properties.Localization.Cat_BasisDaten,Properties.Localization.Desc_Gliederanzahl,typeof(double),false,true));

				pdc.Add(new Hzk_700Descriptor("Norm_Wärmeleistung",Properties.Localization.Norm_Wärmeleistung,
					Properties.Localization.Cat_TechBasisDaten,Properties.Localization.Desc_Norm_Wärmeleistung,typeof(double),false,true));
				pdc.Add(new Hzk_700Descriptor("Heizkörperexponent",Properties.Localization.Heizkörperexponent,
					Properties.Localization.Cat_TechBasisDaten,Properties.Localization.Desc_Heizkörperexponent,typeof(double),false,true));
				pdc.Add(new Hzk_700Descriptor("Anstrichfläche",Properties.Localization.Anstrichfläche,
					Properties.Localization.Cat_TechBasisDaten,Properties.Localization.Desc_Anstrichfläche,typeof(double),false,true));
				pdc.Add(new Hzk_700Descriptor("Wasserinhalt",Properties.Localization.Wasserinhalt,
					Properties.Localization.Cat_TechBasisDaten,Properties.Localization.Desc_Wasserinhalt,typeof(double),false,true));
				pdc.Add(new Hzk_700Descriptor("Mindestmassenstrom",Properties.Localization.Mindestmassenstrom,
					Properties.Localization.Cat_TechBasisDaten,Properties.Localization.Desc_Mindestmassenstrom,typeof(double),false,true));
				pdc.Add(new Hzk_700Descriptor("Gewicht",Properties.Localization.Gewicht,
					Properties.Localization.Cat_TechBasisDaten,Properties.Localization.Desc_Gewicht,typeof(double),false,true));
				pdc.Add(new Hzk_700Descriptor("Zusatzgewicht",Properties.Localization.Zusatzgewicht,
					Properties.Localization.Cat_TechBasisDaten,Properties.Localization.Desc_Zusatzgewicht,typeof(double),false,true));

				pdc.Add(new Hzk_700Descriptor("Zeta",Properties.Localization.Zeta,
					Properties.Localization.Cat_Druckverlust,Properties.Localization.Desc_Zeta,typeof(double),false,true));
				pdc.Add(new Hzk_700Descriptor("Druckabfall",Properties.Localization.Druckabfall,
					Properties.Localization.Cat_Druckverlust,Properties.Localization.Desc_Druckabfall,typeof(double),false,true));
				pdc.Add(new Hzk_700Descriptor("kv_Wert_Anschluss",Properties.Localization.Kv_Anschluss,
					Properties.Localization.Cat_Druckverlust,Properties.Localization.Desc_Kv_Anschluss,typeof(double),false,true));
				pdc.Add(new Hzk_700Descriptor("kv_Wert",Properties.Localization.Kv_Wert,
					Properties.Localization.Cat_Druckverlust,Properties.Localization.desc_Kv_Wert,typeof(double),false,true));

				pdc.Add(new Hzk_700Descriptor("Minderleistg_BlLg",Properties.Localization.ML_Blind,
					Properties.Localization.Cat_Minderleistungen,Properties.Localization.Desc_ML_Blind,typeof(double),false,true));
				pdc.Add(new Hzk_700Descriptor("Minderleistung_Produkt",Properties.Localization.ML_Zubh,
					Properties.Localization.Cat_Minderleistungen,Properties.Localization.Desc_ML_Zubh,typeof(double),false,true));
				pdc.Add(new Hzk_700Descriptor("Minderleistung_Oberfläche",Properties.Localization.ML_Obfl,
					Properties.Localization.Cat_Minderleistungen,Properties.Localization.Desc_ML_Obfl,typeof(double),false,true));
				pdc.Add(new Hzk_700Descriptor("Minderleistung_Anschluss",Properties.Localization.ML_Anschluss,
					Properties.Localization.Cat_Minderleistungen,Properties.Localization.Desc_ML_Anschluss,typeof(double),false,true));
				pdc.Add(new Hzk_700Descriptor("Minderleistg_Ges",Properties.Localization.Minderleistung,
					Properties.Localization.Cat_Minderleistungen,Properties.Localization.Desc_Minderleistung,typeof(double),false,true));

				pdc.Add(new Hzk_700Descriptor("Artikelnummern",Properties.Localization.Artikelnummern,
					Properties.Localization.Cat_Artikelnummern,Properties.Localization.Desc_Artikelnummern,typeof(string),false,true));
				pdc.Add(new Hzk_700Descriptor("DATANORMNummer",Properties.Localization.Datanorm,
					Properties.Localization.Cat_Artikelnummern,Properties.Localization.Desc_Datanorm,typeof(string),false,true));
				pdc.Add(new Hzk_700Descriptor("StLBNummer",Properties.Localization.StLB,
					Properties.Localization.Cat_Artikelnummern,Properties.Localization.Desc_StLB,typeof(string),false,true));
				pdc.Add(new Hzk_700Descriptor("EANNummer",Properties.Localization.EAN,
					Properties.Localization.Cat_Artikelnummern,Properties.Localization.Desc_EAN,typeof(string),false,true));
				pdc.Add(new Hzk_700Descriptor("TGA",Properties.Localization.TGA,
					Properties.Localization.Cat_Artikelnummern,Properties.Localization.Desc_TGA,typeof(string),false,true));
			}
			return pdc;
		}
		#endregion

		#region ICustomTypeDescriptor Members

		/// <summary>
		/// The TypeDescriptor calls pass true so that they use the default reflection data instead
		/// of calling back into this ICustomTypeDescriptor.
		/// </summary>
		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this,true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			// The filtered overload returns no events, while the parameterless one below asks
			// TypeDescriptor.
			return new EventDescriptorCollection(new EventDescriptor[0]);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return TypeDescriptor.GetEvents(this,true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this,true);
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			// Every descriptor reads and writes this instance.
			return this;
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this,true);
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// The attribute filter is ignored; both overloads return the same cached list.
			return GetCustomProperties();
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return GetCustomProperties();
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this,typeof(int),true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this,true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this,true);
		}

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this,true);
		}

		#endregion
	}

	
}
