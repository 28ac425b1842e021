namespace WelbeVel.UI.Api
{
    using System;

    /// <summary>
    /// One popup as built: its name, its parts in the order they were added, and the callback
    /// that receives the pressed button's type and result.
    /// </summary>
    public class PopupData
    {
        #region Constructors
        public PopupData(string name, PopupButtonData[] buttons, PopupImageData[] images, PopupLabelData[] labels)
        {
            this.Name = name;
            this.Buttons = buttons;
            this.Images = images;
            this.Labels = labels;
        }
        #endregion Constructors

        #region Properties
        public string Name { get; private set; }

        public PopupButtonData[] Buttons { get; private set; }

        public PopupImageData[] Images { get; private set; }

        public PopupLabelData[] Labels { get; private set; }

        public Action<PopupButtonType, PopupResultType> Callback { get; private set; }
        #endregion Properties

        #region Public methods
        public void SetCallback(Action<PopupButtonType, PopupResultType> callback)
        {
            this.Callback = callback;
        }
        #endregion Public methods
    }
}
