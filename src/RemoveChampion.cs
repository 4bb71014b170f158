/// <summary>
/// An ability effect with no constructor setup; its check returns false and its trigger branches on
/// Targetting without acting.
/// </summary>
internal class RemoveChampion : AbilityEffect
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

  public RemoveChampion()
  {
  }
}
