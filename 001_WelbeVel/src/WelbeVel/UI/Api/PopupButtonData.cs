/*
 * Describes one popup button as data that only the constructors set. The static helpers make the
 * stock Yes, No, Close and OK buttons, each with a black description label whose message is the
 * button's name. PopupButton.Set shows that label's message and colour, or Name in black when
 * there is no label.
 */
namespace WelbeVel.UI.Api
{
    using System;

    using UnityEngine;

    /// <summary>
    /// One popup button: its type, the result it answers, the callback run when it is pressed, and
    /// its label, background image and icon.
    /// </summary>
    public class PopupButtonData
    {
        #region Constructors
        /// <summary>
        /// A Custom button that answers None, with no callback, name, images or label.
        /// </summary>
        public PopupButtonData() : this(null)
        {
        }

        /// <summary>
        /// A plain button that holds only the callback.
        /// </summary>
        public PopupButtonData(Action callback) : this(null, PopupButtonType.Custom, PopupResultType.None, callback, null, null, null)
        {
        }

        /// <summary>
        /// Any data argument may be null. PopupQueue makes images only for a non-null ImageData or
        /// IconData.
        /// </summary>
        public PopupButtonData(string name, PopupButtonType buttonType, PopupResultType resultType, Action callback, PopupImageData imageData, PopupLabelData labelData, PopupImageData iconData)
        {
            this.Name = name;
            this.ButtonType = buttonType;
            this.ResultType = resultType;
            this.Callback = callback;
            this.ImageData = imageData;
            this.LabelData = labelData;
            this.IconData = iconData;
        }
        #endregion Constructors

        #region Properties
        public string Name { get; private set; }

        public PopupButtonType ButtonType { get; private set; }

        public PopupResultType ResultType { get; private set; }

        public Action Callback { get; private set; }

        public PopupImageData ImageData { get; private set; }

        public PopupLabelData LabelData { get; private set; }

        public PopupImageData IconData { get; private set; }
        #endregion Properties

        #region Statics
        /// <summary>
        /// Yes and OK both answer Accepted; only ButtonType tells them apart.
        /// </summary>
        public static PopupButtonData DefaultYesButton(Action callback)
        {
            return Labelled("Yes", PopupButtonType.Yes, PopupResultType.Accepted, callback);
        }

        public static PopupButtonData DefaultNoButton(Action callback)
        {
            return Labelled("No", PopupButtonType.No, PopupResultType.Declined, callback);
        }

        public static PopupButtonData DefaultCloseButton(Action callback)
        {
            return Labelled("Close", PopupButtonType.Close, PopupResultType.Closed, callback);
        }

        public static PopupButtonData DefaultOkButton(Action callback)
        {
            // OK uses the button type Oke.
            return Labelled("OK", PopupButtonType.Oke, PopupResultType.Accepted, callback);
        }

        private static PopupButtonData Labelled(string name, PopupButtonType buttonType, PopupResultType resultType, Action callback)
        {
            // No background or icon image; the label is a Description in black.
            return new PopupButtonData(name, buttonType, resultType, callback, null, new PopupLabelData(PopupLabelType.Description, name, Color.black), null);
        }
        #endregion Statics
    }
}
