// Stand-in for the host game.
namespace RimWorld;

using Verse;

public class Faction { public static Faction OfInsects; }
public class Hive : Thing { }
public class IncidentParms { public object target; public float points; }

public class IncidentDef : Def
{
    public string workerClass;
    public IncidentWorker Worker => (IncidentWorker)Activator.CreateInstance(Type.GetType(workerClass));
}

public abstract class IncidentWorker
{
    /// <summary>
    /// In RimWorld, CanFireNow also makes general checks of its own; this stub calls only
    /// CanFireNowSub.
    /// </summary>
    public bool CanFireNow(IncidentParms parms) => CanFireNowSub(parms);
    public bool TryExecute(IncidentParms parms) => TryExecuteWorker(parms);
    protected virtual bool CanFireNowSub(IncidentParms parms) => true;
    protected abstract bool TryExecuteWorker(IncidentParms parms);
    protected void SendStandardLetter(IncidentParms parms, LookTargets targets) => Console.WriteLine($"Letter at {targets.Target.Cell}");
}

public class IncidentWorker_Infestation { public static SimpleCurve PointsFactorCurve = new(); }

public static class HiveUtility { public static int TotalSpawnedHivesCount(Map map) => map.things.OfType<Hive>().Count(); }

public static class InfestationUtility
{
    public static void SpawnTunnels(int count, Map map, bool option1, bool option2, string tag, IntVec3 loc)
    {
        for (var i = 0; i < count; i++)
            GenSpawn.Spawn(new Hive(), loc, map);
    }
}

public static class ThingDefOf
{
    public static ThingDef ShipChunk = new(), ShipChunkIncoming = new() { thingClass = "Verse.Skyfaller" };
}

public static class SkyfallerMaker
{
    /// <summary>
    /// The inner def is ignored here; RimWorld's skyfaller is made holding a thing of that def.
    /// </summary>
    public static Skyfaller MakeSkyfaller(ThingDef skyfaller, ThingDef inner) => (Skyfaller)Activator.CreateInstance(Type.GetType(skyfaller.thingClass));
    public static void SpawnSkyfaller(ThingDef skyfaller, ThingDef inner, IntVec3 cell, Map map) => GenSpawn.Spawn(MakeSkyfaller(skyfaller, inner), cell, map);
}
