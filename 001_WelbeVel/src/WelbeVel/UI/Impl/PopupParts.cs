namespace WelbeVel.UI.Impl
{
    using System.Collections.Generic;

    using UnityEngine;
    using UnityEngine.UI;

    using WelbeVel.UI.Api;

    /// <summary>
    /// The popup on screen: its data and the parts that PopupQueue filled it with, in the order of
    /// the data.
    /// </summary>
    public class PopupBase : MonoBehaviour
    {
        #region Properties
        public PopupData Data { get; set; }

        public List<PopupButton> Buttons { get; } = new List<PopupButton>();

        public List<PopupImage> Images { get; } = new List<PopupImage>();

        public List<PopupLabel> Labels { get; } = new List<PopupLabel>();
        #endregion Properties
    }

    /// <summary>
    /// A popup button showing its label in the label's colour; a press runs the button's own
    /// callback, then OnClickedEvent.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class PopupButton : ButtonBase
    {
        public PopupButtonData Data { get; private set; }

        /// <summary>
        /// The background image, then the icon, each when the data has one: PopupQueue fills them
        /// from its image pool as children of the button.
        /// </summary>
        public List<PopupImage> Images { get; } = new List<PopupImage>();

        public void Set(PopupButtonData data)
        {
            this.Data = data;
            Text text = this.GetComponent<Text>();
            text.text = data.LabelData != null ? data.LabelData.Message : data.Name;
            text.color = data.LabelData != null ? data.LabelData.Color : Color.black;
        }

        protected override void OnClick()
        {
            if (this.Data != null && this.Data.Callback != null)
            {
                this.Data.Callback();
            }
        }
    }

    public class PopupImage : ImageBase
    {
        public void Set(PopupImageData data)
        {
            this.SetSprite(data.Sprite);
            this._image.color = data.Color;
        }
    }

    public class PopupLabel : TextBase
    {
        public void Set(PopupLabelData data)
        {
            this.SetText(data.Message);
            this._text.color = data.Color;
        }
    }
}
