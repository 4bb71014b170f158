using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTests
{
    // The scene's statics last for the whole run, as in one play session, so it is built once.
    static readonly Scene shared = new Scene();
    readonly Scene scene = shared;

    [Fact]
    public void DatabaseHoldsThe34Cards()
    {
        Assert.Equal(34, CharacterCardDatabase.cardList.Count);
        Assert.Equal(Enumerable.Range(0, 34), CharacterCardDatabase.cardList.Select(c => (int)c.cardID));
        var card = CharacterCardDatabase.cardList[0];
        Assert.Equal("Agent Lubro_Jon Arden", card.cardImage.name);
        Assert.IsType<Isolation>(card.cardAbility_1.resolutionAbilities.Single());
    }
}
