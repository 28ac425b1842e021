/*
 * Contracts for UI wrappers. Each exposes the engine component it wraps and a change or click
 * event; buttons can be clicked from code, images take sprites and texts take strings.
 */
#region

using System;

using UnityEngine;
using UnityEngine.UI;

#endregion

namespace WelbeVel.UI.Api
{
    public interface IButton
    {
        event Action OnClickedEvent;

        Button ButtonComponent { get; }

        void Click();
    }

    public interface IImage
    {
        event Action<string> OnValueChangedEvent;

        Image ImageComponent { get; }

        void SetSprite(Sprite sprite);
    }

    public interface IText
    {
        event Action<string> OnValueChangedEvent;

        Text TextComponent { get; }

        void SetText(string text);
    }

    public interface IToggle
    {
        event Action<bool> OnValueChangedEvent;

        Toggle ToggleComponent { get; }
    }
}
