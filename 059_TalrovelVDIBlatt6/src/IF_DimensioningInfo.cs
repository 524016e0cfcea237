/*
 * Holds the inputs of one dimensioning run read by IF_Dimensioning. The filter lists arrive as
 * semicolon-separated strings. Setting Attributes, BHs, BTs, BLs or Types clears inited, and Do
 * then calls Init to parse them into attrchoise and sorted ArrayLists. All other properties are
 * plain values read directly during the run.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Talrovel.VDI_Blatt6
{
	/// <summary>
	/// COM-visible with no generated class interface, so clients use it through
	/// IIF_DimensioningInfo.
	/// </summary>
	[Guid("A815B61C-0498-4173-A35A-7EA0EF963F6A")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class IF_DimensioningInfo : IIF_DimensioningInfo
	{
		private string attributes;
		public string Attributes
		{
			get
			{
				return this.attributes;
			}
			set
			{
				this.attributes = value;
				// Marks the parsed lists stale, so the next Do call runs Init again. Uptype and
				// the numeric properties do not do this, because Do reads them directly.
				this.inited = false;
			}
		}
		private string bhs;
		public string BHs
		{
			get
			{
				return this.bhs;
			}
			set
			{
				this.bhs = value;
				this.inited = false;
			}
		}
		private string bts;
		public string BTs
		{
			get
			{
				return this.bts;
			}
			set
			{
				this.bts = value;
				this.inited = false;
			}
		}
		private string bls;
		public string BLs
		{
			get
			{
				return this.bls;
			}
			set
			{
				this.bls = value;
				this.inited = false;
			}
		}
		private string types;
		public string Types
		{
			get
			{
				return this.types;
			}
			set
			{
				this.types = value;
				this.inited = false;
			}
		}
		private string uptype;
		public string Uptype
		{
			get
			{
				return this.uptype;
			}
			set
			{
				this.uptype = value;
			}
		}
		private double dTH_Sys;
		/// <summary>
		/// System excess temperature used to scale norm output in Do, and the divisor of the design
		/// ratio ausl.
		/// </summary>
		public double DTH_Sys
		{
			get
			{
				return this.dTH_Sys;
			}
			set
			{
				this.dTH_Sys = value;
			}
		}
		private double dTH_Min;
		/// <summary>
		/// Lower clamp for the computed dth. It is applied after DTH_Max, so it wins if the bounds
		/// cross.
		/// </summary>
		public double DTH_Min
		{
			get
			{
				return this.dTH_Min;
			}
			set
			{
				this.dTH_Min = value;
			}
		}
		private double dTH_Max;
		public double DTH_Max
		{
			get
			{
				return this.dTH_Max;
			}
			set
			{
				this.dTH_Max = value;
			}
		}
		private double t_V;
		/// <summary>
		/// Flow and room temperatures, used with dth to compute the mean temperature passed to
		/// VDI6030_Ok.
		/// </summary>
		public double T_V
		{
			get
			{
				return this.t_V;
			}
			set
			{
				this.t_V = value;
			}
		}
		private double t_I;
		public double T_I
		{
			get
			{
				return this.t_I;
			}
			set
			{
				this.t_I = value;
			}
		}
		private double q_Soll;
		/// <summary>
		/// Heat demand. It divides the output deviation in Do, and a value failing the HzkMath.klgl
		/// test against 0 makes Do return -3.
		/// </summary>
		public double Q_Soll
		{
			get
			{
				return this.q_Soll;
			}
			set
			{
				this.q_Soll = value;
			}
		}
		private double mst_Min;
		public double MSt_Min
		{
			get
			{
				return this.mst_Min;
			}
			set
			{
				this.mst_Min = value;
			}
		}

		private double mst_Max;
		public double MSt_Max
		{
			get
			{
				return this.mst_Max;
			}
			set
			{
				this.mst_Max = value;
			}
		}
		private int ni_hoehe;
		/// <summary>
		/// Niche sizes, where 0 disables the matching check in Do. The MM values are margins
		/// subtracted from the niche before comparing.
		/// </summary>
		public int NI_Hoehe
		{
			get
			{
				return this.ni_hoehe;
			}
			set
			{
				this.ni_hoehe = value;
			}
		}
		private int ni_laenge;
		public int NI_Laenge
		{
			get
			{
				return this.ni_laenge;
			}
			set
			{
				this.ni_laenge = value;
			}
		}
		private int ni_tiefe;
		public int NI_Tiefe
		{
			get
			{
				return this.ni_tiefe;
			}
			set
			{
				this.ni_tiefe = value;
			}
		}
		private int mm_hoehe;
		public int MM_Hoehe
		{
			get
			{
				return this.mm_hoehe;
			}
			set
			{
				this.mm_hoehe = value;
			}
		}
		private int mm_laenge;
		public int MM_Laenge
		{
			get
			{
				return this.mm_laenge;
			}
			set
			{
				this.mm_laenge = value;
			}
		}
		private int mm_tiefe;
		public int MM_Tiefe
		{
			get
			{
				return this.mm_tiefe;
			}
			set
			{
				this.mm_tiefe = value;
			}
		}
		private double ausl_von;
		/// <summary>
		/// Bounds on the design ratio ausl, where 0 disables that bound. They are not applied to
		/// electric units.
		/// </summary>
		public double Ausl_von
		{
			get
			{
				return this.ausl_von;
			}
			set
			{
				this.ausl_von = value;
			}
		}

		private double ausl_bis;
		public double Ausl_bis
		{
			get
			{
				return this.ausl_bis;
			}
			set
			{
				this.ausl_bis = value;
			}
		}
		private bool one;
		/// <summary>
		/// When true, Do returns only the best candidate instead of the full sorted list.
		/// </summary>
		public bool One
		{
			get
			{
				return this.one;
			}
			set
			{
				this.one = value;
			}
		}
		private double a_U;
		/// <summary>
		/// Inputs to VDI6030_Ok: A_U and DT_U form phiN, and BrFall limits xFall.
		/// </summary>
		public double A_U
		{
			get
			{
				return this.a_U;
			}
			set
			{
				this.a_U = value;
			}
		}

		private double dT_U;
		public double DT_U
		{
			get
			{
				return this.dT_U;
			}
			set
			{
				this.dT_U = value;
			}
		}

		private double brFall;
		public double BrFall
		{
			get
			{
				return this.brFall;
			}
			set
			{
				this.brFall = value;
			}
		}

		private bool konvektor;
		/// <summary>
		/// When true, VDI6030_Ok zeroes its temperature input, so xStr becomes 0.
		/// </summary>
		public bool Konvektor
		{
			get
			{
				return this.konvektor;
			}
			set
			{
				this.konvektor = value;
			}
		}

		private VDI6030Stufen vdi6030Stufe;
		internal VDI6030Stufen Vdi6030Stufe
		{
			get
			{
				return this.vdi6030Stufe;
			}
			set
			{
				this.vdi6030Stufe = value;
			}
		}

		/// <summary>
		/// The setter maps 0, 1 and 2 to levels 1 to 3 and ignores any other value. The getter
		/// returns the enum's underlying integer.
		/// </summary>
		public int Vdi6030StufeAsInt
		{
			get { return Convert.ToInt32(this.vdi6030Stufe); }
			set {
				switch (value)
				{
					case 0:
						this.vdi6030Stufe = VDI6030Stufen.Stufe1;
						break;
					case 1:
						this.vdi6030Stufe = VDI6030Stufen.Stufe2;
						break;
					case 2:
						this.vdi6030Stufe = VDI6030Stufen.Stufe3;
						break;
				}
			}
		}


		private bool biggerAsNische;
		public bool BiggerAsNische
		{
			get
			{
				return this.biggerAsNische;
			}
			set
			{
				this.biggerAsNische = value;
			}
		}

		internal AttrZubhChoise	attrchoise;
		internal ArrayList		bh_choise;
		internal ArrayList		bt_choise;
		internal ArrayList		bl_choise;
		internal ArrayList		typ_choise;
		internal bool			inited = false;
		/// <summary>
		/// Splits on ';', skips empty parts and parses each with Double.Parse in the current
		/// culture. Non-numeric text throws FormatException. Example: "600;;300" gives [300, 600].
		/// Null or empty input gives an empty list, which Do treats as no restriction.
		/// </summary>
		internal ArrayList Create_Doubles(string Doubles)
		{
			ArrayList retval = new ArrayList();
			if (!String.IsNullOrEmpty(Doubles))
			{
				string[] splits;
				splits = Doubles.Split(new char[] { ';' });
				for (int i = 0; i < splits.GetLength(0); i++)
				{
					if (splits[i] != "")
						retval.Add(System.Double.Parse(splits[i]));
				}
				retval.Sort();
			}
			return retval;
		}
		/// <summary>
		/// Same splitting as Create_Doubles, but keeps the parts as strings, sorted with the
		/// default comparer. Example: "22;11" gives ["11", "22"].
		/// </summary>
		internal ArrayList Create_Strings(string Strings)
		{
			ArrayList retval = new ArrayList();
			if (!String.IsNullOrEmpty(Strings))
			{
				string[] splits;
				splits = Strings.Split(new char[] { ';' });
				for (int i = 0; i < splits.GetLength(0); i++)
				{
					if (splits[i] != "")
						retval.Add(splits[i]);
				}
				retval.Sort();
			}
			return retval;
		}

		/// <summary>
		/// Must run before Do reads attrchoise or the choice lists. Do calls it whenever inited is
		/// false.
		/// </summary>
		public void Init()
		{
			attrchoise = new AttrZubhChoise(attributes);
			bh_choise = this.Create_Doubles(this.bhs);
			bt_choise = this.Create_Doubles(this.bts);
			bl_choise = this.Create_Doubles(this.bls);
			typ_choise = this.Create_Strings(this.types);
			inited = true;
		}
	}
}
