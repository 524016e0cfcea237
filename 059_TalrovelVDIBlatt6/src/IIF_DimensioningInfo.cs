#region using
using System;
using System.Runtime.InteropServices;
#endregion using
namespace Talrovel.VDI_Blatt6
{
  /// <summary>
  /// Interface for the input of the calculation.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("EDDACBC5-9F82-47BE-A0CC-1FDA89EF6816")]
  public interface IIF_DimensioningInfo
  {
    #region Properties

    /// <summary>
    /// Gets or sets the attributes.
    /// </summary>
    /// <value>The attributes.</value>
    string Attributes { get; set; }

    /// <summary>
    /// Gets or sets the b hs.
    /// </summary>
    /// <value>The B hs.</value>
    string BHs { get; set; }
    /// <summary>
    /// Gets or sets the b ts.
    /// </summary>
    /// <value>The B ts.</value>
    string BTs { get; set; }
    /// <summary>
    /// Gets or sets the BLs.
    /// </summary>
    /// <value>
    /// The BLs.
    /// </value>
    string BLs { get; set; }
    /// <summary>
    /// Gets or sets the types.
    /// </summary>
    /// <value>The types.</value>
    string Types { get; set; }

    /// <summary>
    /// Gets or sets the uptype.
    /// </summary>
    /// <value>
    /// The uptype.
    /// </value>
    string Uptype { get; set; }

    /// <summary>
    /// Gets or sets the DTH sys.
    /// </summary>
    /// <value>The DTH sys.</value>
    double DTH_Sys { get; set; }
    /// <summary>
    /// Gets or sets the DTH min.
    /// </summary>
    /// <value>The DTH min.</value>
    double DTH_Min { get; set; }

    /// <summary>
    /// Gets or sets the DTH max.
    /// </summary>
    /// <value>The DTH max.</value>
    double DTH_Max { get; set; }

    /// <summary>
    /// Gets or sets the T_ V.
    /// </summary>
    /// <value>The T_ V.</value>
    double T_V { get; set; }

    /// <summary>
    /// Gets or sets the T_ I.
    /// </summary>
    /// <value>The T_ I.</value>
    double T_I { get; set; }

    /// <summary>
    /// Gets or sets the Q_ soll (DIN).
    /// </summary>
    /// <value>The Q_ soll.</value>
    double Q_Soll { get; set; }

    /// <summary>
    /// Gets or sets the MSt min.
    /// </summary>
    /// <value>The MSt min.</value>
    double MSt_Min { get; set; }

    /// <summary>
    /// Gets or sets the MSt max.
    /// </summary>
    /// <value>The MSt max.</value>
    double MSt_Max { get; set; }

    /// <summary>
    /// Gets or sets the NI_ Höhe.
    /// </summary>
    /// <value>The NI_ Höhe.</value>
    int NI_Hoehe { get; set; }
    /// <summary>
    /// Gets or sets the NI_ Länge.
    /// </summary>
    /// <value>The NI_ Länge.</value>
    int NI_Laenge { get; set; }
    /// <summary>
    /// Gets or sets the NI_ Tiefe.
    /// </summary>
    /// <value>The NI_ Tiefe.</value>
    int NI_Tiefe { get; set; }

    /// <summary>
    /// Gets or sets the MM_ Höhe.
    /// </summary>
    /// <value>The MM_ Höhe.</value>
    int MM_Hoehe { get; set; }
    /// <summary>
    /// Gets or sets the MM_ Länge.
    /// </summary>
    /// <value>The MM_ Länge.</value>
    int MM_Laenge { get; set; }
    /// <summary>
    /// Gets or sets the MM_ Tiefe.
    /// </summary>
    /// <value>The MM_ Tiefe.</value>
    int MM_Tiefe { get; set; }

    /// <summary>
    /// Gets or sets the ausl_von.
    /// </summary>
    /// <value>The ausl_von.</value>
    double Ausl_von { get; set; }

    /// <summary>
    /// Gets or sets the ausl_bis.
    /// </summary>
    /// <value>The ausl_bis.</value>
    double Ausl_bis { get; set; }


    /// <summary>
    /// Gets or sets a value indicating whether [one].
    /// </summary>
    /// <value><c>true</c> if [one]; otherwise, <c>false</c>.</value>
    bool One { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [bigger as nische].
    /// </summary>
    /// <value><c>true</c> if [bigger as nische]; otherwise, <c>false</c>.</value>
    bool BiggerAsNische { get; set; }

    /// <summary>
    /// Wie kommt mann auf die Zahlen? Unter Help/VDI 6030 - Diagramme kann man Beispiele betrachten und
    /// prüfen.
    /// </summary>
    /// <value>The A_ U.</value>
    double A_U { get; set; }

    /// <summary>
    /// Gets or sets the DT_ U.
    /// </summary>
    /// <value>The DT_ U.</value>
    double DT_U { get; set; }

    /// <summary>
    /// Gets or sets the Br fall.
    /// </summary>
    /// <value>The Br fall.</value>
    double BrFall { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [konvektor].
    /// </summary>
    /// <value><c>true</c> if [konvektor]; otherwise, <c>false</c>.</value>
    bool Konvektor { get; set; }




    /// <summary>
    /// Gets or sets the VDI6030 - stufe.
    /// </summary>
    /// <value>The VDI6030 - stufe as number.</value>
    int Vdi6030StufeAsInt { get; set; }
    #endregion Properties

    /// <summary>
    /// Inits this instance.
    /// </summary>
    void Init();
  };

}
