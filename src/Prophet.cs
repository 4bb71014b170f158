/// <summary>
/// An ability effect whose check returns false; its icon handlers build the name from Colored, read
/// when the event fires rather than at construction, and keep the case of its text.
/// </summary>
internal class Prophet : AbilityEffect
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

  public Prophet()
  {
    AbilityObject.smallIconNeeded += () => SetEffectIcon("icon_prophet_" + Colored.ToString() + "_small");
    AbilityObject.largeIconNeeded += () => SetEffectIcon("icon_prophet_" + Colored.ToString() + "_large");
  }
}
