/*
 * Effect whose check always returns false and whose trigger does nothing for any target. Each
 * firing of the icon events appends the fixed small and then large trick icons to its IconList.
 */
using UnityEngine;

class DumpTrick : AbilityEffect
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
    public DumpTrick()
    {
        AbilityObject.smallIconNeeded += () => SetEffectIcon("icon_card_trick_small");
        AbilityObject.largeIconNeeded += () => SetEffectIcon("icon_card_trick_large");
    }
}
