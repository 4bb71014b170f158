/*
 * Effect whose check always returns false and whose trigger does nothing. Its icons are named from
 * SelectedStat in lower case when the events fire; for example, Stat.Karma gives
 * icon_stats_karma_small and then icon_stats_karma_large.
 */
using System;
using UnityEngine;

public class HaveParameter : AbilityEffect
{
    public override bool CheckAbility()
    {
        return false;
    }

    public override void TriggerAbility()
    {
        switch (Targetting)
        {
            case Target.ME:
                break;
            case Target.OPP:
                break;
            case Target.ALL:
                break;
            default:
                break;
        }
    }
    public HaveParameter()
    {
        AbilityObject.smallIconNeeded += () => SetEffectIcon("icon_stats_" + SelectedStat.ToString().ToLower() + "_small");
        AbilityObject.largeIconNeeded += () => SetEffectIcon("icon_stats_" + SelectedStat.ToString().ToLower() + "_large");
    }
}
