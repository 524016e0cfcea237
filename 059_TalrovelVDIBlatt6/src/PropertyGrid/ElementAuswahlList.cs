/*
 * An ArrayList of ElementAuswahl entries that tracks which ones are checked and turns the checked
 * state into text, plus a converter that shows that text in a property grid. Every member casts
 * its items to ElementAuswahl, so any other item type makes these members throw. SetMarks maps
 * names back to positions through a second, sorted list that must be aligned with this one. The
 * converter passes string conversion to the list's ToString.
 */
#region Usings
using System;
using System.Linq;
using System.ComponentModel;
using Talrovel.VDI_Blatt6.Properties;
using System.Collections;
#endregion Usings

namespace Talrovel.VDI_Blatt6.PropertyGrid
{
  #region ElementAuswahlList
  public class ElementAuswahlList : ArrayList
  {
    private string bezeichnung;
    public string Bezeichnung
    {
      get { return bezeichnung; }
      set { bezeichnung = value; }
    }
    public bool AllMarked()
    {
      for (int i = 0; i < this.Count; i++)
      {
        if (!((ElementAuswahl)this[i]).Chked)
        {
          return false;
        }
      }
      return true;
    }
    /// <summary>
    /// Summary text: no entry checked, including an empty list, gives the localized none text;
    /// exactly one gives that entry's name, even when the list has only one entry; all gives the
    /// all text; otherwise the count, e.g. 2 of 5 checked puts 2 into the localized pattern.
    /// </summary>
    public override string ToString()
    {
      int MkCount = 0;
      string S = "";
      for (int i = 0; i < this.Count; i++)
      {
        if (((ElementAuswahl)this[i]).Chked)
        {
          if (MkCount == 0)
          {
            S = ((ElementAuswahl)this[i]).Bez;
          }
          MkCount++;
        }
      }
      switch (MkCount)
      {
        case 0: return Localization.CheckedlistboxEditor_NoSelected;
        case 1: return S;
        default: if (MkCount == this.Count)
          {
            return Localization.CheckedlistboxEditor_AllSelected;
          }
          return string.Format(Localization.CheckedlistboxEditor_NSelected, MkCount);
      }
    }
    /// <summary>
    /// Each checked name followed by ';', e.g. A and C checked gives "A;C;"; none checked gives "".
    /// </summary>
    public string GetMarked()
    {
      string S = "";
      for (int i = 0; i < this.Count; i++)
      {
        if (((ElementAuswahl)this[i]).Chked)
        {
          S += this[i].ToString() + ";";
        }
      }
      return S;
    }
    public int GetMarkedCount()
    {

      int S = 0;
      for (int i = 0; i < this.Count; i++)
      {
        if (((ElementAuswahl)this[i]).Chked)
        {
          S++;
        }
      }
      return S;
    }
    /// <summary>
    /// First checks every entry when All is set, else clears every entry, then checks each entry
    /// named in S. list must be sorted and match this list position by position, because
    /// BinarySearch positions are used as indices here. Its first item decides whether the parts
    /// stay strings or are parsed as double in the current culture. A trailing ';' is dropped, so
    /// "A;B;" checks two entries; unknown names are skipped. An empty S returns true; a parse error
    /// or an empty list returns false, and marks set before that stay.
    /// </summary>
    public bool SetMarks(string S, ArrayList list, bool All)
    {
      bool Ok = false;
      string[] splitted;

      if (All)
      {
        // Alle Markieren
        for (int i = 0; i < this.Count; i++)
        {
          ((ElementAuswahl)this[i]).Chked = true;
        }
      }
      else
      {
        // Alle löschen
        for (int i = 0; i < this.Count; i++)
        {
          ((ElementAuswahl)this[i]).Chked = false;
        }
      }

      if (string.IsNullOrEmpty(S))
      {
        return true;
      }

      splitted = S.Split(';');
      if (splitted.GetLength(0) == 0)
      {
        return true;
      }
      try
      {
        int length = splitted.GetLength(0);
        if (splitted[splitted.GetLength(0) - 1] == "")
        {
          length--;
        }
        for (int i = 0; i < length; i++)
        {
          object wert = null;
          if ((list[0] as string) != null)
            wert = splitted[i];
          else
            wert = double.Parse(splitted[i]);
          int Index = list.BinarySearch(wert);
          if (Index >= 0)
          {
            ((ElementAuswahl)this[Index]).Chked = true;
          }
        }
        Ok = true;
      }
      catch { }
      return Ok;
    }
    /// <summary>
    /// Linear search by name; the first match wins, -1 if there is none.
    /// </summary>
    public int IndexOf(string Bez)
	  {
		  for (int i = 0; i < this.Count; i++)
		  {
		    if (((ElementAuswahl)this[i]).Bez == Bez)
		    {
		      return i;
		    }
		  }
		  return -1;
	  }
  }
  #endregion ElementAuswahlList

  #region ElementAuswahlListConverter
  public class ElementAuswahlListConverter : StringConverter
  {
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string))
      {
        ElementAuswahlList list = value as ElementAuswahlList;
        if (list != null)
        {
          return list.ToString();
        }
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
  #endregion ElementAuswahlListConverter

}
