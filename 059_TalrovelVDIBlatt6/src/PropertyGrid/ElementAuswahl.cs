/*
 * A named entry with a check flag. The constructor fixes the name, the flag can change later, and
 * ToString returns the name, so lists and dialogs display entries by name.
 */
namespace Talrovel.VDI_Blatt6.PropertyGrid
{
  public class ElementAuswahl
  {
    public ElementAuswahl(string bez, bool chk)
    {
      this._bez = bez;
      this._chked = chk;
    }
    private string _bez;
    public string Bez
    {
      get
      {
        return _bez;
      }
    }
    private bool _chked;
    public bool Chked
    {
      get
      {
        return _chked;
      }
      set
      {
        _chked = value;
      }
    }
    public override string ToString()
    {
      return _bez;
    }

  }
}
