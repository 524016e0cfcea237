/*
 * Base class for label placement strategies that build a grid of candidate positions around a
 * component and score them. Each instance is filled in through Unity when it is constructed, then
 * loads its PositionierungsOptionen by name from the application data repository. PrepareDataFor
 * must run before GetSearchRegion, GetZuPrüfendePositionen or KostenFunction, because it sets the
 * boxes and the preferred position that these read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.CadApi.MathE;
using Talrovel.Core.EntityModel.Beschriftung;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Studio.Engine.Resolver;
using Microsoft.Practices.Unity;
using Teigha.Geometry;

namespace Talrovel.Beschriftung.Shared.Services.Positionierung.Strategies;

public abstract class PositionierungsStrategie : IPositionierungsStrategie
{
    protected const double DefaultSearchDistance = 1.5;
    public const BeschriftungsPosition DefaultBeschriftungsPosition = BeschriftungsPosition.Oberhalb;

    private const double MinDeltaX = 0.05;
    private const double MinDeltaY = 0.05;

    /// <summary>
    /// Only the iterator is cached. GetAllStrategiesInThisAssembly yields lazily, so each
    /// enumeration of AllStrategiesInThisAssembly runs the type scan again and creates new
    /// instances.
    /// </summary>
    private static Lazy<IEnumerable<PositionierungsStrategie>> _AllStrategiesInThisAssembly = new(GetAllStrategiesInThisAssembly);

    /// <summary>
    /// Holt eine Liste aller verfügbaren <see cref="IPositionierungsStrategie"/> Implementierungen.
    /// </summary>
    public static IEnumerable<PositionierungsStrategie> AllStrategiesInThisAssembly
    {
        get { return _AllStrategiesInThisAssembly.Value; }
    }

    /// <summary>
    /// Holt die Standard-Positionierungsstrategie.
    /// </summary>
    public static PositionierungsStrategie DefaultStrategy
    {
        // Single throws unless the scan finds exactly one OberhalbPositionieren, and because the
        // list is enumerated again, each call returns a newly constructed instance.
        get { return AllStrategiesInThisAssembly.OfType<OberhalbPositionieren>().Single(); }
    }

    #region IPositionierungsStrategie  Members

    /// <summary>
    /// Der interne, eindeutige Name der Strategie.
    /// </summary>
    public BeschriftungsPosition Name { get; set; }

    /// <summary>
    /// Die öffentliche, lesbare Beschreibung der Strategie.
    /// </summary>
    public string Description { get; set; }

    public CadEntity ZuBeschriftendeEntity { get; set; }
    public BoundingBox ZuPositionierendeBox { get; set; }
    public Point3d AufhängePunkt { get; set; }
    public Point3d PreferredPosition { get; set; }
    public PositionierungsOptionen PositionierungsOptionen { get; set; }

    [Dependency]
    public IApplicationDataRepository ApplicationDataRepository { get; set; }

    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="PositionierungsStrategie"/> class.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="description">The description.</param>
    public PositionierungsStrategie(
        BeschriftungsPosition name,
        string description)
    {
        Name = name;
        Description = description;
        // BuildUp injects the [Dependency] properties, ApplicationDataRepository included; without
        // it the next line would read a null repository.
        ServiceLocator.UnityContainer.BuildUp(GetType(), this);
        // Options are stored per strategy under a key containing Name, so Oberhalb gives
        // "PositionierungsOptionen (Oberhalb)".
        PositionierungsOptionen = ApplicationDataRepository.GetObject<PositionierungsOptionen>(
            $"PositionierungsOptionen ({this.Name})", true);
    }

    /// <summary>
    /// Activator.CreateInstance in the type scan needs every concrete subclass to have a public
    /// parameterless constructor.
    /// </summary>
    public PositionierungsStrategie()
        : this(DefaultBeschriftungsPosition, "Minimiert die Anzahl verdeckter Pixel")
    {
    }

    public virtual double KostenFunction(Point3d position, int anzahlVerdeckterPixel)
    {
        return PositionierungsOptionen.BerechneKosten(PreferredPosition, position, anzahlVerdeckterPixel);
    }

    public virtual BoundingBox GetSearchRegion()
    {
        // Grows the component box outward by the four per-side distances. For example, a box from
        // (0,0) to (2,1) with Left 1, Buttom 0.5, Right 1 and Top 0.5 gives (-1,-0.5) to (3,1.5).
        return new BoundingBox(
            BauteilBoundingBox.BottomLeft -
            new Vector3d(
                PositionierungsOptionen.SearchDistance.Left,
                PositionierungsOptionen.SearchDistance.Buttom,
                0), BauteilBoundingBox.TopRight +
                    new Vector3d(
                        PositionierungsOptionen.SearchDistance.Right,
                        PositionierungsOptionen.SearchDistance.Top,
                        0));
    }

    public virtual IEnumerable<Point3d> GetZuPrüfendePositionen()
    {
        BoundingBox searchRegion = GetSearchRegion();
        List<Point3d> points = new();

        // The step is a thirtieth of the span left after subtracting the label size, at least
        // 0.05, which keeps the loops below finite. ToRaster then rounds it to a multiple of
        // 0.0025, so 0.1234 becomes round(0.4936, 2) / 4 = 0.1225.
        double dX = ToRaster(Math.Max(MinDeltaX,
            (searchRegion.Width - ZuPositionierendeBox.Width) /
            30.0));
        double dY = ToRaster(Math.Max(MinDeltaY,
            (searchRegion.Height - ZuPositionierendeBox.Height) /
            30.0));

        // A label of zero width yields no candidates at all.
        if (Math.Abs(ZuPositionierendeBox.Width) < 0.00001 ||
            dX < 0 ||
            dY < 0)
        {
            return points;
        }

        double sX = ToRaster(searchRegion.BottomLeft.X);
        double sY = ToRaster(searchRegion.BottomLeft.Y);
        // A candidate taken as the label's bottom-left corner stays at or below this point, so the
        // whole label fits inside the region.
        Point3d pMax = searchRegion.TopRight - new Vector3d(
            ZuPositionierendeBox.Width, ZuPositionierendeBox.Height, 0);
        // Points are produced row by row, bottom to top and left to right. A free span of 3 gives
        // a step of 0.1 and so about 31 points per row.
        for (double y = sY;
             y <= pMax.Y;
             y += dY)
        {
            for (double x = sX;
                 x <= pMax.X;
                 x += dX)
            {
                // Rounding to three decimals removes the drift that builds up from adding the step
                // over and over.
                points.Add(new Point3d(Math.Round(x, 3), Math.Round(y, 3), 0));
            }
        }

        return points;
    }

    private static double ToRaster(double x)
    {
        return Math.Round((4 * x), 2) / 4;
    }

    /// <summary>
    /// Takes the component box from the entity itself. The other overload receives that box
    /// directly and leaves ZuBeschriftendeEntity unchanged.
    /// </summary>
    public virtual void PrepareDataFor(
        CadEntity zuBeschriftendeEntity,
        Point3d aufhängePunkt,
        BoundingBox beschriftungsSymbolBox)
    {
        ZuBeschriftendeEntity = zuBeschriftendeEntity;
        BauteilBoundingBox = zuBeschriftendeEntity.GetBoundingBox();
        ZuPositionierendeBox = beschriftungsSymbolBox;
        AufhängePunkt = aufhängePunkt;
        GetPreferredPosition();
    }

    public virtual void GetPreferredPosition()
    {
        // By default this is the centre of the search region, which KostenFunction hands to
        // BerechneKosten as the preferred point. Subclasses can override it.
        this.PreferredPosition = GetSearchRegion().CenterPoint;
    }

    #region private Members

    private static IEnumerable<PositionierungsStrategie> GetAllStrategiesInThisAssembly()
    {
        // The scan looks only at the assembly of this base class, and the abstract base itself is
        // excluded.
        IEnumerable<Type> allPositionsTypen = typeof(PositionierungsStrategie).Assembly.GetTypes()
            .Where(item => !item.IsAbstract &&
                           typeof(PositionierungsStrategie).IsAssignableFrom(item));

        foreach (Type type in allPositionsTypen)
        {
            // Each new instance runs the Unity build-up and an options lookup in its constructor.
            yield return Activator.CreateInstance(type) as PositionierungsStrategie;
        }
    }

    #endregion

    #region Implementation of IPositionierungsStrategie

    public void PrepareDataFor(
        BoundingBox bauteilBoundingBox,
        Point3d fahnenAnfangsPunkt,
        BoundingBox beschriftungsSymbolBox)
    {
        this.BauteilBoundingBox = bauteilBoundingBox;
        ZuPositionierendeBox = beschriftungsSymbolBox;
        AufhängePunkt = fahnenAnfangsPunkt;
        GetPreferredPosition();
    }

    #endregion

    public BoundingBox BauteilBoundingBox { get; set; }
}
