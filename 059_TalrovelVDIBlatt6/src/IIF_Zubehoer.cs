#region usings
using System;
using System.Runtime.InteropServices;
#endregion usings
namespace Talrovel.VDI_Blatt6
{
  /// <summary>
  /// Interface for Zubehair.
  /// Die Eigenschaften Name_der_Verpackungseinheit und Menge_pro_Verpackungseinheit sind noch in der Diskussion.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("6FCE26A1-2971-4ED3-BCDD-10177CE2D58E")]
  public interface IIF_Zubehoer
  {
    #region Properties
    /// <summary>
    /// Gets or sets the beschreibung.
    /// </summary>
    /// <value>The beschreibung.</value>
    string Beschreibung { get; set; }

    /// <summary>
    /// Gets or sets the DATANORM_ nummer.
    /// </summary>
    /// <value>The DATANORM_ nummer.</value>
    string DATANORM_Nummer { get; set; }

    /// <summary>
    /// Gets or sets the EAN_ nummer.
    /// </summary>
    /// <value>The EAN_ nummer.</value>
    string EAN_Nummer { get; set; }

    /// <summary>
    /// Gets or sets the hersteller_ bestellnummer.
    /// </summary>
    /// <value>The hersteller_ bestellnummer.</value>
    string Hersteller_Bestellnummer { get; set; }

    /// <summary>
    /// Gets or sets the menge.
    /// </summary>
    /// <value>The menge.</value>
    double Menge { get; set; }

    /// <summary>
    /// Gets or sets the menge_pro_ verpackungseinheit.
    /// </summary>
    /// <value>The menge_pro_ verpackungseinheit.</value>
    double Menge_pro_Verpackungseinheit { get; set; }

    /// <summary>
    /// Gets or sets the mengeneinheit.
    /// </summary>
    /// <value>The mengeneinheit.</value>
    string Mengeneinheit { get; set; }

    /// <summary>
    /// Gets or sets the name_der_ verpackungseinheit.
    /// </summary>
    /// <value>The name_der_ verpackungseinheit.</value>
    string Name_der_Verpackungseinheit { get; set; }

    /// <summary>
    /// Gets or sets the STLB_ nummer.
    /// </summary>
    /// <value>The STLB_ nummer.</value>
    string STLB_Nummer { get; set; }

    /// <summary>
    /// Gets or sets the zuordnung.
    /// </summary>
    /// <value>The zuordnung.</value>
    char Zuordnung { get; set; }

    #endregion Properties
  };
}
