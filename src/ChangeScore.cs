/*
 * Effect whose check always returns false and whose trigger does nothing for any target. Icon
 * names use the absolute NumVal at firing time, so NumVal -1 gives icon_score_1_small and then
 * icon_score_1_large.
 */
using System;
using UnityEngine;

class ChangeScore : AbilityEffect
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
    public ChangeScore()
    {
        AbilityObject.smallIconNeeded += () => SetEffectIcon("icon_score_" + Math.Abs(NumVal).ToString() + "_small");
        AbilityObject.largeIconNeeded += () => SetEffectIcon("icon_score_" + Math.Abs(NumVal).ToString() + "_large");
    }
}
