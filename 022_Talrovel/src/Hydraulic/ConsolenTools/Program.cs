/*
 * A console entry point that loads a drinking-water, heating or waste-water network from a file,
 * sizes it and prints each calculated section. The arguments are checked first. A Unity container
 * is then prepared by the BootStrapper, which loads the minimum required plug-ins from the
 * program's own directory. After that the matching load-and-calculate service runs. The exit code
 * is 1 for bad arguments, 2 for any exception during loading or calculation, and 0 on success.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Talrovel.Core.Hydraulic.Abwasser.Model;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Hydraulic.ConsolenTools.Services;
using Microsoft.Practices.Unity;

namespace Talrovel.Hydraulic.ConsolenTools
{
  /// <summary>
  /// Talrovel.Hydraulic.ConsolenTools.exe trinkwasser|heizung|abwasser &lt;Datei&gt; [PLZ]: loads the project archive and
  /// its .network file and prints the calculated sections; the postcode of a waste-water project gives its rainfall.
  /// </summary>
  public static class Program
  {
    public static int Main(string[] args)
    {
      // The trade is read only when there are two or three arguments. With any other count it
      // stays null and fails the check below.
      var gewerk = args.Length == 2 || args.Length == 3 ? args[0].ToLowerInvariant() : null;
      // && binds tighter than ||, so this rejects an unknown trade, and also a third argument for
      // any trade except abwasser. For example, "heizung netz.zip 12345" is rejected with exit
      // code 1.
      if (gewerk != "trinkwasser" && gewerk != "heizung" && gewerk != "abwasser" || args.Length == 3 && gewerk != "abwasser")
      {
        Console.WriteLine("Aufruf: Talrovel.Hydraulic.ConsolenTools.exe trinkwasser|heizung|abwasser <Datei> | abwasser <Datei> <PLZ>");
        return 1;
      }

      var unityContainer = new UnityContainer();
      var bootStrapper = new BootStrapper(unityContainer);
      // Plug-ins are looked up next to the executing assembly, not in the working directory.
      var directory = Path.GetDirectoryName(typeof(Program).Assembly.Location);
      bootStrapper.PluginService.PluginLoaded += (s, e) =>
      {
        // A plug-in that fails to load is only reported; the run carries on.
        if (e.Error != null) Console.WriteLine($"Plug-in nicht geladen: {e.AssemblyName}: {e.Error.Message}");
      };
      foreach (var plugin in BootStrapper.MinimumRequiredPlugins)
      {
        bootStrapper.PluginService.LoadPlugins(Assembly.LoadFrom(Path.Combine(directory, plugin)));
      }

      // Everything from loading to printing is inside the try block, so any failure prints only
      // the exception message and returns 2.
      try
      {
        IAuslegungsErgebnis ergebnis;
        switch (gewerk)
        {
          case "trinkwasser":
          {
            var service = new TrinkwasserLadenUndBerechnungsService(unityContainer);
            service.LoadNetwork(args[1], out var network, out var merkmale);
            ergebnis = service.DimensioniereNetzwerk(network, merkmale);
            break;
          }
          case "heizung":
          {
            var service = new HeizungsLadenUndBerechnungsService(unityContainer);
            service.LoadNetwork(args[1], out var network, out var merkmale);
            ergebnis = service.DimensioniereNetzwerk(network, merkmale);
            break;
          }
          default:
          {
            var service = new AbwasserLadenUndBerechnungsService(unityContainer);
            service.LoadNetwork(args[1], out var network, out var merkmale);
            // Only a third argument, the postcode, is passed on to the waste-water sizing.
            ergebnis = args.Length == 3 ? service.DimensioniereNetzwerk(network, merkmale, args[2]) : service.DimensioniereNetzwerk(network, merkmale);
            // The result is cast to the waste-water result to read its rainfall. "-" is printed
            // when the rainfall is null.
            Console.WriteLine($"Regenspende: {((IAbwasserAuslegungsErgebnis)ergebnis).Regenspende?.ToString() ?? "-"}");
            break;
          }
        }
        Print(ergebnis.Teilstrecken);
        return 0;
      }
      catch (Exception e)
      {
        Console.WriteLine(e.Message);
        return 2;
      }
    }

    private static void Print(IEnumerable<Core.Hydraulic.Teilstrecken.Teilstrecke> teilstrecken)
    {
      foreach (var ts in teilstrecken)
      {
        // A fixed section type takes precedence over the type taken from the drawing, and "-" is
        // printed when neither is set. The length uses the invariant culture, so it always has a
        // decimal point.
        Console.WriteLine($"Teilstrecke {ts.TeilstreckenId}: Nr. {ts.Merkmale.TeilstreckenNummer}, Typ {(ts.Merkmale.FestgelegterTeilstreckenTyp ?? ts.Merkmale.TeilstreckenTypAusZeichnung)?.ToString() ?? "-"}, " +
                          $"Medium {ts.Medium}, Länge {ts.Länge.InMeter.ToString(CultureInfo.InvariantCulture)} m, Bauteile {string.Join(" ", ts.Bauteile.Select(b => b.ObjectId))}");
      }
    }
  }
}
