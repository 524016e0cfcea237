/*
 * Draws balancing labels into the CAD drawing from the current drinking-water design result.
 * Execute fetches the result asynchronously while background tasks are disabled. ShowAbgleichLabel
 * then erases the labels left by an earlier run and draws new ones. Labels are found only by their
 * text height, so every text made here must use UniqueTextHeight for EraseAllTexts to remove it on
 * the next run. Each circulation circuit gets three pressure-loss lines at its first return
 * component, and each regulating valve gets three lines with pressure loss, Kv and nominal
 * diameters to its right.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Physics.Hydraulics;
using Talrovel.Core.CadApi.CadFormat;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.Hydraulic.Extensions;
using Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Ventile;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Ergebnisse;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Products;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.EntityModel.Commands;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Teigha.Geometry;

namespace Talrovel.Studio.Trinkwasser.Views.Commands.Hidden
{
  // ReSharper disable once UnusedMember.Global
  [CommandRegistration("ShowBalanceLabel")]
  internal class ShowAbgleichLabelCommand : CadEntityCommand
  {
    private readonly IProductData _productData;
    private readonly IApplicationController _applicationController;
    private readonly IBerechnungsController _berechnungsController;
    /// <summary>
    /// Acts both as the label text height and as the marker that EraseAllTexts uses to recognise
    /// these labels, so it must not match the height of any regular drawing text.
    /// </summary>
    private const double UniqueTextHeight = 0.032345;
    /// <summary>
    /// EraseAllTexts also removes texts of this height, although nothing here draws with it.
    /// </summary>
    private const double UniqueTextHeightOld = 0.072345;

    // ReSharper disable once UnusedMember.Global
    public ShowAbgleichLabelCommand(IBerechnungsController berechnungsController, IProductData productData, IApplicationController applicationController)
    {
      _productData = productData;
      _berechnungsController = berechnungsController;
      _applicationController = applicationController;
      IsExecutedAsync = true;
      ShowProgressIndicator = false;
    }

    public override async void Execute(object parameter)
    {
      using (_applicationController.CreateBackgroundTasksDisabledBlock())
      {
        base.Execute(parameter);

        // The cast assumes the calculation result is a drinking-water design result; any other
        // result type throws InvalidCastException.
        var auslegungsErgebnis = (ITrinkwasserAuslegungsErgebnis)await _berechnungsController.GetAuslegungsErgebnisAsync();

        ShowAbgleichLabel(auslegungsErgebnis);
      }
    }

    public override void ExecuteNonInteractive()
    {
      // Do nothing
    }

    private void ShowAbgleichLabel(ITrinkwasserAuslegungsErgebnis auslegungsErgebnis)
    {
      // Erasing first keeps repeated runs from stacking duplicate labels on top of each other.
      EraseAllTexts();
      foreach (var druckstufe in auslegungsErgebnis.Druckstufen)
      {
        foreach (var zirkAnlage in druckstufe.ZirkulationsAnlagen)
        {
          // print text for KrGes, KrRohrEinzelwiederstandApparate for all circulation circuits
          foreach (var zirkKreise in zirkAnlage.ZirkulationsKreise)
          {
            // The labels are anchored at the first component of the first return segment, which
            // must exist, since First throws on an empty list.
            string verbraucherHandle = zirkKreise.ErsteRücklaufTeilstrecke.Bauteile.First().ObjectId;
            // Distinct keeps a valve that appears in several return segments from being counted
            // twice in the regulating pressure sum.
            List<RegulierVentil> allVentils = zirkKreise.Rücklauf.SelectMany(ts => ts.Bauteile).Distinct().OfType<RegulierVentil>().ToList();

            // Each segment adds its pipe-friction and single-resistance loss plus its apparatus
            // loss, taken from the operating case that matches its medium.
            DruckVerlust druckVerlustRohr = zirkKreise.Teilstrecken.Sum(t => t.GetTeilstreckenDatenDesBetriebsFalls(GetBetriebsFall(t)).GetTrinkwasserDaten()
                                                                              .DruckVerlustAusRohrreibungUndEinzelwiderständen +
                                                                            t.GetTeilstreckenDatenDesBetriebsFalls(GetBetriebsFall(t)).GetTrinkwasserDaten()
                                                                              .DruckVerlustAusApparaten);

            // For example, two valves with 12 hPa and 8 hPa Differenzdruck give 20 hPa. The
            // circuit total drawn in AddKreisInfo is this sum plus the pipe sum.
            DruckVerlust druckVerlustRegulier = allVentils.Sum(r => r.Merkmale.Differenzdruck.Value);

            AddKreisInfo(verbraucherHandle, druckVerlustRohr + druckVerlustRegulier, druckVerlustRohr, druckVerlustRegulier);
          }
        }
      }

      //print text for Kv Value, DN of all ventils
      foreach (var tStrecke in auslegungsErgebnis.Teilstrecken)
      {
        // Every valve in the whole result is labelled here, including valves that belong to no
        // circulation circuit.
        foreach (var ventil in tStrecke.Einbauteile.OfType<RegulierVentil>())
        {
          AddRegulierVentilInfo(ventil, tStrecke);
        }
      }
    }

    protected void EraseAllTexts()
    {
      // The comparison against double.Epsilon is in effect exact equality on the marker heights.
      foreach (var outdatedText in CadDocument.Drawing.CadObjects.GetCadObjects<CadText>().Where(cadText => Math.Abs(cadText.Height - UniqueTextHeight) < double.Epsilon || Math.Abs(cadText.Height - UniqueTextHeightOld) < double.Epsilon))
      {
        CadDocument.Drawing.CadObjects.Erase(outdatedText);
      }
    }

    private void AddKreisInfo(string verbraucherHandle, DruckVerlust druckVerlustGes, DruckVerlust druckVerlustRohr, DruckVerlust druckVerlustRegulier)
    {
      var graphicNode = CadDocument.Drawing.CadObjects.TryGetCadObject(verbraucherHandle);
      // A handle with no drawing object is skipped silently, so that circuit gets no label.
      if (graphicNode == null)
      {
        return;
      }

      var centerPointNode = graphicNode.CenterPoint;

      // The three lines are stacked at +2, 0 and −2 text heights around the node centre. With
      // height 0.032345 they are about 0.065 apart.
      var textDruckverlustGes = new CadText($"KrGes: {druckVerlustGes.InHPa:F3} hPa", new Point3d(centerPointNode.X, centerPointNode.Y + UniqueTextHeight * 2, centerPointNode.Z), UniqueTextHeight)
      {
        Format = new CadFormat(CadColors.Blue)
      };
      CadDocument.Drawing.CadObjects.Add(textDruckverlustGes);

      var textDruckverlustRohr = new CadText($"Ro+Einz+Ap: {druckVerlustRohr.InHPa:F3} hPa", new Point3d(centerPointNode.X, centerPointNode.Y, centerPointNode.Z), UniqueTextHeight)
      {
        Format = new CadFormat(CadColors.Brown)
      };
      CadDocument.Drawing.CadObjects.Add(textDruckverlustRohr);

      var textDruckverlustRegulier = new CadText($"Regulier: {druckVerlustRegulier.InHPa:F3} hPa", new Point3d(centerPointNode.X, centerPointNode.Y - UniqueTextHeight * 2, centerPointNode.Z), UniqueTextHeight)
      {
        Format = new CadFormat(CadColors.LightBlue)
      };
      CadDocument.Drawing.CadObjects.Add(textDruckverlustRegulier);
    }

    private void AddRegulierVentilInfo(RegulierVentil regulierVentil, Teilstrecke teilstrecke)
    {
      var objectId = regulierVentil.ObjectId;
      var graphicNode = CadDocument.Drawing.CadObjects.TryGetCadObject(objectId);
      if (graphicNode == null)
      {
        return;
      }

      var boundingBox = graphicNode.GetBoundingBox();

      // add text de
      var center = graphicNode.CenterPoint;
      var infoText = $"Vent: {regulierVentil.Merkmale.Differenzdruck.Value.InHPa:F3} hPa";
      // Shifting right by the bounding-box width keeps the text clear of the valve symbol.
      var cadText = new CadText(infoText, new Point3d(center.X + boundingBox.Width, center.Y, center.Z), UniqueTextHeight)
      {
        Format = new CadFormat(CadColors.Magenta)
      };
      CadDocument.Drawing.CadObjects.Add(cadText);

      // This stays null for thermal valves, so the DN line then shows an empty Vent value.
      int? ventilNennweite = null;
      if (regulierVentil is StatischesRegulierVentil)
      {
        var druckVerlust = GetDruckVerlustBeiVollGeöffnetemVentil(regulierVentil, teilstrecke, out ventilNennweite);
        // Kv is derived from the fully-open pressure loss and the segment's design flow rate.
        var kvWert = HydraulicCalculator.BerechneKvWert(druckVerlust, teilstrecke.GetTeilstreckenDatenDesBetriebsFalls(GetBetriebsFall(teilstrecke)).GetTrinkwasserDaten().Volumenstrom.Value);

        infoText = $"Offen: {druckVerlust.InHPa:F3} hPa, Kv:{kvWert.InM3ProH:F3}";
      }
      else
      {
        infoText = "thermisch";
      }

      cadText = new CadText(infoText, new Point3d(center.X + boundingBox.Width, center.Y - UniqueTextHeight * 2, center.Z), UniqueTextHeight)
      {
        Format = new CadFormat(CadColors.Red)
      };
      CadDocument.Drawing.CadObjects.Add(cadText);

      infoText = $"DN: TS:{teilstrecke.Rohr.Nennweite} ,Vent:{ventilNennweite}, Kv:{regulierVentil.Merkmale.KvWert.Value.InM3ProH:F3}";

      cadText = new CadText(infoText, new Point3d(center.X + boundingBox.Width, center.Y - UniqueTextHeight * 4, center.Z), UniqueTextHeight)
      {
        Format = new CadFormat(CadColors.Brown)
      };
      CadDocument.Drawing.CadObjects.Add(cadText);
    }

    private DruckVerlust GetDruckVerlustBeiVollGeöffnetemVentil(RegulierVentil regulierVentil, Teilstrecke teilstrecke, out int? ventilNennweite)
    {
      var allArmaturen = regulierVentil.TryGetProduktfolge(_productData.ProduktfolgeProvider)
        .Select(datanormLink => regulierVentil.GetProdukt<IDrosselArmatur>(_productData.TechnischeDatenRepository, datanormLink));
      var teilstreckenNennweiteAsDouble = teilstrecke.Rohr.Nennweite;
      var orderedArmaturen = allArmaturen.OrderBy(d => d.Nennweite);
      // This picks the smallest product at least as large as the pipe's nominal diameter, or else
      // the largest smaller one. For pipe DN 25 with products 15, 20 and 32 it gives 32; with only
      // 15 and 20 it gives 20.
      var statischesRegulierVentil = orderedArmaturen.FirstOrDefault(d => d.Nennweite >= teilstreckenNennweiteAsDouble) ??
                                     orderedArmaturen.Reverse().FirstOrDefault(d => d.Nennweite <= teilstreckenNennweiteAsDouble);
      // This is null only when the product sequence yields no fittings.
      if (statischesRegulierVentil == null)
      {
        throw new Exception("In den Produktdaten sind keine statischen Regulierventile vorhanden");
      }

      ventilNennweite = statischesRegulierVentil.Nennweite;
      // The pressure loss is computed from the chosen product's maximum Kv, meaning the valve
      // fully open, at the segment's design flow rate.
      return HydraulicCalculator.BerechneDruckverlust(statischesRegulierVentil.GetMaxKvWert(), teilstrecke.GetTeilstreckenDatenDesBetriebsFalls(GetBetriebsFall(teilstrecke)).GetTrinkwasserDaten().Volumenstrom.Value);
    }

    private static BetriebsFall GetBetriebsFall(Teilstrecke teilstrecke)
    {
      // Circulation segments use the circulation design case, and every other medium uses the
      // normal design case.
      return teilstrecke.Medium != Medium.TrinkwasserZirkulation ? BetriebsFall.Auslegung : BetriebsFall.ZirkulationsAuslegung;
    }
  }
}
