/*
 * Draws a bypass ventilation for a drainage stack into the CAD document as a 2D elevation: every
 * generated line lies in the Z = 0 plane, with X as the horizontal position and Y as the height.
 * The public entry point reads the stack's X position and outlet height from the given stack
 * sections. It checks that no ventilation is already attached and finds the branch connections
 * that enter the stack within 2 m above the outlet. It then adds a chain of lines: from a point 2
 * m up the stack, over a small bend, down beside the stack, and along a diagonal and a parallel
 * run back into the outgoing collector. Finally it stretches the found branches sideways and lets
 * the merge service decide which stack lines are erased or updated. Every check in this file runs
 * before the first line is added, and each failure raises UmgehungsLüftungsGenerierungsException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.CadApi.TeighaExtensions;
using Talrovel.Core.Hydraulic.Abwasser.Bauteile.Knoten;
using Talrovel.Core.Hydraulic.Abwasser.Bauteile.Teilstrecken;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Extensions;
using Talrovel.Core.Hydraulic.LayerColors;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.DocumentHandling;
using Teigha.Geometry;

namespace Talrovel.Studio.Abwasser.Services.UmgehungsLüftungsGenerierung
{
  public class UmgehungsLüftungsGenerierungsService
  {
    /// <summary>
    /// Over-bend length passed to each connection's StretchAnbindung when a branch is moved
    /// sideways past the new vertical.
    /// </summary>
    private const double ÜberbogenLengthInMeter = 0.1;
    /// <summary>
    /// Also the upper bound of the height window in which existing ventilation and stretchable
    /// branch connections are searched.
    /// </summary>
    private const double UmlüftungsAnschlussHöheAnFallleitungInMeter = 2.0;
    private readonly ICadDocument _cadDocument;
    private readonly TeilstreckenPipeSegmentVereinigungsService _teilstreckenPipeSegmentVereinigungsService;
    /// <summary>
    /// Decides endpoint equality in TryFindSharedPoint.
    /// </summary>
    private readonly Point3dComparer _pointComparer = new Point3dComparer();
    /// <summary>
    /// Tolerance of 0.001 used when testing whether the expected re-entry point lies on a
    /// horizontal collector line.
    /// </summary>
    private readonly Tolerance _tolerance = new Tolerance(0.001, 0.001);

    /// <summary>
    /// The document receives every generated line and every erase or update. The merge service
    /// works out which stack lines can be joined after the branches are stretched.
    /// </summary>
    public UmgehungsLüftungsGenerierungsService(ICadDocument cadDocument, TeilstreckenPipeSegmentVereinigungsService teilstreckenPipeSegmentVereinigungsService)
    {
      this._cadDocument = cadDocument;
      this._teilstreckenPipeSegmentVereinigungsService = teilstreckenPipeSegmentVereinigungsService;
    }

    /// <summary>
    /// The last array element is treated as the bottom stack section. With no branches in the 2 m
    /// window and fehlendeUmgehungsleitung false, nothing is drawn. With the flag true, every line
    /// is drawn in the ventilation medium, and no branch is stretched or collector checked.
    /// </summary>
    public void TryToConstructUmgehungsLüftung(Teilstrecke[] abwasserTeilstrecken, Länge längeParalleleSammelLtgIn, bool fehlendeUmgehungsleitung)
    {
      // This medium is used for the waste-water lines of the bypass and for following the section
      // chains.
      Medium medium = abwasserTeilstrecken.First().Medium;
      Teilstrecke teilstrecke = abwasserTeilstrecken.Last();
      if (!(teilstrecke.AuslegungsFall.AbgehendeTeilstrecken.FirstOrDefault() is AbwasserTeilstrecke abwasserSammelleitung))
        throw new UmgehungsLüftungsGenerierungsException("Fallleitung hat keine Vorgängerteilstrecke");
      // A null result means no vertical pipe segment in the bottom section gives an anchor
      // position.
      double? fallleitungsXPosition = this.TryErmittleFallleitungsXPosition(teilstrecke);
      if (!fallleitungsXPosition.HasValue)
        throw new UmgehungsLüftungsGenerierungsException("Keine Fallleitungs X-Position ermittelbar");
      double fallleitungsXCoordinate = fallleitungsXPosition.Value;
      Teilstrecke sammelleitung = teilstrecke.AuslegungsFall.AbgehendeTeilstrecken.FirstOrDefault();
      if (sammelleitung == null)
        throw new UmgehungsLüftungsGenerierungsException("Keine abgehende Leitung (z.B. Sammelleitung nach Fallleitung");
      // The outlet height is written into the Y of generated points, since the drawing uses Y for
      // height.
      double zCoordinate = teilstrecke.AusgangsPosition.Z;
      Vector3d fromFlussrichtungSammelleitung = this.BestimmeHorizontalenVerschiebungsVectorNachFließrichtungSammelleitung(fallleitungsXCoordinate, abwasserSammelleitung);
      // horizontalerVersatz is ±0.2, signed towards the collector's flow direction. A collector inlet to
      // the right of the stack gives +0.2.
      double horizontalerVersatz = fromFlussrichtungSammelleitung.Length * Math.Sign(fromFlussrichtungSammelleitung.X);
      Vector3d vertikalerVerschiebungsVector = new Vector3d(0.0, 0.2, 0.0);
      // vertikalerVersatz is always +0.2, because the vector's Y is fixed and positive. It is the
      // vertical offset from the outlet height up to the parallel collector.
      double vertikalerVersatz = vertikalerVerschiebungsVector.Length * Math.Sign(vertikalerVerschiebungsVector.Y);
      // paralleleSammelleitungsLänge is the signed straight run of the parallel collector: the requested
      // length minus two 0.2 offsets. For example, a length of 1.0 m flowing right gives +0.6, and a
      // length below 0.4 m flips the direction.
      double paralleleSammelleitungsLänge = (längeParalleleSammelLtgIn.InMeter - 2.0 * fromFlussrichtungSammelleitung.Length) * Math.Sign(fromFlussrichtungSammelleitung.X);
      // The Y of this switched point is the outlet height and serves as the lower bound of the
      // search window.
      Point3d fallleitungsAusgang = teilstrecke.AusgangsPosition.AsSwitchYZPoint3d();
      Point3d fallleitungsMaxPositionEinleitung = new Point3d(fallleitungsXCoordinate, fallleitungsAusgang.Y, 0.0);
      // The connection point of the bypass on the stack lies 2 m above the outlet.
      Point3d umlüftungsAnschlussPunkt = new Point3d(fallleitungsXCoordinate, fallleitungsAusgang.Y + UmlüftungsAnschlussHöheAnFallleitungInMeter, 0.0);
      // Fails if ventilation is attached to any stack section between the outlet and the
      // connection point, or anywhere on the downstream collector chain.
      this.ValidiereVorhadeneLüftungsAnbindungen(abwasserTeilstrecken, fallleitungsMaxPositionEinleitung.Y, umlüftungsAnschlussPunkt.Y, sammelleitung, medium);
      AnbindungToStretch[] anbindungenToStretch = this.BestimmeStretchableAnbindungen(abwasserTeilstrecken, fallleitungsMaxPositionEinleitung.Y, umlüftungsAnschlussPunkt.Y, medium).ToArray();
      // Returns without changes when there is nothing to stretch and no bypass was requested as
      // missing.
      if (!anbindungenToStretch.Any() && !fehlendeUmgehungsleitung)
        return;
      // x is the X of the new vertical, 0.2 beside the stack toward the collector's flow. Example:
      // stack at X 0 with flow to the right gives x = 0.2.
      double x = fallleitungsXCoordinate + horizontalerVersatz;
      double y = umlüftungsAnschlussPunkt.Y;
      double z = zCoordinate + vertikalerVersatz;
      // diagonalenAnfangsHöhe is the outlet height plus 0.3. It is where the vertical bypass ends and the
      // diagonal down to height z begins.
      double diagonalenAnfangsHöhe = z + vertikalerVersatz * 0.5;
      // sign (+1 or −1) mirrors the small bend at the top so it always points from the stack
      // toward x.
      int sign = Math.Sign(fromFlussrichtungSammelleitung.X);
      if (!fehlendeUmgehungsleitung)
      {
        // The array is non-empty here because the empty case returned above. The highest crossing
        // point sets where the vertical changes from ventilation to waste medium.
        double ÜberboegenHohe = anbindungenToStretch.Max(a => a.OriginalFalleitungsCrossingPoint.Y);
        if (zCoordinate > ÜberboegenHohe)
          throw new UmgehungsLüftungsGenerierungsException("Sammelleitung liegt höher als Sammelanschlussleitung");
        // At least 0.395 m must separate the outlet from the highest crossing point. Since the
        // diagonal starts 0.3 above the outlet, this keeps the waste vertical above the diagonal
        // start.
        if (ÜberboegenHohe - zCoordinate < 0.395)
          throw new UmgehungsLüftungsGenerierungsException("Kein Platz für parallele Sammelleitung (8) vorhanden");
        this.ValidiereStretchableAnbindungenKoordinaten(anbindungenToStretch, umlüftungsAnschlussPunkt, fallleitungsXCoordinate);
        // This is the expected point where the parallel collector re-enters the existing collector. It
        // is x + horizontalerVersatz + paralleleSammelleitungsLänge at the original height. The check
        // below requires a horizontal collector line passing through it.
        Point3d startPosSammelLtg = new Point3d(x + horizontalerVersatz + paralleleSammelleitungsLänge, zCoordinate, 0.0);
        this.ValidiereSammelleitungsAnbindungsMöglichkeit(abwasserSammelleitung, startPosSammelLtg, medium);
        // These three lines form the bend at the top. Stack at X 0, height 2.0, flowing right: (0,
        // 2.0) → (0.075, 2.075) → (0.125, 2.075) → (0.2, 2.0).
        CadLine pipe = this.GeneratePipe(new Point3d(fallleitungsXCoordinate, umlüftungsAnschlussPunkt.Y, 0.0), new Point3d(x - sign * 0.125, y + 0.075, 0.0), Medium.Lüftung);
        CadLine line2 = this.GeneratePipe(pipe.EndPoint, new Point3d(x - sign * 0.075, y + 0.075, 0.0), Medium.Lüftung);
        CadLine line3 = this.GeneratePipe(line2.EndPoint, new Point3d(x, umlüftungsAnschlussPunkt.Y, 0.0), Medium.Lüftung);
        // The ventilation part of the vertical ends at the highest branch crossing. From there
        // down, lines use the stack's medium.
        CadLine line4 = this.GeneratePipe(line3.EndPoint, new Point3d(x, ÜberboegenHohe, 0.0), Medium.Lüftung);
        CadLine line5 = this.GeneratePipe(line4.EndPoint, new Point3d(x, diagonalenAnfangsHöhe, 0.0), medium);
        // The diagonal moves half the offset sideways while dropping to z. With outlet 0 and x
        // 0.2, it runs from (0.2, 0.3) to (0.3, 0.2).
        CadLine diagonale = this.GeneratePipe(line5.EndPoint, new Point3d(line5.EndPoint.X + horizontalerVersatz * 0.5, z, 0.0), medium);
        CadLine paralleleSammelleitung = this.GeneratePipe(diagonale.EndPoint, new Point3d(line5.EndPoint.X + paralleleSammelleitungsLänge, z, 0.0), medium);
        Point3d endPosSammelLtg = new Point3d(paralleleSammelleitung.EndPoint.X + horizontalerVersatz, zCoordinate, 0.0);
        // The last piece drops 0.2 while moving 0.2 sideways onto the collector at
        // startPosSammelLtg. For a 1.0 m length flowing right from X 0, the run ends at X 1.0.
        this.GeneratePipe(paralleleSammelleitung.EndPoint, endPosSammelLtg, medium);
        // Stretching runs only after the bypass lines exist. It changes existing branch and stack
        // lines in the document.
        this.StretcheAnbindungen(anbindungenToStretch, fromFlussrichtungSammelleitung, abwasserTeilstrecken);
      }
      else
      {
        // Same geometry, but the vertical runs straight to the diagonal start, and all lines are
        // ventilation.
        CadLine pipe = this.GeneratePipe(new Point3d(fallleitungsXCoordinate, umlüftungsAnschlussPunkt.Y, 0.0), new Point3d(x - sign * 0.125, y + 0.075, 0.0), Medium.Lüftung);
        CadLine line2 = this.GeneratePipe(pipe.EndPoint, new Point3d(x - sign * 0.075, y + 0.075, 0.0), Medium.Lüftung);
        CadLine line3 = this.GeneratePipe(line2.EndPoint, new Point3d(x, umlüftungsAnschlussPunkt.Y, 0.0), Medium.Lüftung);
        CadLine line4 = this.GeneratePipe(line3.EndPoint, new Point3d(x, diagonalenAnfangsHöhe, 0.0), Medium.Lüftung);
        CadLine diagonale = this.GeneratePipe(line4.EndPoint, new Point3d(line4.EndPoint.X + horizontalerVersatz * 0.5, z, 0.0), Medium.Lüftung);
        CadLine paralleleSammelleitung = this.GeneratePipe(diagonale.EndPoint, new Point3d(line4.EndPoint.X + paralleleSammelleitungsLänge, z, 0.0), Medium.Lüftung);
        this.GeneratePipe(paralleleSammelleitung.EndPoint, new Point3d(paralleleSammelleitung.EndPoint.X + horizontalerVersatz, zCoordinate, 0.0), Medium.Lüftung);
      }
    }

    /// <summary>
    /// Uses Anschluss1 of the first vertical pipe segment in component order. Returns null if there
    /// is none or its position is unavailable.
    /// </summary>
    private double? TryErmittleFallleitungsXPosition(Teilstrecke fallleitug)
    {
      foreach (PipeSegment einbauteil in fallleitug.Bauteile.OfType<PipeSegment>())
      {
        if (einbauteil.IsVertical)
          return einbauteil.Anschluss1.TryGetAnschlussPosition()?.X;
      }
      return null;
    }

    /// <summary>
    /// Every crossing point must lie within 0.01 of the stack X. None may lie within 0.01 of the
    /// bypass connection height, where the new vent joins.
    /// </summary>
    private void ValidiereStretchableAnbindungenKoordinaten(
      AnbindungToStretch[] anbindungenToStretch,
      Point3d fallleitungsMaxPositionEinleitung,
      double fallleitungXcoordinate)
    {
      Point3d[] crossingPoints = anbindungenToStretch.Select(a => a.OriginalFalleitungsCrossingPoint).ToArray();
      if (!crossingPoints.All(a => Math.Abs(a.X - fallleitungXcoordinate) < 0.01))
        throw new UmgehungsLüftungsGenerierungsException("Anbindungspunkte an Falleitung haben unterschiedliche X-Koordinaten");
      if (crossingPoints.Any(a => Math.Abs(a.Y - fallleitungsMaxPositionEinleitung.Y) < 0.01))
        throw new UmgehungsLüftungsGenerierungsException("Anbindungspunkte an Falleitung genau auf dem Punkt der Umgehungslüftungseinleitung");
    }

    /// <summary>
    /// For each stack section, a node carrying ventilation makes its position a candidate. When
    /// both nodes qualify, the inlet position is the one tested against the window.
    /// </summary>
    private void ValidiereVorhadeneLüftungsAnbindungen(
      Teilstrecke[] teilstrecken,
      double minYCoordinate,
      double maxYCoordinate,
      Teilstrecke sammelleitung,
      Medium medium)
    {
      foreach (Teilstrecke teilstrecke in teilstrecken)
      {
        Point3d? lüftungsAnbindungsPunkt = new Point3d?();
        if (teilstrecke.GetAusgangsKnoten().Teilstrecken.Any(t => t.Medium == Medium.Lüftung))
          lüftungsAnbindungsPunkt = new Point3d?(teilstrecke.AusgangsPosition.AsSwitchYZPoint3d());
        if (teilstrecke.GetEingangsKnoten().Teilstrecken.Any(t => t.Medium == Medium.Lüftung))
          lüftungsAnbindungsPunkt = new Point3d?(teilstrecke.EingangsPosition.AsSwitchYZPoint3d());
        if (lüftungsAnbindungsPunkt.HasValue && lüftungsAnbindungsPunkt.Value.Y >= minYCoordinate && lüftungsAnbindungsPunkt.Value.Y <= maxYCoordinate)
          throw new UmgehungsLüftungsGenerierungsException("An der Falleitung ist im 2 Meter Bereich bereits eine Lüftung angebunden");
      }
      // Any ventilation at either end of a collector section, up to the next same-medium junction,
      // blocks the bypass.
      foreach (AbwasserTeilstrecke teilstrecke in this.GetTeilstreckenKettenBisAbzweigInFließRichtung(sammelleitung as AbwasserTeilstrecke, medium).ToArray())
      {
        if (!teilstrecke.StartNode.Teilstrecken.Any(t => t.Medium == Medium.Lüftung))
        {
          if (!teilstrecke.EndNode.Teilstrecken.Any(t => t.Medium == Medium.Lüftung))
            continue;
        }
        throw new UmgehungsLüftungsGenerierungsException("An der abgehenden Sammelleitung wurde bereits eine Lüftung angeschlossen");
      }
    }

    private void ValidiereSammelleitungsAnbindungsMöglichkeit(
      Teilstrecke sammelleitung,
      Point3d verbindungsPunktZurSammelLtg,
      Medium medium)
    {
      // Only horizontal CAD lines of the downstream collector chain count. The re-entry point must
      // lie on one of them within _tolerance.
      if (this.GetPipeCadLines(this.GetTeilstreckenKettenBisAbzweigInFließRichtung(sammelleitung as AbwasserTeilstrecke, medium).ToArray()).Where(pipeCadline => pipeCadline.IsHorizontal).Any(pipeCadline => pipeCadline.LineSegment3d.IsOn(verbindungsPunktZurSammelLtg, this._tolerance)))
        return;
      throw new UmgehungsLüftungsGenerierungsException("Sammelleitung hat keinen Schnittpunkt für Umgehungsleitungseinführung");
    }

    /// <summary>
    /// Each connection is stretched first. The merge service then uses the original crossing points
    /// to return lines to erase and lines to update.
    /// </summary>
    private void StretcheAnbindungen(
      IEnumerable<AnbindungToStretch> anbindungenToStretch,
      Vector3d horzVerschiebungsVector,
      IEnumerable<Teilstrecke> teilstrecken)
    {
      // Avoids a second enumeration when an array is passed in.
      AnbindungToStretch[] anbindungen = anbindungenToStretch as AnbindungToStretch[] ?? anbindungenToStretch.ToArray();
      foreach (AnbindungToStretch anbindungToStretch in anbindungen)
        anbindungToStretch.StretchAnbindung(this._cadDocument, horzVerschiebungsVector, ÜberbogenLengthInMeter);
      Point3d[] crossingPoints = anbindungen.Select(a => a.OriginalFalleitungsCrossingPoint).ToArray();
      IEnumerable<CadLine> linesToErase;
      IEnumerable<CadLine> linesToUpdate = this._teilstreckenPipeSegmentVereinigungsService.CalculateMergeableLines(teilstrecken, crossingPoints, this._cadDocument, out linesToErase);
      foreach (CadLine entity in linesToErase)
        this._cadDocument.CadObjects.Erase(entity);
      foreach (CadLine entity in linesToUpdate)
        this._cadDocument.CadObjects.Update(entity, true);
    }

    /// <summary>
    /// Scans sections flowing into each stack section, excluding the stack sections themselves,
    /// whose outlet height lies in the window. If any such branch yields no pipe segments, the
    /// whole result is empty, including connections already found.
    /// </summary>
    private IEnumerable<AnbindungToStretch> BestimmeStretchableAnbindungen(
      Teilstrecke[] teilstrecken,
      double minYCoordinate,
      double maxYCoordinate,
      Medium medium)
    {
      List<AnbindungToStretch> anbindungen = new List<AnbindungToStretch>();
      foreach (Teilstrecke teilstrecke in teilstrecken)
      {
        foreach (Teilstrecke t in teilstrecke.AuslegungsFall.EingehendeTeilstrecken.Except(teilstrecken))
        {
          if (t is AbwasserTeilstrecke anbindung)
          {
            Point3d fallleitungsCrossingPoint = t.AusgangsPosition.AsSwitchYZPoint3d();
            // The outlet of the incoming branch is taken as its crossing point with the stack.
            if (fallleitungsCrossingPoint.Y >= minYCoordinate && fallleitungsCrossingPoint.Y <= maxYCoordinate)
            {
              // The upstream chain already starts with the branch when it has inflows. Distinct
              // then removes the duplicate added just above.
              List<AbwasserTeilstrecke> vorgängerKette = this.GetTeilstreckenKettenBisAbzweigGegenFließRichtung(anbindung, medium).ToList();
              List<AbwasserTeilstrecke> anbindungsKette = new List<AbwasserTeilstrecke>()
              {
                anbindung
              };
              anbindungsKette.AddRange(vorgängerKette);
              IEnumerable<AbwasserTeilstrecke> distinctAnbindungsKette = anbindungsKette.Distinct();
              PipeSegment[] pipeSegmente = this.GetVerkettetePipeSegmente(distinctAnbindungsKette).ToArray();
              if (!pipeSegmente.Any())
                return Enumerable.Empty<AnbindungToStretch>();
              AnbindungToStretch anbindungToStretch = new AnbindungToStretch()
              {
                OriginalFalleitungsCrossingPoint = fallleitungsCrossingPoint
              };
              // This is the last non-generated component of the branch, as the segment list is
              // built in reverse component order.
              PipeSegment pipeSegment = pipeSegmente.First();
              if (pipeSegment.IsVertical)
                throw new UmgehungsLüftungsGenerierungsException("Anbindungssegment an Fallleitung darf nicht vertikal sein.");
              CadLine anbindungsLine = this.TryGetCadLineFromPipeSegment(pipeSegment);
              if (anbindungsLine == null)
                throw new UmgehungsLüftungsGenerierungsException("Einer nicht horizontalen Anbindung an die Fallleitung muss einer Cadline entsprechen");
              // A horizontal first segment is stretched at the crossing point itself. A sloped one
              // is moved, and the next segment is stretched at the point they share.
              if (pipeSegment.IsHorizontal)
              {
                anbindungToStretch.LineToStretch = anbindungsLine;
                anbindungToStretch.LineToMove = null;
                anbindungToStretch.StretchPoint = fallleitungsCrossingPoint;
              }
              else
              {
                if (pipeSegmente.Length <= 1)
                  throw new UmgehungsLüftungsGenerierungsException("Eine nicht horizontale Anbindung an die Fallleitung muss ein nachfolgendes Pipesegment haben, damit die Verbidnung 'gestretcht' werden kann.");
                anbindungToStretch.LineToMove = anbindungsLine;
                PipeSegment folgeSegment = pipeSegmente.ElementAtOrDefault(1);
                CadLine folgeLine = this.TryGetCadLineFromPipeSegment(folgeSegment);
                if (folgeLine == null)
                  throw new UmgehungsLüftungsGenerierungsException("Einer nicht horizontalen Anbindung an die Fallleitung muss ein Pipesegment folgen, welches einer Cadline entspricht");
                anbindungToStretch.LineToStretch = this.TryGetCadLineFromPipeSegment(folgeSegment);
                Point3d? sharedPoint = this.TryFindSharedPoint(anbindungsLine, folgeLine);
                if (!sharedPoint.HasValue)
                  throw new UmgehungsLüftungsGenerierungsException("Eine nicht horizontale Anbindung an die Fallleitung muss einen gemeinsammen Punkt mit der Folgeleitung in Richtung Verbraucher haben.");
                anbindungToStretch.StretchPoint = sharedPoint.Value;
              }
              anbindungen.Add(anbindungToStretch);
            }
          }
        }
      }
      return anbindungen;
    }

    /// <summary>
    /// The layer comes from the medium's mapping. The line is added to the document at once, so
    /// callers chain lines from the returned end points.
    /// </summary>
    private CadLine GeneratePipe(
      Point3d startPoint,
      Point3d endPoint,
      Medium medium)
    {
      string layerId = LayerMappingService.TryGetLayerIdOfMedium(medium);
      CadLine cadLine = new CadLine(startPoint, endPoint);
      cadLine.LayerID = layerId;
      this._cadDocument.CadObjects.Add(cadLine, true);
      return cadLine;
    }

    /// <summary>
    /// Walks downstream along the first outgoing section of the given medium, adding each section.
    /// It stops when no such section exists or it is not a drainage section. It also stops before a
    /// section that receives more than one inflow of that medium, which is left out.
    /// </summary>
    private IEnumerable<AbwasserTeilstrecke> GetTeilstreckenKettenBisAbzweigInFließRichtung(
      AbwasserTeilstrecke startTeilstrecke,
      Medium abzweigMedium)
    {
      List<AbwasserTeilstrecke> abwasserTeilstreckeList = new List<AbwasserTeilstrecke>();
      if (startTeilstrecke == null)
        return abwasserTeilstreckeList;
      AbwasserTeilstrecke at = startTeilstrecke;
      do
      {
        abwasserTeilstreckeList.Add(at);
        Teilstrecke teilstrecke = at.AuslegungsFall.AbgehendeTeilstrecken.FirstOrDefault(t => t.Medium == abzweigMedium);
        if (teilstrecke == null)
          return abwasserTeilstreckeList;
        at = teilstrecke as AbwasserTeilstrecke;
        if (at == null)
          return abwasserTeilstreckeList;
      }
      while (at.AuslegungsFall.EingehendeTeilstrecken.Count(t => t.Medium == abzweigMedium) <= 1);
      return abwasserTeilstreckeList;
    }

    /// <summary>
    /// Walks upstream through the first incoming section. A section without inflows is never added,
    /// and a start without inflows gives an empty list. A branch point of more than one same-medium
    /// inflow ends the walk after adding the current section. The direct cast throws if an inflow
    /// is not a drainage section.
    /// </summary>
    private IEnumerable<AbwasserTeilstrecke> GetTeilstreckenKettenBisAbzweigGegenFließRichtung(
      AbwasserTeilstrecke startTeilstrecke,
      Medium abzweigMedium,
      TeilstreckenTyp? teilstreckentyp = null)
    {
      List<AbwasserTeilstrecke> abwasserTeilstreckeList = new List<AbwasserTeilstrecke>();
      AbwasserTeilstrecke at = startTeilstrecke;
      while (at.AuslegungsFall.EingehendeTeilstrecken.Any())
      {
        abwasserTeilstreckeList.Add(at);
        Teilstrecke[] eingehendeTeilstrecken = at.AuslegungsFall.EingehendeTeilstrecken.ToArray();
        if (eingehendeTeilstrecken.Count(t => t.Medium == abzweigMedium) > 1)
          break;
        at = (AbwasserTeilstrecke) eingehendeTeilstrecken.First();
        // With a type filter, the walk stops at the first section of a different or missing type
        // without adding it.
        if (teilstreckentyp.HasValue)
        {
          TeilstreckenTyp? teilstreckenTyp = at.Merkmale.TeilstreckenTyp;
          if (!teilstreckenTyp.HasValue || teilstreckenTyp.Value != teilstreckentyp.Value)
            break;
        }
      }
      return abwasserTeilstreckeList;
    }

    private IEnumerable<PipeSegment> GetVerkettetePipeSegmente(
      IEnumerable<Teilstrecke> teilstrecken)
    {
      List<PipeSegment> pipeSegmentList = new List<PipeSegment>();
      foreach (Teilstrecke teilstrecke in teilstrecken)
      {
        // Components are read in reverse order. The first non-pipe component, or a pipe without a
        // CAD line, ends the whole collection, including later sections.
        foreach (IRohrnetzBauteil rohrnetzBauteil in teilstrecke.Bauteile.Where(b => !b.IstGeneriertesBauteil).Reverse())
        {
          if (!(rohrnetzBauteil is PipeSegment ps))
            return pipeSegmentList;
          CadGraphicObject cadObject = this._cadDocument.CadObjects.TryGetCadObject((CadHandle) rohrnetzBauteil.ObjectId);
          if (cadObject == null)
            return pipeSegmentList;
          if ((cadObject as CadLine) == null)
            return pipeSegmentList;
          pipeSegmentList.Add(ps);
        }
      }
      return pipeSegmentList;
    }

    private IEnumerable<CadLine> GetPipeCadLines(AbwasserTeilstrecke[] teilstrecken)
    {
      List<CadLine> cadLineList = new List<CadLine>();
      foreach (Teilstrecke teilstrecke in teilstrecken)
      {
        // Unlike GetVerkettetePipeSegmente, non-line objects are skipped and the scan goes on.
        foreach (IRohrnetzBauteil rohrnetzBauteil in teilstrecke.Bauteile.Where(b => !b.IstGeneriertesBauteil).Reverse().Where(b => b is PipeSegment))
        {
          CadGraphicObject cadObject = this._cadDocument.CadObjects.TryGetCadObject((CadHandle) rohrnetzBauteil.ObjectId);
          if (!(cadObject == null) && !((cadObject as CadLine) == null))
            cadLineList.Add((CadLine) cadObject);
        }
      }
      return cadLineList;
    }

    /// <summary>
    /// Returns (±0.2, 0, 0), pointing from the stack toward the collector's inlet X. Example: stack
    /// at 0 and inlet at 1.5 give +0.2. An inlet within 0.01 of the stack X gives no direction and
    /// throws.
    /// </summary>
    private Vector3d BestimmeHorizontalenVerschiebungsVectorNachFließrichtungSammelleitung(
      double fallleitungsXCoordinate,
      AbwasserTeilstrecke sammelLtg)
    {
      Point3d eingangsPosition = sammelLtg.EingangsPosition.AsSwitchYZPoint3d();
      if (Math.Abs(eingangsPosition.X - fallleitungsXCoordinate) < 0.01)
        throw new UmgehungsLüftungsGenerierungsException("SammelleitungsEndPunkt.X in Fließrichtung darf nicht identisch mit der FallleitungsX-Koordinate sein");
      return eingangsPosition.X > fallleitungsXCoordinate ? new Vector3d(0.2, 0.0, 0.0) : new Vector3d(-0.2, 0.0, 0.0);
    }

    /// <summary>
    /// Null when the handle resolves to nothing or to an object that is not a line.
    /// </summary>
    private CadLine TryGetCadLineFromPipeSegment(PipeSegment pipeSegment) => this._cadDocument.CadObjects.TryGetCadObject(new CadHandle(pipeSegment.ObjectId)) as CadLine;

    /// <summary>
    /// Tests the four endpoint pairings in a fixed order and returns the first match, taken from
    /// cadLine1. Returns null when the lines share no endpoint.
    /// </summary>
    private Point3d? TryFindSharedPoint(CadLine cadLine1, CadLine cadLine2)
    {
      if (this._pointComparer.Equals(cadLine1.StartPoint, cadLine2.StartPoint))
        return new Point3d?(cadLine1.StartPoint);
      if (this._pointComparer.Equals(cadLine1.EndPoint, cadLine2.StartPoint))
        return new Point3d?(cadLine1.EndPoint);
      if (this._pointComparer.Equals(cadLine1.StartPoint, cadLine2.EndPoint))
        return new Point3d?(cadLine1.StartPoint);
      return this._pointComparer.Equals(cadLine1.EndPoint, cadLine2.EndPoint) ? new Point3d?(cadLine1.EndPoint) : new Point3d?();
    }
  }
}
