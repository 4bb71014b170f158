/*
 * Effect whose check always returns true and whose trigger does nothing for any target. It
 * subscribes to no icon events, so its IconList stays empty.
 */
using UnityEngine;

class Aggression : AbilityEffect
{
    public override bool CheckAbility()
    {
        return true;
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
}
