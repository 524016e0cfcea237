#region using
using System;
using System.Runtime.InteropServices;
#endregion using
namespace Talrovel.VDI_Blatt6
{
  /// <summary>
  /// Interface to the object that contains the informations about the heater.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("5C3AF155-4C62-42BB-AE79-FA429247878A")]
  public interface IIF_HzkDim
  {
    #region Properties

    /// <summary>
    /// Gets the Q_ norm.
    /// </summary>
    /// <value>The Q_ norm.</value>
    double Q_Norm { get; }

    /// <summary>
    /// Gets the expo.
    /// </summary>
    /// <value>The expo.</value>
    double Expo { get; }

    /// <summary>
    /// Gets the Q.
    /// </summary>
    /// <value>The Q.</value>
    double Q { get; }

    /// <summary>
    /// Gets the DTH.
    /// </summary>
    /// <value>The DTH.</value>
    double DTH { get; }

    /// <summary>
    /// Gets the ausl.
    /// </summary>
    /// <value>The ausl.</value>
    double Ausl { get; }

    /// <summary>
    /// Gets the min M st.
    /// </summary>
    /// <value>The min M st.</value>
    double MinMSt { get; }

    /// <summary>
    /// Gets the wasserinhalt.
    /// </summary>
    /// <value>The wasserinhalt.</value>
    double Wasserinhalt { get; }

    /// <summary>
    /// Gets the anstrich flaeche.
    /// </summary>
    /// <value>The anstrich flaeche.</value>
    double AnstrichFlaeche { get; }

    /// <summary>
    /// Gets the zeta.
    /// </summary>
    /// <value>The zeta.</value>
    double Zeta { get; }

    /// <summary>
    /// Gets the TGA.
    /// </summary>
    /// <value>The TGA.</value>
    string TGA { get; }

    /// <summary>
    /// Gets the typ.
    /// </summary>
    /// <value>The typ.</value>
    string Typ { get; }

    /// <summary>
    /// Gets the B H.
    /// </summary>
    /// <value>The B H.</value>
    double BH { get; }

    /// <summary>
    /// Gets the B T.
    /// </summary>
    /// <value>The B T.</value>
    double BT { get; }
    /// <summary>
    /// Gets the BL.
    /// </summary>
    /// <value>
    /// The BL.
    /// </value>
    double BL { get; }

    /// <summary>
    /// Gets the sektionen.
    /// </summary>
    /// <value>The sektionen.</value>
    int Sektionen { get; }

    /// <summary>
    /// Gets the <see cref="System.Double"/> with the specified index.
    /// G = Wasserinhalt;
    /// A = Gesamte Anstrichfläche;
    /// C = Strahlungsanzeil
    /// </summary>
    /// <value></value>
    double this[int index] { get; }
    /// <summary>
    /// Gets the type of the talrovel HZK.
    /// </summary>
    /// <value>
    /// The type of the talrovel HZK.
    /// PL-Type = 1, K-Type = 2, F-Type = 3, MG-Type/Duo/Pro = 4, T6-Type = 5
    /// </value>
    int TalrovelHzkType { get; }
    #endregion Properties
  };
}
