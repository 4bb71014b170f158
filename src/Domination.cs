/*
 * Effect whose check always returns false and whose trigger does nothing. Its constructor fixes
 * the icon names in Icons, adding index 0 on the small event and index 1 on the large one.
 */
using UnityEngine;

class Domination : AbilityEffect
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
    public Domination()
    {
        Icons = new string[] { "icon_domination_small", "icon_domination_large" };
        AbilityObject.smallIconNeeded += () => SetEffectIcon(Icons[0]);
        AbilityObject.largeIconNeeded += () => SetEffectIcon(Icons[1]);
    }
}
