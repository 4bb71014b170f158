/// <summary>
/// An ability effect whose check returns false; its constructor adds handlers to AbilityObject's
/// static small and large icon events, and both handlers set the same large minus icon.
/// </summary>
public class Minus : AbilityEffect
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

  public Minus()
  {
    AbilityObject.smallIconNeeded += () => SetEffectIcon("icon_minus_large");
    AbilityObject.largeIconNeeded += () => SetEffectIcon("icon_minus_large");
  }
}
