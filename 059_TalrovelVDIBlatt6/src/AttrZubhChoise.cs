/*
 * Holds one set of accessory selections and converts it between three forms: semicolon-separated
 * key=value text, a fixed-width digit code, and fields on this object. Set clears everything
 * through Reset and then walks the split entries. It hands the 160, 200, 300, 400 and 760 entries
 * to Choise or VariantenChoise objects, which read from the shared entry array and move the cursor
 * themselves. Get writes the fields back in a fixed order, and GetTGA packs them into the digit
 * layout that TGAParser reads. Clone gives an independent deep copy.
 */
using System.Collections.Generic;
using Talrovel.VDI_Blatt6.Properties;
using System;

namespace Talrovel.VDI_Blatt6
{
	public class AttrZubhChoise
	{
		public int Index100 = 0;
		public int Index110 = 0;
		/// <summary>
		/// Any number of 160 entries may be stored, but GetTGA uses the index only when exactly one
		/// is present.
		/// </summary>
		public List<Choise> Zubh160s = new List<Choise>();
		public Choise Druckstufe = new Choise("200");
		public VariantenChoise Oberfläche = new VariantenChoise("300");
		public VariantenChoise Anschluss = new VariantenChoise("400");
		public int Index500 = 0;
		public int Index700 = 0;
		public int Index710_01 = 0;
		public List<Choise> Zubh760s = new List<Choise>();
		
		public AttrZubhChoise()
		{
		}

		public AttrZubhChoise(string S)
		{
			Set(S);
		}

		/// <summary>
		/// The lists and choice objects are replaced with new instances rather than cleared, so a
		/// list handed out earlier keeps its old contents.
		/// </summary>
		public void Reset()
		{
			Index100 = 0;
			Index110 = 0;
			Zubh160s = new List<Choise>();
			Druckstufe = new Choise("200");
			Oberfläche = new VariantenChoise("300");
			Anschluss = new VariantenChoise("400");
			Index500 = 0;
			Index700 = 0;
			Index710_01 = 0;								
			Zubh760s = new List<Choise>();
		}

		/// <summary>
		/// Index100 and Index110 are always written, even when zero, while 500, 700 and 710_01 are
		/// left out at zero. For example, Index100 = 3 with all else default gives "100=3;110=0",
		/// followed by whatever the three choice objects return that is not empty.
		/// </summary>
		public string Get()
		{						
			string S;
			string S_out = String.Format("100={0:d}", Index100);
			S_out = S_out + ";" + String.Format("110={0:d}", Index110);
			for (int i = 0; i < Zubh160s.Count; i++)
			{
				S_out = S_out + ";" + Zubh160s[i].Get();
			}
			S = Druckstufe.Get();
			if (S != "")
				S_out = S_out + ";" + S;
			S = Oberfläche.Get();
			if (S != "")
				S_out = S_out + ";" + S;

			S = Anschluss.Get();
			if (S != "")
				S_out = S_out + ";" + S;

			if (Index500 != 0)
				S_out = S_out + ";" + String.Format("500={0:d}", Index500);
			if (Index700 != 0)
				S_out = S_out + ";" + String.Format("700={0:d}", Index700);
			if (Index710_01 != 0)
				S_out = S_out + ";" + String.Format("710_01={0:d}", Index710_01);
			for (int i = 0; i < Zubh760s.Count; i++)
			{
				S_out = S_out + ";" + Zubh760s[i].Get();
			}
			
			return(S_out);
		}

		/// <summary>
		/// Reset runs first, so any key missing from S ends up at its default. Null or empty input
		/// keeps all defaults and returns true.
		/// </summary>
		public bool Set(string S)
		{
			Reset();

			if (String.IsNullOrEmpty(S))
				return true;
			
			string[] keys = S.Split(new char[] {';'});
			int j = 0;
			// The loop does not advance j itself. Plain integer keys step it by one, and the group
			// cases depend on Set(keys, ref j) to move it past the entries they consume.
			while (j < keys.Length)
			{
				// Each entry is expected as key=value with a key of at least three characters.
				string[] keypart = keys[j].Split(new char[] {'='});
				string sDS_T = keypart[0];
				string sDS_T_Val = keypart[1];

				// Only the first three characters choose the case, so "710_01=4" lands in the 710
				// branch.
				switch (sDS_T.Substring(0, 3))
				{
					case "100":
						Index100 = int.Parse(sDS_T_Val);
						j += 1;
						break;
					case "110":
						Index110 = int.Parse(sDS_T_Val);
						j += 1;
						break;
					case "160":
						Choise Parser = new Choise("160");
						Parser.Set(keys, ref j);
						Zubh160s.Add(Parser);
						break;
					case "200":
						Druckstufe.Set(keys, ref j);
						break;
					case "300":
						Oberfläche.Set(keys, ref j);
						break;
					case "400":
						Anschluss.Set(keys, ref j);
						break;
					case "500":
						Index500 = int.Parse(sDS_T_Val);
						j += 1;
						break;
					case "700":
						Index700 = int.Parse(sDS_T_Val);
						j += 1;
						break;
					case "710":
						Index710_01 = int.Parse(sDS_T_Val);
						j += 1;
						break;
					case "760":
						Parser = new Choise("760");
						Parser.Set(keys, ref j);
						Zubh760s.Add(Parser);
						break;                    
                    
					default:
						// Any other prefix aborts the parse with VDIException, and the fields read
						// before it stay set.
						throw new VDIException(Localization.InternalError);
				}
			}

			return(true);
		}
		
		/// <summary>
		/// Only DS160 and DS760 have lists here, so any other type returns false. A match needs
		/// both Index and Index_01 to be equal.
		/// </summary>
		public bool IsMarked(DSTypeHzk DSType, int Index, int Index_01)
		{						
			bool IsSelected = false;

			List<Choise> l = null;
			switch (DSType)
			{
				case DSTypeHzk.DS160:
					l = Zubh160s;
					break;
				case DSTypeHzk.DS760:
					l = Zubh760s;
					break;
			}
			if (l != null)
			{
				for (int i = 0; i < l.Count; i++)
				{
					Choise c = l[i];
					if (c.Index == Index && c.Index_01 == Index_01)
					{
						IsSelected = true;
						break;
					}
				}
			}

			return IsSelected;
		}

		/// <summary>
		/// Each list element and choice object is cloned, so editing the copy leaves this instance
		/// unchanged.
		/// </summary>
		internal AttrZubhChoise Clone()
		{
			AttrZubhChoise A = new AttrZubhChoise();
			A.Index100 = Index100;
			A.Index110 = Index110;
			A.Zubh160s = new List<Choise>();
			for (int i = 0; i < Zubh160s.Count; i++)
			{
				A.Zubh160s.Add(Zubh160s[i].Clone());
			}
			A.Druckstufe = Druckstufe.Clone();
			A.Oberfläche = Oberfläche.Clone();
			A.Anschluss = Anschluss.Clone();
			A.Index500 = Index500;
			A.Index700 = Index700;
			A.Index710_01 = Index710_01;
			A.Zubh760s = new List<Choise>();
			for (int i = 0; i < Zubh760s.Count; i++)
			{
				A.Zubh760s.Add(Zubh760s[i].Clone());
			}
			return A;
		}

		internal string GetTGA()
		{
			int zubh160 = 0;
			// With zero or several 160 selections, this field is written as 0.
			if (Zubh160s.Count == 1)
			{
				zubh160 = Zubh160s[0].Index;
			}
			int zubh760 = 0;
			if (Zubh760s.Count == 1)
			{
				zubh760 = Zubh760s[0].Index;
			}
			// Eighteen fields, sixteen padded to three digits and two to five, give 58 characters
			// when every value fits. Fields 4, 5, 8, 11, 13 and 14 are always zero. A larger value
			// widens its field and shifts every later one.
			return String.Format("{0:d3}{1:d3}{2:d3}{3:d3}{4:d3}{5:d3}{6:d3}{7:d3}{8:d3}{9:d3}{10:d3}{11:d3}{12:d3}{13:d3}{14:d3}{15:d5}{16:d3}{17:d5}", Index100, Index110, zubh160, Druckstufe.Index, 0, 0, Oberfläche.Index, Oberfläche.Variante.Index, 0, Anschluss.Index, Anschluss.Variante.Index, 0, Index500, 0, 0, Index700, zubh760, Index710_01);
		}

		/// <summary>
		/// Parses the text with Set through the constructor and returns its digit code, so an
		/// unknown key throws here as well.
		/// </summary>
		public static string GetTGA(string Choise)
		{
            AttrZubhChoise A = new AttrZubhChoise(Choise);
			return A.GetTGA();
		}
	}
}
