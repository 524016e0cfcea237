/*
 * Keeps one integer index per DSTypeHzk value in a sorted list and converts it to and from the
 * same 58-digit code that AttrZubhChoise.GetTGA produces. The constructor seeds every enum value
 * with 0 before parsing, and GetIndex and Clone rely on those keys being present. Indices can be
 * set from the code string, one at a time, or from a list of VDISatz records. For those records,
 * the Satzart text is mapped to an enum name.
 */
using Talrovel.FortranInterpreter;
using System;
using System.Collections.Generic;

namespace Talrovel.VDI_Blatt6
{
    public class TGAParser
    {
        public TGAParser() : this("")
        {

        }

        /// <summary>
        /// Filled with every DSTypeHzk value by the constructor, so a lookup of any defined member
        /// finds a key.
        /// </summary>
        private SortedList<DSTypeHzk, int> tgas = new SortedList<DSTypeHzk, int>();

        public TGAParser(string tga)
        {
            foreach (DSTypeHzk val in Enum.GetValues(typeof(DSTypeHzk)))
            {
                tgas.Add(val, 0);
            }
            if (!String.IsNullOrEmpty(tga))
            {
                TGA = tga;
            }
        }

        public string TGA
        {
            get
            {
                // Slots 4, 5, 8, 11, 13 and 14 are written as zero, even though SetTGA stores
                // DS250, DS260, DS360, DS460, DS550 and DS560 for those positions. Those values
                // therefore do not survive a round trip from string to parser and back.
                return String.Format("{0:d3}{1:d3}{2:d3}{3:d3}{4:d3}{5:d3}{6:d3}{7:d3}{8:d3}{9:d3}{10:d3}{11:d3}{12:d3}{13:d3}{14:d3}{15:d5}{16:d3}{17:d5}",
										 tgas[DSTypeHzk.DS100],
										 tgas[DSTypeHzk.DS110],
										 tgas[DSTypeHzk.DS160],
										 tgas[DSTypeHzk.DS200],
										 0,
										 0,
										 tgas[DSTypeHzk.DS300],
										 tgas[DSTypeHzk.DS350],
										 0,
										 tgas[DSTypeHzk.DS400],
										 tgas[DSTypeHzk.DS450],
										 0,
										 tgas[DSTypeHzk.DS500],
										 0,
										 0,
										 tgas[DSTypeHzk.DS700],
										 tgas[DSTypeHzk.DS760],
										 tgas[DSTypeHzk.DS710_01]
										);
            }
            set
            {
                SetTGA(value);
            }
        }

        private void SetTGA(string tga)
        {
            // Walks enum values numerically below 40, and types without a case get an empty
            // substring and are set to 0. The string needs at least 58 characters, since DS710_01
            // reads positions 53 to 57.
            for (DSTypeHzk DSType = DSTypeHzk.DSNone; (int)DSType < 40; DSType++)
            {
                string itga = "";
                switch (DSType)
                {
                    case DSTypeHzk.DS100: itga = tga.Substring(0, 3); break;
                    case DSTypeHzk.DS110: itga = tga.Substring(3, 3); break;
                    case DSTypeHzk.DS160: itga = tga.Substring(6, 3); break;
                    case DSTypeHzk.DS200: itga = tga.Substring(9, 3); break;
                    case DSTypeHzk.DS250: itga = tga.Substring(12, 3); break;
                    case DSTypeHzk.DS260: itga = tga.Substring(15, 3); break;
                    case DSTypeHzk.DS300: itga = tga.Substring(18, 3); break;
                    case DSTypeHzk.DS350: itga = tga.Substring(21, 3); break;
                    case DSTypeHzk.DS360: itga = tga.Substring(24, 3); break;
                    case DSTypeHzk.DS400: itga = tga.Substring(27, 3); break;
                    case DSTypeHzk.DS450: itga = tga.Substring(30, 3); break;
                    case DSTypeHzk.DS460: itga = tga.Substring(33, 3); break;
                    case DSTypeHzk.DS500: itga = tga.Substring(36, 3); break;
                    case DSTypeHzk.DS550: itga = tga.Substring(39, 3); break;
                    case DSTypeHzk.DS560: itga = tga.Substring(42, 3); break;
                    case DSTypeHzk.DS700: itga = tga.Substring(45, 5); break;
                    case DSTypeHzk.DS760: itga = tga.Substring(50, 3); break;
                    case DSTypeHzk.DS710_01: itga = tga.Substring(53, 5); break;
                }
                if (itga == "")
                {
                    tgas[DSType] = 0;
                }
                else
                {
                    // Fields are parsed as integers, so "007" gives 7, and a field that is not
                    // numeric throws FormatException.
                    tgas[DSType] = int.Parse(itga);
                }
            }
        }

        public int GetIndex(DSTypeHzk DSType)
        {
            // DSNone is never stored and reports -1.
            if (DSType == DSTypeHzk.DSNone)
            {
                return -1;
            }
            return tgas[DSType];
        }
        public void SetIndex(DSTypeHzk DSType, int index)
        {
            if (DSType == DSTypeHzk.DSNone)
            {
                return;
            }
            tgas[DSType] = index;
        }

        public DSTypeHzk GetDSTypeHzk(string satzart)
        {
            // For example, Satzart "710.01" becomes "DS710_01". Text that names no enum member
            // returns DSNone.
            satzart = "DS" + satzart;
            satzart = satzart.Replace('.', '_');
            if (!Enum.IsDefined(typeof(DSTypeHzk), satzart))
            {
                return DSTypeHzk.DSNone;
            }
            return (DSTypeHzk)Enum.Parse(typeof(DSTypeHzk), satzart);
        }

        internal void SetTGA(List<VDISatz> saetze)
        {
            for (int i = 0; i < saetze.Count; i++)
            {
                DSTypeHzk DSType = GetDSTypeHzk(saetze[i].Satzart);
                // A zero index leaves the current value in place rather than clearing it. Records
                // mapped to DSNone are ignored by SetIndex.
                if (saetze[i].Index != 0)
                {
                    SetIndex(DSType, saetze[i].Index);
                }
            }
        }

        internal TGAParser Clone()
        {
            // The new parser starts with all zeros, and every entry is then copied, so the two
            // parsers do not share the list.
            TGAParser R = new TGAParser();
            foreach (DSTypeHzk DSType in Enum.GetValues(typeof(DSTypeHzk)))
            {
                R.tgas[DSType] = tgas[DSType];
            }
            return R;
        }
    }
}
