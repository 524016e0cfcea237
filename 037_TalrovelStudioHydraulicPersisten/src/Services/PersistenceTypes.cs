/*
 * Builds, on first request, the lists of types from which the persistence maps are generated, one
 * list per map name. Each map name pairs root types with fixed types. InitTypeMaps copies the
 * fixed types into a set, then scans every loaded Talrovel assembly for non-interface types
 * assignable to a root type and adds them. A name check rejects any map in which non-generic types
 * share a simple name. Only after that check is the result stored in _typesOfMap, which TypesOfMap
 * returns from then on, so the scan runs once unless it throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Talrovel.Common;
using Talrovel.Common.Exceptions;
using Talrovel.Common.Physics.Exceptions;
using Talrovel.Common.Physics.Fluids;
using Talrovel.Common.Physics.Hydraulics;
using Talrovel.Common.Physics.WärmetauscherBerechnung;
using Talrovel.Common.Services;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.Exceptions;
using Talrovel.Core.EntityModel.Heating.Logic;
using Talrovel.Core.Hydraulic;
using Talrovel.Core.Hydraulic.Abwasser.Abflussbeiwerte;
using Talrovel.Core.Hydraulic.Abwasser.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Abwasser.Ergebnisse.AbwasserTeilstreckenErgebnis;
using Talrovel.Core.Hydraulic.Abwasser.Gleichzeitigkeiten;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.Anschlüsse;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.Fluid.Model;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.Anschlüsse;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.Erzeuger;
using Talrovel.Core.Hydraulic.Heizung.Ergebnisse;
using Talrovel.Core.Hydraulic.Heizung.Model;
using Talrovel.Core.Hydraulic.Heizung.Optionen;
using Talrovel.Core.Hydraulic.Heizung.Services.Auslegung.HydraulischerAbgleich.Ergebnis;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Core.Hydraulic.RohrConfiguration.Model;
using Talrovel.Core.Hydraulic.Services.Auslegung;
using Talrovel.Core.Hydraulic.Services.Validation.BauteilValidierung.Regeln;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Anschlüsse;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Reihenbauteile.Spülventil;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Bedarfsermittlung;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungsarten;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungseinheiten;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Services.Erkennung.Druckstufen;
using Talrovel.Core.Hydraulic.Trinkwasser.Services.Erkennung.SpülAnlagen;
using Talrovel.Core.Hydraulic.Trinkwasser.Volumenstromberechnung.Din1988.Model;
using Talrovel.Core.Hydraulic.Trinkwasser.Zirkulation.Services;
using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Material.TechnicalData.Anschlüsse;
using Talrovel.Material.TechnicalData.HeizungsArmaturen;
using Talrovel.Material.TechnicalData.Pumpen;
using Talrovel.Material.TechnicalData.RohreFormstücke;
using Talrovel.Studio.Heizlast.Errors;
using Talrovel.Studio.Hydraulic.Converter.Model;


namespace Talrovel.Studio.Hydraulic.Persistence.Services
{
  #region using Directives
  #endregion

  // ReSharper disable once InconsistentNaming
  public static class PersistenceTypes
  {
    #region static Fields and Constants

    /// <summary>
    /// Null until the first read of TypesOfMap. InitTypeMaps assigns it only after the duplicate
    /// check passes, so a failed build leaves it null and the next read scans again.
    /// </summary>
    private static Dictionary<string, Type[]> _typesOfMap;

    /// <summary>
    /// ACHTUNG: Für jeden PersistenceVertrag ist ein Basetype in dieser Liste notwendig.
    /// </summary>
    private static readonly Dictionary<string, Type[]> BaseTypes = new Dictionary<string, Type[]>
    {
      {
        "ErgebnisModel" , new []
        {
          //Basetypen
          typeof(Abflussbeiwert),
          typeof(AbflussKennzahlErgebnis),
          typeof(Anschluss),
          typeof(AnschlussCollection),
          typeof(AuslegungsErgebnis),
          typeof(AuslegungsGründe),
          typeof(AuslegungsGründe.AuslegungsGrund),
          typeof(AusstattungsMusterId),
          typeof(BasisFließweg),
          typeof(AusgelegterFließweg),
          typeof(BauteilMerkmale),
          typeof(BelüftbarerAbwasserTeilstreckenTyp),
          typeof(BetriebsPunkt),
          typeof(CadHandle),
          typeof(Dämmung),
          typeof(TalrovelException),
          typeof(DitaText),
          typeof(Druckstufe),
          typeof(DurchflussMengenBegrenzerEinstellung),
          typeof(EingestelltesPumpenProdukt),
          typeof(ErgebnisModell),
          typeof(ExternalCadException),
          typeof(FeatureNotAvailableException),
          typeof(GeometrieAnschlussDatenAdapterBase),
          typeof(Gleichzeitigkeit),
          typeof(IFluid),
          typeof(HydraulischeAbschnittsErgebnisse),
          typeof(HydraulischesAbschnittsErgebnis),
          typeof(HydraulischesNetz),
          typeof(InvalidCadHandleException),
          typeof(InvalidCadObjectException),
          typeof(InvalidCadTextStyleException),
          typeof(InvalidConfigurationException),
          typeof(InvalidFileOperationException),
          typeof(InvalidInlinerLengthsException),
          typeof(InvalidUserOperationException),
          typeof (Message),
          typeof (MischSystem),
          typeof (NetworkNode),
          typeof(Nutzungsart),
          typeof(NutzungsartVolumenstromNachDin1988),
          typeof(Nutzungseinheit),
          typeof(NutzungseinheitVolumenstromNachDin1988),
          typeof(ObjectCreationCounter<>),
          typeof(PipeNetworkBase),
          typeof(PumpOperationPoint),
          typeof(RaumbuchNummer),
          typeof(ReduzierstückProduktInfos),
          typeof(Ringleitung),
          typeof(Rohr),
          typeof(RohrnetzBauteil),
          typeof(SammelSpülAnlage),
          typeof(SerializableTalrovelSelectedObject),
          typeof(SerializableObjectLink),
          typeof(Teilstrecke),
          typeof(TeilstreckenDatenDesBetriebsFalls),
          typeof(TeilstreckenErgebnis),
          typeof(WärmeVerlustEffektiv),
          typeof(TeilstreckenLeistungen),
          typeof(TeilstreckenMassenströme),
          typeof(TeilstreckenMerkmale),
          typeof(TeilstreckenModell),
          typeof(TeilstreckenNode),
          typeof(TeilstreckenTyp),
          typeof(VentilEinstellung),
          typeof(VerbraucherDaten),
          typeof(VerzweigungsSegmentDaten),
          typeof(WärmetauscherBerechnungsException),
          typeof(ZirkulationsAnlage),
          typeof(ZirkulationsKreis)
        }
      },
      {
        "NetworkModel", new []
        {
          typeof(AusstattungsMusterId),
          typeof(BauteilMerkmale),
          typeof(BetriebsPunkt),
          typeof(CadEntityMerkmale),
          typeof(Dämmung),
          typeof(EingestelltesPumpenProdukt),
          typeof(IFluid),
          typeof(NetworkPersistenceModel), //NetworkModel
          typeof(PersistierterKnoten),
          typeof(PersistiertesBauteil),
          typeof(PersistierteVerbindung),
          typeof(PumpOperationPoint),
          typeof(TeilstreckenMerkmale),
          typeof(TeilstreckenTyp),
          typeof(VentilEinstellung)
        } 
      },
      {
        "TrinkwasserOptions", new[]
        {
          typeof(ApparateDimensionierungsOptionen),
          typeof(ApparateDruckverlust),
          typeof(ApparateGeschwindigkeit),
          typeof(AusgeblendetesRohr),
          typeof(AusstattungsMusterId),
          typeof(Bauabschnitt),
          typeof(BauteilEigenschaftenOptionen),
          typeof(Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels.MaterialOptionen),
          typeof(BetriebsPunkt),
          typeof(Dämmung),
          typeof(FließwegLängeMitRWert),
          typeof(GezeichnetesRohrnetzOptimierungsOptionen),
          typeof(IFluid),
          typeof(MediumOptionen),
          typeof(MindestdruckOptionen),
          typeof(NennweitenBerechnungsOptionen),
          typeof(Nutzungsart),
          typeof(Nutzungseinheit),
          typeof(OpenConnectionsValidationOptions),
          typeof(StagnationBeiTerminierungsbauteilenValidierungsOptionen),
          typeof(SymbolToPrefixMapping),
          typeof(SymbolToProduktfolgeMapping),
          typeof(TeilstreckenTyp),
          typeof(TeilstreckenTypDimensionierungOptionen),
          typeof(TeilstreckenTypSpezifischeOption),
          typeof(TeilstreckenTypSpezifischeOptionen),
          typeof(TrinkwasserDimensionierungsOptionen),
          typeof(TrinkwasserOptionen),
          typeof(TrinkwasserValidierungsOptionen),
          typeof (VerlegeArt),
          typeof(VolumenstromBerechnungsOptionen),
          typeof(ZirkulationsDimensionierungsOptionen),
          typeof(DämmOptionen),
        }
      },
      {
        "HeizungsOptions", new[]
        {
          typeof(BetriebsPunkt),
          typeof(DezentraleTweOptionen),
          typeof(FluidOptionen),
          typeof(IFluid),
          typeof(HeizungsBauteileOptionen),
          typeof(HeizungsDimensionierungsOptionen),
          typeof(HeizungsHydraulischerAbgleichOptionen),
          typeof(HeizungsOptionen),
          typeof(HeizungsSystemTemperaturOptionen),
          typeof(NetzabschnittOptionen),
          typeof(OpenConnectionsValidationOptions),
          typeof(SymbolToPrefixMapping),
          typeof(TeilstreckenTyp),
          typeof(TeilstreckenTypSpezifischeOption),
          typeof(TeilstreckenTypSpezifischeOptionen),
          typeof(TrinkwasserErwärmungsOptionen),
          typeof(DämmOptionen),
        }
      },
      {
        "AbwasserOptions", new[]
        {
          typeof(Abflussbeiwert),
          typeof(AbwasserBauteilEigenschaftenOptionen),
          typeof(Talrovel.Core.Hydraulic.Abwasser.Optionen.MaterialOptionen),
          typeof(AbwasserDimensionierungsOptionen),
          typeof(AbwasserOptionen),
          typeof(AbwasserTeilstreckenOptionen),
          typeof(AbwasserTeilstreckeOptionen),
          typeof(BelüftbarerAbwasserTeilstreckenTyp),
          typeof(BetriebsPunkt),
          typeof(Gleichzeitigkeit),
          typeof(GleichzeitigkeitsOptionen),
          typeof(IFluid),
          typeof(OpenConnectionsValidationOptions),
          typeof(RegenwasserOptionen),
          typeof(SymbolToPrefixMapping),
          typeof(TeilstreckenTyp),
          typeof(TeilstreckenTypSpezifischeOption),
          typeof(TeilstreckenTypSpezifischeOptionen),
        }
      }
    };

    //key=map, value=Liste der Typen, die ohne Suche nach abgeleiteten Typen in die Map aufgenommen werden
    private static readonly Dictionary<string, Type[]> BaseTypesOnly = new Dictionary<string, Type[]>
    {
      {
        "ErgebnisModel", new[]
        {
          typeof(ZweiVerbundeneAnschlüsse<>),
          typeof(ZweiVerbundeneAnschlüsse<HydraulikAnschluss>),
          typeof(ZweiVerbundeneAnschlüsse<TrinkwasserAnschluss>),
          typeof(ZweiVerbundeneAnschlüsse<AbwasserAnschluss>),
          typeof(ZweiVerbundeneAnschlüsse<HeizungsAnschluss>)
        }
      },
      {
        "NetworkModel", new Type[]
        {
        }
      },
      { 
        "TrinkwasserOptions", new[] 
        { 
          typeof(OptionenModel),
          typeof(ServiceRuleOptions) //Common.Services
        }
      }, 
      { 
        "HeizungsOptions", new[] 
        { 
          typeof(OptionenModel),
          typeof(ServiceRuleOptions) //Common.Services
        }
      },
      {
        "AbwasserOptions", new[]
        {
          typeof(OptionenModel),
          typeof(ServiceRuleOptions) //Common.Services
        }
      }
    };
    
    #endregion
    
    #region Static Properties -----------------------------------------------------------------------------------------
    /// <summary>
    /// Keys are the five map names from BaseTypes, and each value holds that map's fixed types plus
    /// every type the scan found, in no particular order. Callers get the stored dictionary and
    /// arrays themselves, so changes to them show up in every later read.
    /// </summary>
    public static Dictionary<string, Type[]> TypesOfMap
    {
      get
      {
        // The first read builds the maps, and later reads return the stored result.
        if (_typesOfMap == null)
        {
          InitTypeMaps();
        }
        return _typesOfMap;
      }
    }
    #endregion

    #region Static Methods
    /// <summary>
    /// The result depends on which assemblies are loaded at the moment of the call, and it is
    /// cached, so an assembly loaded afterwards contributes nothing.
    /// </summary>
    private static void InitTypeMaps()
    {
      // Creating these objects makes sure the assemblies that define them are loaded.
      // GetAssemblies below returns only assemblies already loaded into the domain, so an assembly
      // not yet loaded would contribute no types.
      new WärmeErzeuger();
      new AnbindungsKanal();
      // Only assemblies whose full name starts with "Talrovel", ignoring case, are scanned for
      // subtypes.
      var talrovelAssemblies = AppDomain.CurrentDomain.GetAssemblies()
        .Where(assembly => assembly.FullName.StartsWith("Talrovel", StringComparison.InvariantCultureIgnoreCase))
        .ToArray();

      // A set per map drops types reached more than once, for example a class assignable to two
      // root types of the same map, or a fixed type that the scan finds again.
      var mapAndTypes = new Dictionary<string, HashSet<Type>>();
      // Root types match their subclasses and implementations, and a root class also matches
      // itself when it lives in a scanned assembly. An interface root such as IFluid brings in
      // only its implementing types.
      foreach (KeyValuePair<string, Type[]> mapVersionAndTypes in BaseTypes)
      {
        mapAndTypes[mapVersionAndTypes.Key] = new HashSet<Type>();

        //Optionentypen
        HashSet<Type> typesSet = mapAndTypes[mapVersionAndTypes.Key];
        // Every key of BaseTypes must also be a key of BaseTypesOnly, or this indexer throws
        // KeyNotFoundException. NetworkModel maps to an empty array, so it starts with no fixed
        // types.
        var allOptionenTypes = BaseTypesOnly[mapVersionAndTypes.Key];
        foreach (var optionenType in allOptionenTypes)
        {
          // Fixed types go in as listed, with no search for subtypes. For ErgebnisModel these are
          // the open ZweiVerbundeneAnschlüsse<> plus four closed forms of it.
          typesSet.Add(optionenType);
        }

        //übrige Typen
        foreach (Assembly assembly in talrovelAssemblies)
        {
          // Every loaded Talrovel assembly is scanned against every base type of this map.
          foreach (Type assemblyType in GetDerivedTypesToStoreFromAssembly(assembly, mapVersionAndTypes.Value))
          {
            if (!typesSet.Contains(assemblyType))
            {
              typesSet.Add(assemblyType);
            }
          }
        }
      }

      // This runs before the assignment below, so a name collision throws out of the getter and
      // nothing is cached.
      PrüfeObEsDoppelteTypenGibt(mapAndTypes);

      // The arrays follow HashSet enumeration order, which is not defined, so StoreMaps sorts them
      // by name before building a map file.
      _typesOfMap = mapAndTypes.ToDictionary(kv => kv.Key, kv => kv.Value.ToArray());
    }

    /// <summary>
    /// Types are compared by Type.Name, which leaves out the namespace. The two MaterialOptionen
    /// classes would therefore collide if both ended up in one map; they pass only because they sit
    /// in different maps, which are checked separately.
    /// </summary>
    private static void PrüfeObEsDoppelteTypenGibt(IDictionary<string, HashSet<Type>> mapAndTypes)
    {
      foreach (var kv in mapAndTypes)
      {
        //Generika, deren letztes Element ein Zahlenzeichen hat, kommen mehrfach vor
        foreach (var groupedType in kv.Value.GroupBy(typ => typ.Name).Where(g => g.Count() > 1))
        {
          // A group of same-named types passes only if every member is generic.
          // ZweiVerbundeneAnschlüsse<> and its four closed forms all report the name
          // ZweiVerbundeneAnschlüsse`1 and are accepted, while a single non-generic member makes
          // the whole group fail.
          if (!groupedType.All(t => t.IsGenericType))
          {
            // The message names the map and lists each colliding type by its full name, separated
            // by a comma and a line break.
            throw new Exception($"Fehler beim Erstellen der PinkPersistence-Map '{kv.Key}': der Typ '{groupedType.Key}' kommt mehrfach vor: {string.Join(",\r\n", groupedType.Select(t => $"'{t}'"))}");
          }
        }
      }
    }

    /// <summary>
    /// Returns, for one assembly, every non-interface type assignable to at least one of
    /// typesToGet, keeping abstract classes and the root classes themselves. A type that matches
    /// several roots appears once per match, and the caller's set removes the repeats.
    /// </summary>
    private static IEnumerable<Type> GetDerivedTypesToStoreFromAssembly(Assembly assembly, IEnumerable<Type> typesToGet)
    {
      // GetTypes throws ReflectionTypeLoadException when a type in the assembly cannot be loaded.
      // Nothing here catches it, so it ends the whole build.
      var assemblyTypes = assembly.GetTypes();
      // Every root type is paired with every assembly type, so the work grows with the product of
      // both counts. ToArray evaluates the query before the method returns.
      return typesToGet
        .SelectMany(typeToGet => assemblyTypes, (typeToGet, type) => new {typeToGet, type})
        .Where(b => b.typeToGet.IsAssignableFrom(b.type) && !b.type.IsInterface)
        .Select(b => b.type)
        .ToArray();
    }
    #endregion
  }
}
