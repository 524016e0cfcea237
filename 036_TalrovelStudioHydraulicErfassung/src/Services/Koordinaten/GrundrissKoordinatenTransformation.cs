/*
 * Maps floor-plan drawing points to the 3D model and back using floor frames read once from the
 * document. Each floor gets an offset vector that moves its frame's reference point to the origin
 * and lifts it to its floor level. To3dModel picks the floor by which frame contains the point.
 * ToDrawing picks the floor whose level equals the point's Z.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.CadApi.TeighaExtensions;
using Talrovel.Core.EntityModel;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Cad.Entities.Building;
using Teigha.Geometry;
using Talrovel.Common.Exceptions;
using Talrovel.Core.CadApi;

namespace Talrovel.Studio.Hydraulic.Erfassung.Services.Koordinaten
{
  public class GrundrissKoordinatenTransformation : IZeichnungsKoordinatenTransformation
  {
    private readonly ICadDocument _cadDocument;

    /// <summary>
    /// Never assigned, so it keeps the default zero vector; it is used for points outside every
    /// floor frame.
    /// </summary>
    private readonly Vector3d _zeroLengthVector;
    private IEnumerable<EtagenInfo> _etagenInfos;
    /// <summary>
    /// Lazily built once and then reused; if GetEtagenInfos throws, nothing is stored and the next
    /// access tries again.
    /// </summary>
    private IEnumerable<EtagenInfo> EtagenInfos => _etagenInfos ?? (_etagenInfos = GetEtagenInfos().ToArray());

    public GrundrissKoordinatenTransformation(ICadDocument cadDocument)
    {
      _cadDocument = cadDocument;
    }

    public Point3d To3dModel(Point3d drawingPoint)
    {
      var pGrundriss = drawingPoint;
      // A point inside no floor frame passes through unchanged.
      var pIso = pGrundriss + GetEtagenOffsetVector(drawingPoint);
      return pIso;
    }

    private IEnumerable<EtagenInfo> GetEtagenInfos()
    {
      var etagenInfos = _cadDocument.GetEntityRepository().GetEntities<EtagenEntity>().OrderBy(etage => etage.FloorNr).Select(etage => new EtagenInfo
      {
        FloorNr = etage.FloorNr,
        BoundingBox = etage.GetBoundingBox(),
        Hoehe = etage.Hoehe,
        ReferencePoint = etage.ReferencePoint
      }).ToArray();

      foreach (var etage in etagenInfos)
      {
        // Assigning inside the foreach works because EtagenInfo is a class held in the array.
        // Example: reference point (100, 50) on floor 1 with floor 0 of height 2.8 gives (-100,
        // -50, 2.8), rounded to three decimals.
        etage.EtagenOffsetVector = (-1 * new Point3d(etage.ReferencePoint.X, etage.ReferencePoint.Y, 0) + new Vector3d(0, 0, GetHoeheFussbodenOberkante(etage.FloorNr, etagenInfos))).RoundPoint3d(3).GetAsVector();
      }

      // Checked after the loop; with no floors the loop does nothing and this throws.
      if (!etagenInfos.Any())
        throw new InvalidUserOperationException("Eine Grundrisszeichnung muss mindestens einen Etagenrahmen haben, der alle Bauteile enthält. Bitte zeichnen Sie zuerst einen Etagenrahmen.");

      return etagenInfos;
    }

    private double GetHoeheFussbodenOberkante(int etagenNr, IEnumerable<EtagenInfo> etagenInfos)
    {
      // Example with floors -1 (3.0), 0 (2.8), 1 (3.0): floor 1 is at 2.8, floor 0 at 0, floor -1
      // at -3.0.
      if (etagenNr >= 0)
        return etagenInfos.Where(etage => etage.FloorNr < etagenNr && etage.FloorNr >= 0).Sum(etage => etage.Hoehe);
      return -etagenInfos.Where(etage => etage.FloorNr >= etagenNr && etage.FloorNr < 0).Sum(etage => etage.Hoehe);
    }

    internal EtagenInfo GetEtagenInfo(Point3d grundrissPoint)
    {
      // Frames are ordered by FloorNr, so overlapping frames resolve to the lowest floor number;
      // null means no frame contains the point.
      return EtagenInfos.Where(etage => etage.BoundingBox.Contains(grundrissPoint)).FirstOrDefault();
    }

    private Vector3d GetEtagenOffsetVector(Point3d grundrissPoint)
    {
      return GetEtagenInfo(grundrissPoint)?.EtagenOffsetVector ?? _zeroLengthVector;
    }

    public Point3d ToDrawing(Point3d modelPoint)
    {
      EtagenInfo etage = null;
      foreach (var kandidat in EtagenInfos)
      {
        // A model point only maps back when its Z lies within 1e-5 of a floor level, for example
        // exactly 2.8 for floor 1 above.
        if (Math.Abs(GetHoeheFussbodenOberkante(kandidat.FloorNr, EtagenInfos) - modelPoint.Z) < 1e-5)
        {
          etage = kandidat;
          break;
        }
      }

      if (etage == null)
        throw new ArgumentException($"Punkt {modelPoint} kann nicht aus dem Modell in den Grundriss transformiert werden, da keine passende Etage gefunden wurde.");

      // Undoes the offset added in To3dModel for that floor.
      return modelPoint - etage.EtagenOffsetVector;
    }

    internal class EtagenInfo
    {
      public int FloorNr { get; set; }

      public BoundingBox BoundingBox { get; set; }

      public double Hoehe { get; set; }

      public Vector3d EtagenOffsetVector { get; set; }

      public Point3d ReferencePoint { get; set; }

      public override string ToString()
      {
        return
          $"Etage {FloorNr}. ReferencePoint: {ReferencePoint}. Vektor: {EtagenOffsetVector}. Höhe: {Hoehe:F2}";
      }
    }
  }
}
