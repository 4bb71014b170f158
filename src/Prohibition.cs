/// <summary>
/// An ability effect whose check returns false; its constructor stores small and large prohibition
/// icon names in Icons and subscribes to AbilityObject's static icon events, with each handler
/// setting the matching entry.
/// </summary>
internal class Prohibition : AbilityEffect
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

  public Prohibition()
  {
    this.Icons = new string[2]
    {
      "icon_prohibition_small",
      "icon_prohibition_large"
    };
    AbilityObject.smallIconNeeded += () => SetEffectIcon(Icons[0]);
    AbilityObject.largeIconNeeded += () => SetEffectIcon(Icons[1]);
  }
}
