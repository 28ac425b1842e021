/*
 * Describes one popup image: its kind, sprite and colour, set once by a constructor.
 * PopupImage.Set puts the sprite and colour on its Image.
 */
namespace WelbeVel.UI.Api
{
    using UnityEngine;

    public class PopupImageData
    {
        #region Constructors
        /// <summary>
        /// A white background with no sprite.
        /// </summary>
        public PopupImageData() : this(PopupImageType.Background, null, Color.white)
        {
        }

        public PopupImageData(PopupImageType imageType, Sprite sprite, Color color)
        {
            this.ImageType = imageType;
            this.Sprite = sprite;
            this.Color = color;
        }
        #endregion Constructors

        #region Properties
        public PopupImageType ImageType { get; private set; }

        public Sprite Sprite { get; private set; }

        public Color Color { get; private set; }
        #endregion Properties
    }
}
