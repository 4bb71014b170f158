/*
 * Effect whose check always returns false and whose trigger does nothing. It adds small and large
 * champion icons named from Colored, and AbilityObject shows the small one after a multiplier sign
 * unless Colored is Card.Color.Any.
 */
using System;
using UnityEngine;

public class ForEachChampion : AbilityEffect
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
    public ForEachChampion()
    {
        AbilityObject.smallIconNeeded += () => SetEffectIcon("icon_champion_" + Colored.ToString().ToLower() + "_small");
        AbilityObject.largeIconNeeded += () => SetEffectIcon("icon_champion_" + Colored.ToString().ToLower() + "_large");
    }
}
