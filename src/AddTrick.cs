/*
 * Effect whose check always returns false and whose trigger does nothing for any target. Its
 * constructor subscribes to both icon events, appending the fixed small and then large trick icons
 * to IconList each time they fire.
 */
using UnityEngine;

class AddTrick : AbilityEffect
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
    public AddTrick()
    {
        AbilityObject.smallIconNeeded += () => SetEffectIcon("icon_card_trick_small");
        AbilityObject.largeIconNeeded += () => SetEffectIcon("icon_card_trick_large");
    }
}
