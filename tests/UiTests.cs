/*
 * Tests BackButtonController's stack of Escape callbacks, MSingleton's refusal of a second
 * instance, and MTransition's Show and Hide states played on the object's Animator.
 */
using System.Collections.Generic;
using MUI;
using UnityEngine;
using Xunit;

public class UiTests : SceneTest
{
    [Fact]
    public void EscapeRunsTheLastCallbackPushedAndWarnsWhenNoneIsLeft()
    {
        var backButton = new GameObject("BackButtonController").AddComponent<BackButtonController>();
        var ran = new List<string>();
        backButton.SetBackButtonAction(() => ran.Add("menu"));
        backButton.SetBackButtonAction(() => ran.Add("shop"));
        backButton.SetBackButtonAction(() => ran.Add("popup"));
        // Removing the last action pops popup, so the three Escapes run shop, then menu, and then
        // find nothing left and warn.
        backButton.RemoveLastAction();

        for (int i = 0; i < 3; i++)
        {
            Frame(backButton.gameObject, KeyCode.Escape);
            // Escape is released between presses, because a key held across frames counts as
            // pressed only on its first frame.
            Frame(backButton.gameObject);
        }

        Assert.Equal(new[] { "shop", "menu" }, ran);
        Assert.Contains("Warning: No callbacks for backbutton to use", log.ToString());
    }

    [Fact]
    public void ASecondSingletonIsDestroyedAndTheFirstStays()
    {
        var first = new GameObject("First").AddComponent<GameData>();
        var second = new GameObject("Second").AddComponent<GameData>();

        Assert.Same(first, GameData.Instance);
        Assert.True(first);
        // The implicit bool is false for a destroyed object, so the second instance is expected to
        // be destroyed.
        Assert.False(second);
        Assert.Contains("Error: MSingleton: Cant create another instance Second", log.ToString());
    }

    [Fact]
    public void ShowAndHidePlayTheirStatesUntilTheTransitionIsDone()
    {
        var menu = new GameObject("Menu");
        menu.AddComponent<Animator>();
        var transition = menu.AddComponent<MTransition>();

        transition.Show();
        Assert.True(transition.isInTransition);
        // The test ends the transition itself; the stub Animator plays no clip that could end it.
        transition.OnTransitionDone();
        Assert.False(transition.isInTransition);
        transition.Hide();

        Assert.True(transition.isInTransition);
        Assert.Equal("Animator on Menu plays Show\nAnimator on Menu plays Hide\n", log.ToString());
    }
}
