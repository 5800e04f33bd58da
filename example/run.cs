/*
 * Fires the InfestationDrop incident at the points given as the first argument, lands each
 * skyfaller with one tick, then lists every thing on the map.
 */
#:project ../src
// Does the host's part.
using RimWorld;
using Verse;

var map = new Map();
var parms = new IncidentParms { target = map, points = float.Parse(args[0]) };
var worker = DefDatabase<IncidentDef>.GetNamed("InfestationDrop").Worker;
Faction.OfInsects = new Faction();
Console.WriteLine($"Fired: {worker.CanFireNow(parms) && worker.TryExecute(parms)}");
// ToList copies the skyfallers first, because each Tick removes one from map.things and adds
// another.
foreach (var skyfaller in map.things.OfType<Skyfaller>().ToList())
    skyfaller.Tick();
foreach (var thing in map.things)
    Console.WriteLine($"{thing.GetType().Name} at {thing.Position}");
