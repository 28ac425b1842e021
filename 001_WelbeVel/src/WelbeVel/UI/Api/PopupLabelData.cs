/*
 * Describes one popup text: kind, message and colour, set once. PopupLabel.Set shows it, and
 * PopupButton.Set uses it for the button's caption.
 */
namespace WelbeVel.UI.Api
{
    using UnityEngine;

    public class PopupLabelData
    {
        #region Constructors
        /// <summary>
        /// An empty black description.
        /// </summary>
        public PopupLabelData() : this(PopupLabelType.Description, string.Empty, Color.black)
        {
        }

        public PopupLabelData(PopupLabelType labelType, string message, Color color)
        {
            this.LabelType = labelType;
            this.Message = message;
            this.Color = color;
        }
        #endregion Constructors

        #region Properties
        public PopupLabelType LabelType { get; private set; }

        public string Message { get; private set; }

        public Color Color { get; private set; }
        #endregion Properties
    }
}
