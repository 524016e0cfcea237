/*
 * Writes one map file for each entry of PersistenceTypes.TypesOfMap. Reading that property runs
 * the assembly scan on first use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talrovel.Core.PinkPersistence;
using Talrovel.Core.PinkPersistence.Schema;

namespace Talrovel.Studio.Hydraulic.Persistence.Services
{
  #region using Directives

  #endregion

  /// <summary>
  /// Erstellt für jede Map aus <see cref="PersistenceTypes.TypesOfMap"/> mit Hilfe des PinkMapBuilders
  /// eine PinkMap-Datei ("Mapname.pinkmap") mit der zur Map gehörenden Version.
  /// </summary>
  public class PinkPersistenceMapsCreationService
  {
    public void StoreMaps(string mapPath)
    {
      foreach (var mapNameAndTypes in PersistenceTypes.TypesOfMap)
      {
        var mapFilePath = Path.Combine(mapPath, mapNameAndTypes.Key + ".pinkmap");
        // Sorting by simple name with the invariant culture gives the builder the same order on
        // every run, because the arrays come out of hash sets. GetMapVersion supplies the version
        // for this map name.
        var map = PinkMapBuilder.CreateMapForTypes(mapNameAndTypes.Value.OrderBy(t => t.Name, StringComparer.InvariantCulture).ToArray(), GetMapVersion(mapNameAndTypes.Key));
        map.WriteToFile(mapFilePath);
      }
    }

    private SemanticVersion GetMapVersion(string mapName)
    {
      switch (mapName)
      {
        case "ErgebnisModel":
          return new SemanticVersion(0, 0, 3117);
        case "NetworkModel":
          return new SemanticVersion(0, 0, 3101);
        case "TrinkwasserOptions":
          return new SemanticVersion(0, 0, 3101);
        case "HeizungsOptions":
          return new SemanticVersion(0, 0, 3100);
        case "AbwasserOptions":
          return new SemanticVersion(0, 0, 3100);
        default:
          // A map name without a case here stops StoreMaps with this exception, and files already
          // written for earlier maps stay on disk.
          throw new Talrovel.Core.PinkPersistence.Exceptions.PinkPersistanceException("Unbekannte Map: " + mapName);
      }
    }

    /// <summary>
    /// Creates the list for mapName on first use and adds type only if it is absent, using a linear
    /// Contains search.
    /// </summary>
    private void TryAddTypeToMap(Type type, string mapName, Dictionary<string, List<Type>> typesOfMap)
    {
      List<Type> typesInMap;
      if (!typesOfMap.TryGetValue(mapName, out typesInMap))
      {
        typesInMap = new List<Type>();
        typesOfMap[mapName] = typesInMap;
      }
      if (!typesInMap.Contains(type))
      {
        typesInMap.Add(type);
      }
    }
  }
}
