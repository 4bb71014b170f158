/*
 * Effect whose check always returns false and whose trigger does nothing for any target. Its icon
 * names use the absolute NumVal read when the events fire, so NumVal -3 and NumVal 3 both give
 * icon_points_3_small and icon_points_3_large.
 */
using System;
using UnityEngine;

class ChangePoints : AbilityEffect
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
    public ChangePoints()
    {
        AbilityObject.smallIconNeeded += () => SetEffectIcon("icon_points_" + System.Math.Abs(NumVal).ToString() + "_small");
        AbilityObject.largeIconNeeded += () => SetEffectIcon("icon_points_" + System.Math.Abs(NumVal).ToString() + "_large");
    }
}
