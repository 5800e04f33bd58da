/*
 * On impact, opens hiveCount infestation tunnels at its landing cell, then runs the normal
 * skyfaller impact.
 */
namespace InfestationDrop;

using RimWorld;
using Verse;

public class HiveDropSkyfaller : Skyfaller
{
    public int hiveCount = 1;

    protected override void Impact()
    {
        InfestationUtility.SpawnTunnels(hiveCount, Map, false, true, null, Position);
        base.Impact();
    }

    public override void ExposeData()
    {
        base.ExposeData();
        // A missing saved value loads as 1.
        Scribe_Values.Look(ref hiveCount, "hiveCount", 1);
    }
}
