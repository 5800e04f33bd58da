/*
 * Drops an insect hive skyfaller onto a map with a few ship chunks landing near it. The landing
 * cell is searched outward from the map center with effectively no distance limit, both in the
 * can-fire check and on execution. Threat points set how many hives it opens on impact.
 */
namespace InfestationDrop;

using RimWorld;
using UnityEngine;
using Verse;

public class IncidentWorker_InfestationDrop : IncidentWorker
{
    /// <summary>
    /// Weights for the total drop count, including the hive skyfaller: one object is most likely
    /// and four least likely.
    /// </summary>
    private static readonly Pair<int, float>[] CountChance =
    [
        new Pair<int, float>(1, 1.0f),
        new Pair<int, float>(2, 0.95f),
        new Pair<int, float>(3, 0.7f),
        new Pair<int, float>(4, 0.4f)
    ];

    private int RandomCountToDrop => CountChance.RandomElementByWeight(x => x.Second).First;

    protected override bool CanFireNowSub(IncidentParms parms)
    {
        if (!base.CanFireNowSub(parms))
            return false;
        var map = (Map)parms.target;
        if (Faction.OfInsects == null)
            return false;
        if (HiveUtility.TotalSpawnedHivesCount(map) >= 30)
            return false;
        return TryFindDropCell(map.Center, map, 999999, out _);
    }

    protected override bool TryExecuteWorker(IncidentParms parms)
    {
        var map = (Map)parms.target;
        if (!TryFindDropCell(map.Center, map, 999999, out var pos))
            return false;
        // Example: 440 points and a curve factor of 1 give 2 hives. A result of 2.5 rounds to 2 or
        // 3 at random. The count is never below 1.
        var hiveCount = Mathf.Max(GenMath.RoundRandom(parms.points * IncidentWorker_Infestation.PointsFactorCurve.Evaluate(parms.points) / 220f), 1);
        SpawnHiveSkyfaller(pos, map, hiveCount, RandomCountToDrop);
        SendStandardLetter(parms, new LookTargets(new TargetInfo(pos, map)));
        Find.TickManager.slower.SignalForceNormalSpeedShort();
        return true;
    }

    private static void SpawnHiveSkyfaller(IntVec3 pos, Map map, int hiveCount, int countToDrop)
    {
        var skyfaller = (HiveDropSkyfaller)SkyfallerMaker.MakeSkyfaller(
            DefDatabase<ThingDef>.GetNamed("HiveDropIncoming"), ThingDefOf.ShipChunk);
        skyfaller.hiveCount = hiveCount;
        GenSpawn.Spawn(skyfaller, pos, map);
        // A chunk is skipped when no cell within 5 of the hive can be found for it.
        for (var i = 0; i < countToDrop - 1; i++)
            if (TryFindDropCell(pos, map, 5, out var chunkCell))
                SkyfallerMaker.SpawnSkyfaller(ThingDefOf.ShipChunkIncoming, ThingDefOf.ShipChunk, chunkCell, map);
    }

    private static bool TryFindDropCell(IntVec3 nearLoc, Map map, int maxDist, out IntVec3 pos)
    {
        return CellFinderLoose.TryFindSkyfallerCell(ThingDefOf.ShipChunkIncoming, map,
            ThingDefOf.ShipChunk.terrainAffordanceNeeded, out pos, 10, nearLoc, maxDist);
    }
}
