namespace WelbeVel.UI.Impl
{
    using System.Collections.Generic;

    using UnityEngine;

    using WelbeVel.UI.Api;

    /// <summary>
    /// Holds the popups waiting to be shown, in order, and fills each one from the pools when its
    /// turn comes.
    /// </summary>
    public class PopupQueue
    {
        private readonly Queue<PopupData> waiting = new Queue<PopupData>();
        private readonly PopupPool<PopupBase> popupPool;
        private readonly PopupPool<PopupButton> buttonPool;
        private readonly PopupPool<PopupImage> imagePool;
        private readonly PopupPool<PopupLabel> labelPool;

        #region Constructors
        public PopupQueue(PopupPool<PopupBase> popupPool, PopupPool<PopupButton> buttonPool, PopupPool<PopupImage> imagePool, PopupPool<PopupLabel> labelPool)
        {
            this.popupPool = popupPool;
            this.buttonPool = buttonPool;
            this.imagePool = imagePool;
            this.labelPool = labelPool;
        }
        #endregion Constructors

        #region Properties
        public int Count
        {
            get { return this.waiting.Count; }
        }
        #endregion Properties

        #region Public methods
        public void Enqueue(PopupData popupData)
        {
            this.waiting.Enqueue(popupData);
        }

        /// <summary>
        /// Takes the next waiting popup and sets its images, labels and buttons from its data,
        /// each a child of the popup, and each button's image and icon as children of the button.
        /// </summary>
        public PopupBase Dequeue()
        {
            PopupData data = this.waiting.Dequeue();
            PopupBase popup = this.popupPool.Get();
            popup.Data = data;

            foreach (PopupImageData imageData in data.Images)
            {
                popup.Images.Add(this.GetImage(imageData, popup.transform));
            }

            foreach (PopupLabelData labelData in data.Labels)
            {
                PopupLabel label = this.labelPool.Get();
                label.Set(labelData);
                label.transform.SetParent(popup.transform);
                popup.Labels.Add(label);
            }

            foreach (PopupButtonData buttonData in data.Buttons)
            {
                PopupButton button = this.buttonPool.Get();
                button.Set(buttonData);
                button.transform.SetParent(popup.transform);
                popup.Buttons.Add(button);

                foreach (PopupImageData imageData in new[] { buttonData.ImageData, buttonData.IconData })
                {
                    if (imageData != null)
                    {
                        button.Images.Add(this.GetImage(imageData, button.transform));
                    }
                }
            }

            return popup;
        }

        /// <summary>
        /// Returns the popup's parts, and its buttons' images, to their pools; the popup itself goes
        /// back to the runner's pool.
        /// </summary>
        public void Release(PopupBase popup)
        {
            foreach (PopupButton button in popup.Buttons)
            {
                button.Images.ForEach(this.imagePool.Return);
                button.Images.Clear();
            }

            popup.Images.ForEach(this.imagePool.Return);
            popup.Labels.ForEach(this.labelPool.Return);
            popup.Buttons.ForEach(this.buttonPool.Return);
            popup.Images.Clear();
            popup.Labels.Clear();
            popup.Buttons.Clear();
        }
        #endregion Public methods

        #region Helpers
        /// <summary>
        /// Takes an image from the pool, set from its data, as a child of parent.
        /// </summary>
        private PopupImage GetImage(PopupImageData imageData, Transform parent)
        {
            PopupImage image = this.imagePool.Get();
            image.Set(imageData);
            image.transform.SetParent(parent);
            return image;
        }
        #endregion Helpers
    }
}
