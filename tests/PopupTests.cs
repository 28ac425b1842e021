/*
 * Shows popups through the static PopupHandler and reads them back from StandIn.Scene. Shown
 * advances one step and returns the single active PopupBase, and Texts flattens its labels and
 * buttons for comparison. Further tests cover callback and event order, queueing a second popup,
 * showing after StandIn.Reset, button images, PopupBuilder defaults for null parts, and how
 * ToggleBase listens.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using WelbeVel.UI.Api;
using WelbeVel.UI.Impl;
using Xunit;

/// <summary>Popups through PopupHandler, and the UI bases.</summary>
public class PopupTests
{
    /// <summary>
    /// One step lets the queued popup appear; Single fails if none, or more than one, is active.
    /// </summary>
    private static PopupBase Shown()
    {
        StandIn.Run(StandIn.Step);
        return StandIn.Scene.Select(g => g.GetComponent<PopupBase>()).Single(p => p != null && p.gameObject.activeSelf);
    }

    private static string[] Texts(PopupBase popup)
    {
        // Labels come first, then the button captions, in the order the popup holds them.
        return popup.Labels.Select(l => l.TextComponent.text).Concat(popup.Buttons.Select(b => b.GetComponent<UnityEngine.UI.Text>().text)).ToArray();
    }

    [Fact]
    public void AYesNoPopupShowsAndAnswersYes()
    {
        List<string> calls = new List<string>();
        // These handlers are static, so the test clears them at its end.
        PopupHandler.OnPopupShowEvent = (name, button, result) => calls.Add("show event " + name + " " + button + " " + result);
        PopupHandler.OnPopupHideEvent = name => calls.Add("hide event " + name);

        PopupHandler.Show(PopupBuilder.DefaultYesNoPopup(() => calls.Add("yes"), () => calls.Add("no"), "Clean up?", "The room is messy."),
                          (button, result) => calls.Add(button + " " + result));
        PopupBase popup = Shown();
        Assert.Equal(new[] { "Clean up?", "The room is messy.", "Yes", "No" }, Texts(popup));

        popup.Buttons[0].ButtonComponent.onClick.Invoke();

        // Clicking Yes runs the button callback, then the result passed to Show, then the show
        // event and the hide event.
        Assert.Equal(new[] { "yes", "Yes Accepted", "show event Default - YesNo Yes Accepted", "hide event Default - YesNo" }, calls);
        Assert.False(popup.gameObject.activeSelf);
        PopupHandler.OnPopupShowEvent = null;
        PopupHandler.OnPopupHideEvent = null;
    }

    [Fact]
    public void ASecondPopupWaitsForTheFirstToBeAnswered()
    {
        List<string> answers = new List<string>();
        // The second Show is issued while the first is open, so only the first appears until it is
        // answered.
        PopupHandler.Show(PopupBuilder.DefaultYesNoPopup(null, null, "First", ""), (button, result) => answers.Add("first " + button));
        PopupHandler.Show(new PopupBuilder().SetPopupName("Second").AddButton(null, PopupButtonType.Oke).AddLabel(PopupLabelType.Title, "Second", Color.black),
                          (button, result) => answers.Add("second " + result));

        PopupBase first = Shown();
        Assert.Equal("First", first.Labels[0].TextComponent.text);
        // Buttons[1] is No on the default yes/no popup.
        first.Buttons[1].Click();

        PopupBase second = Shown();
        Assert.Equal(new[] { "Second", "OK" }, Texts(second));
        second.Buttons[0].Click();

        Assert.Equal(new[] { "first No", "second Accepted" }, answers);
        Assert.DoesNotContain(StandIn.Scene.Select(g => g.GetComponent<PopupBase>()), p => p != null && p.gameObject.activeSelf);
    }

    [Fact]
    public void APopupShowsAndAnswersAfterALevelChange()
    {
        List<string> answers = new List<string>();
        PopupHandler.Show(PopupBuilder.DefaultOkePopup(null, "Before", ""), (button, result) => answers.Add("before " + result));
        Shown().Buttons[0].Click();

        // The reset stands in for a level change; the handler must still show and answer popups
        // afterwards.
        StandIn.Reset();
        PopupHandler.Show(PopupBuilder.DefaultOkePopup(null, "After", ""), (button, result) => answers.Add("after " + result));
        PopupBase popup = Shown();
        // An empty description still gives an empty label, followed by the OK caption.
        Assert.Equal(new[] { "After", "", "OK" }, Texts(popup));
        popup.Buttons[0].Click();

        Assert.Equal(new[] { "before Accepted", "after Accepted" }, answers);
    }

    [Fact]
    public void AButtonShowsItsLabelColourImageAndIcon()
    {
        Color red = new Color(1, 0, 0, 1);
        Sprite background = new Sprite("background");
        Sprite icon = new Sprite("icon");
        PopupHandler.Show(new PopupBuilder().SetPopupName("Shop").AddButton("Buy", PopupButtonType.Custom, PopupResultType.Accepted, null,
                              new PopupLabelData(PopupLabelType.Description, "Buy", red),
                              new PopupImageData(PopupImageType.Background, background, Color.white),
                              new PopupImageData(PopupImageType.Icon, icon, red)), null);

        PopupButton button = Shown().Buttons.Single();
        Assert.Equal(("Buy", red), (button.GetComponent<UnityEngine.UI.Text>().text, button.GetComponent<UnityEngine.UI.Text>().color));
        Assert.Equal(new[] { background, icon }, button.Images.Select(i => i.ImageComponent.sprite));
        Assert.Equal(new[] { Color.white, red }, button.Images.Select(i => i.ImageComponent.color));
        // Both images are parented to the button.
        Assert.All(button.Images, i => Assert.Same(button.transform, i.transform.parent));

        PopupImage shownIcon = button.Images[1];
        // After the click the button's image list is empty and the icon it showed is inactive.
        button.Click();
        Assert.Empty(button.Images);
        Assert.False(shownIcon.gameObject.activeSelf);
    }

    [Fact]
    public void PopupBuilderTurnsNullPartsIntoDefaults()
    {
        System.Action callback = () => { };
        PopupData data = new PopupBuilder().AddButton((PopupButtonData)null).AddButton(callback, PopupButtonType.Custom)
            .AddImage((PopupImageData)null).AddLabel((PopupLabelData)null).Build();

        // A null button becomes a Custom button, and a null label gets an empty message.
        Assert.Equal(new[] { PopupButtonType.Custom, PopupButtonType.Custom }, data.Buttons.Select(b => b.ButtonType));
        Assert.Same(callback, data.Buttons[1].Callback);
        Assert.NotNull(data.Images.Single());
        Assert.Equal("", data.Labels.Single().Message);
    }

    [Fact]
    public void ButtonClickRunsOnClickThenTheClickedEvent()
    {
        List<string> calls = new List<string>();
        PopupButton button = new GameObject("Button").AddComponent<PopupButton>();
        button.Set(new PopupButtonData(() => calls.Add("OnClick")));
        button.OnClickedEvent += () => calls.Add("OnClickedEvent");

        // Click() and the Unity onClick both run the data's OnClick first and then OnClickedEvent.
        button.Click();
        button.ButtonComponent.onClick.Invoke();

        Assert.Equal(new[] { "OnClick", "OnClickedEvent", "OnClick", "OnClickedEvent" }, calls);
    }

    /// <summary>
    /// Counts calls to OnValueChanged so the test can see when ToggleBase is listening.
    /// </summary>
    private sealed class CountingToggle : ToggleBase
    {
        public int Changes;

        protected override void OnValueChanged(bool isOn)
        {
            Changes++;
        }
    }

    [Fact]
    public void SetStateDetachesAndAttachesAToggleBaseListeners()
    {
        CountingToggle toggle = new GameObject("Toggle").AddComponent<CountingToggle>();
        List<bool> events = new List<bool>();
        toggle.OnValueChangedEvent += events.Add;

        // This first change is counted and raised as true; after SetState(false), setting isOn to
        // false is not counted and the component is disabled.
        toggle.ToggleComponent.isOn = true;
        toggle.SetState(false);
        toggle.ToggleComponent.isOn = false;
        Assert.Equal((1, false, false), (toggle.Changes, toggle.State, toggle.enabled));

        // After Toggle, a change is counted again, the state is true and the component is enabled;
        // the events list holds the two true values.
        toggle.Toggle();
        toggle.ToggleComponent.isOn = true;
        Assert.Equal((2, true, true), (toggle.Changes, toggle.State, toggle.enabled));
        Assert.Equal(new[] { true, true }, events);
    }
}
