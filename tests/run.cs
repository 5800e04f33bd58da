/*
 * Checks the InfestationDrop incident end to end: it must not fire until the insect faction
 * exists, must drop one skyfaller with 2 hives at 440 points, must leave 2 hives after impact, and
 * must keep hiveCount through a save and load.
 */
#:project ../src
using InfestationDrop;
using RimWorld;
using Verse;

var passed = 0;
void Check(string job, bool ok) => passed += ok ? 1 : throw new Exception($"{job} failed");

var map = new Map();
var parms = new IncidentParms { target = map, points = 440 };
var worker = DefDatabase<IncidentDef>.GetNamed("InfestationDrop").Worker;
Check("can-fire", !worker.CanFireNow(parms));
Faction.OfInsects = new Faction();
Check("can-fire", worker.CanFireNow(parms));
worker.TryExecute(parms);
var hiveDrop = map.things.OfType<HiveDropSkyfaller>().SingleOrDefault();
Check("fire", hiveDrop?.hiveCount == 2);
hiveDrop!.Tick();
Check("impact", HiveUtility.TotalSpawnedHivesCount(map) == 2);
hiveDrop.ExposeData();
// With loading set, this ExposeData reads back what the earlier call stored.
Scribe_Values.loading = true;
var loaded = new HiveDropSkyfaller();
loaded.ExposeData();
Check("save and load", loaded.hiveCount == 2);
Console.WriteLine($"{passed} passed, 0 failed");
