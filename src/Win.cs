/// <summary>
/// An ability effect whose check returns false; its constructor stores small and large duel-win
/// icon names in Icons and subscribes to AbilityObject's static icon events, with each handler
/// setting the matching entry.
/// </summary>
public class Win : AbilityEffect
{
  public override bool CheckAbility() => false;

  public override void TriggerAbility()
  {
    switch (this.Targetting)
    {
      case AbilityEffect.Target.ME:
        break;
      case AbilityEffect.Target.OPP:
        break;
      case AbilityEffect.Target.ALL:
        break;
    }
  }

  public Win()
  {
    this.Icons = new string[2]
    {
      "icon_duel_win_small",
      "icon_duel_win_large"
    };
    AbilityObject.smallIconNeeded += () => SetEffectIcon(Icons[0]);
    AbilityObject.largeIconNeeded += () => SetEffectIcon(Icons[1]);
  }
}
