// Stand-in for the host game.
namespace Verse;

using System.Xml.Linq;
using System.Xml.Serialization;

public record struct IntVec3(int x, int z);
public record Pair<T1, T2>(T1 First, T2 Second);
public record TargetInfo(IntVec3 Cell, Map Map);
public record LookTargets(TargetInfo Target);
public class Def { public string defName; }
public class ThingDef : Def { public string thingClass; public object terrainAffordanceNeeded; }

public static class DefDatabase<T> where T : Def
{
    public static T GetNamed(string defName) => Directory.GetFiles("Defs", "*.xml")
        .SelectMany(f => XDocument.Load(f).Root.Elements(typeof(T).Name))
        .Select(e => (T)new XmlSerializer(typeof(T)).Deserialize(e.CreateReader()))
        .First(d => d.defName == defName);
}

public class Thing { public Map Map; public IntVec3 Position; public virtual void ExposeData() { } }

public class Skyfaller : Thing
{
    /// <summary>
    /// One tick lands it here; RimWorld's skyfaller falls over many ticks first.
    /// </summary>
    public void Tick() => Impact();

    // Its ship chunk takes its place.
    protected virtual void Impact()
    {
        Map.things.Remove(this);
        GenSpawn.Spawn(new Thing(), Position, Map);
    }
}

public class Map { public int size = 250; public List<Thing> things = []; public IntVec3 Center => new(size / 2, size / 2); }

public static class GenSpawn
{
    public static void Spawn(Thing thing, IntVec3 cell, Map map)
    {
        thing.Position = cell;
        thing.Map = map;
        map.things.Add(thing);
    }
}

public static class CellFinderLoose
{
    /// <summary>
    /// This stub returns nearLoc unchecked and fails only when the map is too small for
    /// minDistToEdge; RimWorld searches for a valid cell.
    /// </summary>
    public static bool TryFindSkyfallerCell(ThingDef skyfaller, Map map, object affordance, out IntVec3 cell, int minDistToEdge, IntVec3 nearLoc, int maxDist)
    {
        cell = nearLoc;
        return map.size > 2 * minDistToEdge;
    }
}

/// <summary>
/// This stub always gives 1, whatever the curve's points; RimWorld's SimpleCurve interpolates
/// between them.
/// </summary>
public class SimpleCurve { public float Evaluate(float x) => 1; }

public static class GenMath { public static int RoundRandom(float f) => (int)MathF.Floor(f + Random.Shared.NextSingle()); }

public static class GenCollection
{
    public static T RandomElementByWeight<T>(this IEnumerable<T> items, Func<T, float> weight)
    {
        var r = Random.Shared.NextSingle() * items.Sum(weight);
        return items.FirstOrDefault(x => (r -= weight(x)) < 0, items.Last());
    }
}

public static class Scribe_Values
{
    public static bool loading;
    public static Dictionary<string, object> saved = [];

    public static void Look<T>(ref T value, string label, T defaultValue)
    {
        if (!loading)
            saved[label] = value;
        else
            value = saved.TryGetValue(label, out var v) ? (T)v : defaultValue;
    }
}

public static class Find { public static TickManager TickManager = new(); }
public class TickManager { public TimeSlower slower = new(); }
public class TimeSlower { public void SignalForceNormalSpeedShort() => Console.WriteLine("Speed: normal"); }
