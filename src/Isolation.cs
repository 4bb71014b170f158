/// <summary>
/// An ability effect whose check returns false; its constructor stores a small and a large icon
/// name in Icons and adds handlers to AbilityObject's static icon events, each setting the matching
/// name.
/// </summary>
internal class Isolation : AbilityEffect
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

  public Isolation()
  {
    this.Icons = new string[2]
    {
      "icon_isolation_small",
      "icon_isolation_large"
    };
    AbilityObject.smallIconNeeded += () => SetEffectIcon(Icons[0]);
    AbilityObject.largeIconNeeded += () => SetEffectIcon(Icons[1]);
  }
}
